/*
 * Copies a customer record into text properties for a report, one per customer field. Only the ID
 * is converted to a string. The nested price group is reduced to its name.
 */
using Common.Model;

namespace ReportManager.ReportModel.ReportModel
{
    public class CustomersReportModel
    {
        public string ID { get; set; }
        public string Customer { get; set; }
        public string FiscalCode { get; set; }
        public string VatNumber { get; set; }
        public string PriceGroup { get; set; }
        public string IBAN { get; set; }
        public string Country { get; set; }
        public string Province{ get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public string Tel { get; set; }
        public string Cell { get; set; }
        public string WebSite { get; set; }
        public string Bank { get; set; }

        public CustomersReportModel(CustomerModel customerModel)
        {
            // Fields other than ID and PriceGroup are copied without change, so a null source
            // value stays null in the report.
            this.ID = customerModel.ID.ToString();
            this.Customer = customerModel.Customer;
            this.FiscalCode = customerModel.FiscalCode;
            this.VatNumber = customerModel.VatNumber;
            // A customer with no price group gets an empty string here instead of failing on the
            // missing object.
            this.PriceGroup = customerModel.PriceGroup != null ? customerModel.PriceGroup.PriceGroup : "";
            this.IBAN = customerModel.IBAN;
            this.Country = customerModel.Country;
            this.Province = customerModel.Province;
            this.City = customerModel.City;
            this.Address = customerModel.Address;
            this.PostalCode = customerModel.PostalCode;
            this.Email = customerModel.Email;
            this.Fax = customerModel.Fax;
            this.Tel = customerModel.Tel;
            this.Cell = customerModel.Cell;
            this.WebSite = customerModel.WebSite;
            this.Bank = customerModel.Bank;
        }
    }
}
