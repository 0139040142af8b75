/*
 * Turns a DocumentsModel into a documents report row where every field is a string. The date uses
 * the shared year-month-day format and money amounts use the shared currency format. The document
 * type and the flag fields are replaced with localized text from the MessageDictonaryManager
 * singleton. Supplier, warehouse, customer, payment type and info text are copied without any
 * change.
 */
using Common.Model;
using Common.StringFormat;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class DocumentsReportModel
    {
        public String ID { get; set; }
        public String DocumentCode { get; set; }
        public String DocumentType { get; set; }
        public String Date { get; set; }
        public String Supplier { get; set; }
        public String Warehouse { get; set; }
        public String TotalItems { get; set; }
        public String TotalRow { get; set; }
        public String TotalDiscount { get; set; }
        public String TotalNoVat { get; set; }
        public String Total { get; set; }
        public String Confirmed { get; set; }
        public String PaymentType { get; set; }
        public String Paid { get; set; }
        public String Closed { get; set; }
        public String TotalCost { get; set; }
        public String Revenue { get; set; }
        public String Customer { get; set; }
        public String PartialInventory { get; set; }
        public string Associated { get; set; }
        public String Info { get; set; }

        public String TotalTax { get; set; }

        public DocumentsReportModel(DocumentsModel docModel)
        {
            // The singleton is fetched once here and used for every lookup below.
            var mdg = Common.MessageDictionary.MessageDictonaryManager.Instance();
            this.ID = docModel.ID.ToString();
            this.DocumentCode = docModel.DocumentCode;
            // The type name comes from the enum-name lookup under the "DocumentType" key, using
            // the enum value's text.
            this.DocumentType = mdg.GetNameFromEnumValue("DocumentType", docModel.DocumentType.ToString());
            this.Date = docModel.Date.ToString(LR_StringFormat.YearMonthDay);
            // The model's _supplierLocal, _WarehouseLocal and _customerLocal values are copied as
            // they are, with no formatting.
            this.Supplier = docModel._supplierLocal;
            this.Warehouse = docModel._WarehouseLocal;
            this.TotalItems = docModel.TotalItems.ToString();
            this.TotalRow = docModel.TotalRow.ToString();
            this.TotalDiscount = docModel.TotalDiscount.ToString(LR_StringFormat.CurrencyToString);
            this.TotalNoVat = docModel.TotalNoVat.ToString(LR_StringFormat.CurrencyToString);
            this.Total = docModel.Total.ToString(LR_StringFormat.CurrencyToString);
            // Confirmed, Paid, Closed and PartialInventory each use their ToString text as the
            // message key, so the report shows the dictionary's wording instead of the raw value.
            this.Confirmed = mdg.GetMessage(docModel.Confirmed.ToString());
            this.PaymentType = docModel?.PaymentType;
            this.Paid = mdg.GetMessage(docModel.Paid.ToString());
            this.Closed = mdg.GetMessage(docModel.Closed.ToString());
            this.TotalCost = docModel.TotalCost.ToString(LR_StringFormat.CurrencyToString);
            this.Revenue = docModel.Revenue.ToString(LR_StringFormat.CurrencyToString);
            this.Customer = docModel._customerLocal;
            this.PartialInventory = mdg.GetMessage(docModel.PartialInventory.ToString());
            // Associated is only converted with ToString and is not translated, unlike the flags
            // above.
            this.Associated = docModel.Associated.ToString();
            this.Info = docModel.Info;
            // The tax total comes from _totalTax and uses the same currency format as the other
            // amounts.
            this.TotalTax = docModel._totalTax.ToString(LR_StringFormat.CurrencyToString);
        }
    }
}
