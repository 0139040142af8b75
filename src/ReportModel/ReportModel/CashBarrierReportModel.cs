/*
 * Flattens a cash or barrier device record into text properties for a report. The ID, type and
 * enabled flag are converted with ToString, and the warehouse name is taken from the nested
 * warehouse object.
 */
using Common.Model;

namespace ReportManager.ReportModel.ReportModel
{
    public class CashBarrierReportModel
    {
        public string ID { get; set; }
        public string CashName { get; set; }
        public string CashType { get; set; }
        public string Address { get; set; }
        public string Warehouse { get; set; }
        public string Enabled { get; set; }
        public string Description { get; set; }
        public string SerialNo { get; set; }

        public CashBarrierReportModel(CashBarrierModel cashBarrierModel)
        {
            this.ID = cashBarrierModel.ID.ToString();
            this.CashName = cashBarrierModel.CashName;
            this.CashType = cashBarrierModel.CashType.ToString();
            this.Address = cashBarrierModel.Address;
            // Reads through the nested Warehouse object, so a record without one fails here.
            this.Warehouse = cashBarrierModel.Warehouse.Warehouse;
            // Enabled is the ToString text of the source value, not a localized label.
            this.Enabled = cashBarrierModel.Enabled.ToString();
            this.Description = cashBarrierModel.Description;
            this.SerialNo = cashBarrierModel.SerialNo;
        }
    }
}
