/*
 * Wraps a balance record for a report, turning its ID into text and copying the balance as it is.
 */
using Common.Model;

namespace ReportManager.ReportModel.ReportModel
{
    public class BalanceReportModel
    {
        public string ID { get; set; }
        public string Balance { get; set; }

        public BalanceReportModel(BalanceModel balanceModel)
        {
            this.ID = balanceModel.ID.ToString();
            this.Balance = balanceModel.Balance;
        }
    }
}
