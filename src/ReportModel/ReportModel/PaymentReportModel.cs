/*
 * Turns a payment record into a report row. The ID becomes text, the payment date is formatted
 * with the year-month-day format, and the total stays a number.
 */
using Common.Model;

namespace ReportManager.ReportModel.ReportModel
{
    public class PaymentReportModel
    {
        public string ID { get; set; }
        public string PaymentCode { get; set; }
        public string PaymentMethods { get; set; }
        public string Date { get; set; }
        public string Supplier { get; set; }
        public string Customer { get; set; }
        public double Total { get; set; }
        public string Info { get; set; }

        public PaymentReportModel(PaymentsModel paymentModel)
        {
            this.ID = paymentModel.ID.ToString();
            this.PaymentCode = paymentModel.PaymentCode;
            // The source's single PaymentMethod string goes unchanged into the PaymentMethods
            // property.
            this.PaymentMethods = paymentModel.PaymentMethod;
            // The date is formatted once here, so the report cannot reformat it.
            this.Date = paymentModel.PaymentDate.ToString(Common.StringFormat.LR_StringFormat.YearMonthDay);
            this.Supplier = paymentModel.Supplier;
            this.Customer = paymentModel.Customer;
            this.Total = paymentModel.Total;
            this.Info = paymentModel.Info;
        }
    }
}
