/*
 * Turns one payment line into a report row. The ID becomes text, the document date is formatted
 * with the shared year-month-day format, and the three amounts stay numeric.
 */
using Common.Model;

namespace ReportManager.ReportModel.ReportModel
{
    public class PaymentLineReportModel
    {
        public string ID { get; set; }
        public string DocumentCode { get; set; }
        public string DateDocument { get; set; }
        public double PaymentValue { get; set; }
        public double TotalDocument { get; set; }
        public double TotalToPaidDocument { get; set; }

        public PaymentLineReportModel(PaymentLineModel paymentLineModel)
        {
            this.ID = paymentLineModel.ID.ToString();
            this.DocumentCode = paymentLineModel.DocumentCode;
            // Only the date is formatted here, so the report shows it as fixed text.
            this.DateDocument = paymentLineModel.DocumentDate.ToString(Common.StringFormat.LR_StringFormat.YearMonthDay);
            // ValueLine holds this line's amount. The document total and the amount still to pay
            // are copied from the related document fields.
            this.PaymentValue = paymentLineModel.ValueLine;
            this.TotalDocument = paymentLineModel.DocumentTotal;
            this.TotalToPaidDocument = paymentLineModel.DocumentTotalToPaid;
        }
    }
}
