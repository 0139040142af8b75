/*
 * Builds one printable document line for a report, with every value already formatted as text. The
 * constructor picks a branch by report layout, and each branch copies a different set of fields.
 * The four groups are client, supplier and cash-register documents, supplier credit notes and
 * returns, warehouse adjustments, and inventory. Any other layout sets nothing in that step. The
 * line type and the confirmed and closed values are localized through the message dictionary
 * singleton. Numbers use the shared quantity, currency and percentage formats. After the branch,
 * description lines have their numeric columns blanked.
 */
using Common.Enum;
using Common.MessageDictionary;
using Common.Model;
using ReportManager.Enum;

namespace ReportManager.ReportModel.ReportModel
{
    public class DocumentLinesReportModel
    {
        /// <summary>
        /// Every property is text, so the report prints exactly what the constructor formatted.
        /// Properties that the chosen branch does not set stay null.
        /// </summary>
        public string DocLineType { get; set; }
        public string ItemCode { get; set; }
        public string ItemRef { get; set; }
        public string Barcode { get; set; }
        public string Description { get; set; }
        public string Quantity { get; set; }
        public string UnitPrice { get; set; }
        public string VatValue { get; set; }
        public string TotalDiscount { get; set; }
        public string TotalCost { get; set; }
        public string TotalLineNoVat { get; set; }
        public string TotalLineVat { get; set; }
        public string Expiration { get; set; }
        public string Lot { get; set; }
        public string Confirmed { get; set; }
        public string Closed { get; set; }
        public string Info { get; set; }
        public string TicketNo { get; set; }
        public string TotalTax { get; set; }
        public string TotalRevenue { get; set; }
        /// <summary>
        /// TicketNo and CashName are set only by the first two layout branches.
        /// </summary>
        public string CashName { get; set; }
        /// <summary>
        /// Difference and DifferenceV are set only for the inventory layout.
        /// </summary>
        public string Difference { get; set; }
        public string DifferenceV { get; set; }
        public string UM { get; set; }


        /// <summary>
        /// Creates a line with every property null. Nothing is localized or formatted.
        /// </summary>
        public DocumentLinesReportModel()
        {

        }

        /// <summary>
        /// A layout that no branch names leaves every property null. The description-line blanking
        /// at the end still runs for such a layout.
        /// </summary>
        public DocumentLinesReportModel(DocumentLinesModel dlm, ReportsLayout layout)
        {
            MessageDictonaryManager messageManager = MessageDictonaryManager.Instance();

            // Client, supplier document and cash-register layouts take the fullest set of columns.
            // This means price, discount, cost, VAT, tax and margin, plus ticket number and cash
            // name.
            if (layout == ReportsLayout.ClientOrderReport ||
                layout == ReportsLayout.ClientDDTReport ||
                layout == ReportsLayout.ClientInvoiceReport ||
                layout == ReportsLayout.ClientOrderRTDDTReport ||
                layout == ReportsLayout.ClientChoiceRtDocumentReport ||
                layout == ReportsLayout.ClientCreditNoteReport ||
                layout == ReportsLayout.ClientChoiceInvoiceReport ||
                layout == ReportsLayout.ClientChoiceDDTReport ||
                layout == ReportsLayout.ClientChoiceOrderReport ||
                layout == ReportsLayout.ClientOrderRTReport ||
                layout == ReportsLayout.ClientDDTRTReport ||
                layout == ReportsLayout.ClientOrderRTInvoicedReport ||
                layout == ReportsLayout.ClientOrderInvoicedReport ||
                layout == ReportsLayout.ClientOrderToOrderReport ||
                layout == ReportsLayout.ClientInvoiceToInvoiceReport ||
                layout == ReportsLayout.ClientDDTToDDTReport ||
                layout == ReportsLayout.ClientChoiceInvoiceToInvoiceReport ||
                layout == ReportsLayout.ClientChoiceDDTToDDTReport ||
                layout == ReportsLayout.ClientChoiceOrderToOrderReport ||
                layout == ReportsLayout.ClientOrderRTToOrderReport ||
                layout == ReportsLayout.ClientDDTRToDDTTReport ||
                layout == ReportsLayout.ClientOrderRTInvoicedToOrderReport ||
                layout == ReportsLayout.ClientOrderInvoicedToOrderReport ||
                layout == ReportsLayout.SuppOrderReport ||
                layout == ReportsLayout.SuppDDTReport ||
                layout == ReportsLayout.SuppInvoiceReport ||
                layout == ReportsLayout.SuppOrderToOrderReport ||
                layout == ReportsLayout.SuppDDTToDDTReport ||
                layout == ReportsLayout.SuppInvoiceToInvoiceRaport ||
                layout == ReportsLayout.CashRegisterReport ||
                layout == ReportsLayout.CashRegisterRTReport
                )
            {
                // The line type is shown by its localized enum name. Confirmed and Closed show the
                // dictionary message keyed by their ToString text.
                this.DocLineType = messageManager.GetNameFromEnumValue("DocumentLineType", dlm.DocLineType.ToString());
                this.ItemCode = dlm.ItemCode;
                this.Description = dlm.Description;
                this.Confirmed = messageManager.GetMessage(dlm.Confirmed.ToString());
                this.Closed = messageManager.GetMessage(dlm.Closed.ToString());
               

                this.Info = dlm.Info;
                this.TicketNo = dlm.TicketNo;
                this.CashName = dlm._cashName;
                this.UM = dlm.UM.ToString();
                // Info lines carry only text, so their numeric columns stay null. Every other line
                // type gets quantity, prices, VAT and totals formatted.
                if (dlm.DocLineType != DocumentLineType.Info)
                {
                    this.Quantity = dlm.Quantity.ToString(Common.StringFormat.LR_StringFormat.QuantityToString);
                    this.UnitPrice = dlm.UnitPrice.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    // VatValue uses the percentage format, while the money columns use the
                    // currency format.
                    this.VatValue = dlm.VatValue.ToString(Common.StringFormat.LR_StringFormat.Percentage);
                    this.TotalDiscount = dlm.TotalDiscount.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalCost = dlm.TotalCost.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalLineNoVat = dlm.TotalLineNoVat.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalLineVat = dlm.TotalLineVat.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalTax = dlm._totalTax.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    // The revenue column shows the line's margin value, taken from _totalMargin.
                    this.TotalRevenue = dlm._totalMargin.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                }


            }
            else if (layout == ReportsLayout.SuppCreditNoteReport || layout == ReportsLayout.SuppPackingSlipReturnReport)
            {
                // The supplier credit-note and packing-slip-return layouts set the same text
                // fields as the first branch. They skip discount, cost and margin, so
                // TotalDiscount, TotalCost and TotalRevenue stay null.
                this.DocLineType = messageManager.GetNameFromEnumValue("DocumentLineType", dlm.DocLineType.ToString());
                this.ItemCode = dlm.ItemCode;
                this.Description = dlm.Description;
                this.Confirmed = messageManager.GetMessage(dlm.Confirmed.ToString());
                this.Closed = messageManager.GetMessage(dlm.Closed.ToString());
                this.Info = dlm.Info;
                this.TicketNo = dlm.TicketNo;
                this.CashName = dlm._cashName;
                this.UM = dlm.UM.ToString();
                // The same Info rule applies: Info lines get no numeric columns in this layout
                // either.
                if (dlm.DocLineType != DocumentLineType.Info)
                {
                    this.Quantity = dlm.Quantity.ToString(Common.StringFormat.LR_StringFormat.QuantityToString);
                    this.UnitPrice = dlm.UnitPrice.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.VatValue = dlm.VatValue.ToString(Common.StringFormat.LR_StringFormat.Percentage);
                    this.TotalLineNoVat = dlm.TotalLineNoVat.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalLineVat = dlm.TotalLineVat.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalTax = dlm._totalTax.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                }


            }
            else if (layout == ReportsLayout.WarehousesAdjReport || layout == ReportsLayout.WarehousesTransAdjReport)
            {
                // Warehouse adjustment layouts leave TicketNo and CashName null. They do fill the
                // full numeric set, including discount, cost and margin.
                this.DocLineType = messageManager.GetNameFromEnumValue("DocumentLineType", dlm.DocLineType.ToString());
                this.ItemCode = dlm.ItemCode;
                this.Description = dlm.Description;
                this.Confirmed = messageManager.GetMessage(dlm.Confirmed.ToString());
                this.Closed = messageManager.GetMessage(dlm.Closed.ToString());
                this.Info = dlm.Info;
                this.UM = dlm.UM.ToString();

                // Non-Info lines get the same eleven... the same numeric columns as the client
                // layouts.
                if (dlm.DocLineType != DocumentLineType.Info)
                {
                    this.Quantity = dlm.Quantity.ToString(Common.StringFormat.LR_StringFormat.QuantityToString);
                    this.UnitPrice = dlm.UnitPrice.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.VatValue = dlm.VatValue.ToString(Common.StringFormat.LR_StringFormat.Percentage);
                    this.TotalDiscount = dlm.TotalDiscount.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalCost = dlm.TotalCost.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalLineNoVat = dlm.TotalLineNoVat.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalLineVat = dlm.TotalLineVat.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalTax = dlm._totalTax.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalRevenue = dlm._totalMargin.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                }


            }
            else if (layout == ReportsLayout.InventaryReport)
            {
                // The inventory layout fills what the warehouse adjustment layouts fill. It adds
                // the counted difference as a quantity and as a value.
                this.DocLineType = messageManager.GetNameFromEnumValue("DocumentLineType", dlm.DocLineType.ToString());
                this.ItemCode = dlm.ItemCode;
                this.Description = dlm.Description;
                this.Confirmed = messageManager.GetMessage(dlm.Confirmed.ToString());
                this.Closed = messageManager.GetMessage(dlm.Closed.ToString());
                this.Info = dlm.Info;
                this.UM = dlm.UM.ToString();
                if (dlm.DocLineType != DocumentLineType.Info)
                {
                    this.Quantity = dlm.Quantity.ToString(Common.StringFormat.LR_StringFormat.QuantityToString);
                    this.UnitPrice = dlm.UnitPrice.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.VatValue = dlm.VatValue.ToString(Common.StringFormat.LR_StringFormat.Percentage);
                    this.TotalDiscount = dlm.TotalDiscount.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalCost = dlm.TotalCost.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalLineNoVat = dlm.TotalLineNoVat.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalLineVat = dlm.TotalLineVat.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalTax = dlm._totalTax.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    this.TotalRevenue = dlm._totalMargin.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                    // Difference uses the quantity format and DifferenceV uses the currency
                    // format, so the two show different decimals and symbols.
                    this.Difference = dlm.InventaryDifference.ToString(Common.StringFormat.LR_StringFormat.QuantityToString);
                    this.DifferenceV = dlm.InventaryDifferenceValue.ToString(Common.StringFormat.LR_StringFormat.CurrencyToString);
                }
            }

            // This runs after every branch, whatever the layout. A description line gets empty
            // strings in all nine price and total columns, even when its branch set none of them.
            // Difference, DifferenceV and UM are not in this list, so they keep what the branch
            // set.
            if (dlm.DocLineType == DocumentLineType.Description)
            {
                Quantity = "";
                UnitPrice = "";
                VatValue = "";
                TotalDiscount = "";
                TotalCost = "";
                TotalLineNoVat = "";
                TotalLineVat = "";
                TotalTax = "";
                TotalRevenue = "";
            }
        }
    }
}
