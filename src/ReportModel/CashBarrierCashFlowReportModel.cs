/*
 * Copies a document model's cash name and payment amounts into a flat report row. Null amounts
 * become 0, so the report gets numbers; Total is copied without that fallback.
 */
using Common.Model;

namespace ReportManager.ReportModel
{
    public class CashBarrierCashFlowReportModel
    {
        public string CashName { get; set; }
        public double Credits { get; set; }
        public double PaymentCoupon { get; set; }
        public double PaymentFidelity { get; set; }
        public double PaymentCash { get; set; }
        public double PaymentPos { get; set; }
        public double PaymentTicket { get; set; }
        public double TotalTicketInvoice { get; set; }
        public double Total { get; set; }

        /// <summary>
        /// Lets rows be created empty and filled through the setters.
        /// </summary>
        public CashBarrierCashFlowReportModel() { }
        public CashBarrierCashFlowReportModel(DocumentsModel documentsModel)
        {
            CashName = documentsModel._cashName;
            Credits = (double)(documentsModel.Credits ?? 0);
            PaymentCoupon = (double)(documentsModel.PaymentCoupon ?? 0);
            PaymentFidelity = (double)(documentsModel.PaymentFidelity ?? 0);
            PaymentCash = (double)(documentsModel.PaymentCash ?? 0);
            PaymentPos = (double)(documentsModel.PaymentPos ?? 0);
            PaymentTicket = (double)(documentsModel.PaymentTicket ?? 0);
            TotalTicketInvoice = (double)(documentsModel.TotalTicketInvoice ?? 0);
            Total = documentsModel.Total;
        }
    }
}
