/*
 * Copies an accounting account model into report fields, turning its ID into text and storing the
 * short name as AccountingAccountShorts.
 */
using Common.Model;

namespace ReportManager.ReportModel.ReportModel
{
    public class AccountingAccountsReportModel
    {
        public string ID { get; set; }
        public string AccountingAccount { get; set; }
        public string AccountingAccountShorts { get; set; }

        public AccountingAccountsReportModel(AccountingAccountsModel accountingAccountsModel)
        {
            ID = accountingAccountsModel.ID.ToString();
            AccountingAccount = accountingAccountsModel.AccountingAccount;
            AccountingAccountShorts = accountingAccountsModel.AccountingAccountShort;
        }
    }
}
