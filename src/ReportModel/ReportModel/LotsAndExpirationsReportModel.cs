/*
 * Builds a lots-and-expirations report row from an ItemLotsAndExpirationModel. It copies item,
 * supplier, warehouse, lot and quantity data, formats the dates as short dates and works out
 * whether the lot has expired.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class LotsAndExpirationsReportModel
    {
        public string ItemCode { get; set; }
        public string Description { get; set; }

        public string Supplier { get; set; }

        public string Warehouse { get; set; }

        public string Lot { get; set; }
        public string Expiration { get; set; }

        public bool Expired { get; set; }

        public string DateRecived { get; set; }

        public double Quantity { get; set; }

        public double QuantityRemains { get; set; }

        public bool Closed { get; set; }

        public LotsAndExpirationsReportModel(ItemLotsAndExpirationModel lot)
        {
            this.ItemCode = lot.ItemCode;
            this.Description = lot.ItemDescription;
            this.Supplier = lot._supplierNameLocal;
            this.Warehouse = lot._warehouseNameLocal;
            this.Lot = lot.Lots;
            // A lot without an expiration date shows an empty string. Otherwise the date uses the
            // current culture's short date pattern.
            this.Expiration = lot.Expiration?.ToString("d") ?? "";
            // The flag is computed once, against the local clock at the moment the row is built. A
            // null expiration always counts as not expired.
            this.Expired = lot.Expiration != null ? lot.Expiration < DateTime.Now : false;
            this.DateRecived = lot.DataRecived.ToString("d");
            this.Quantity = lot.Quantity;
            this.QuantityRemains = lot.QuantityRemains;
            this.Closed = lot.Closed;
        }
    }

}
