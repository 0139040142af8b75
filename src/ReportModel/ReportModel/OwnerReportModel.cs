/*
 * Takes the company's own name, VAT code, address and contact details from the server
 * configuration, so a report can print them.
 */
using Common.Model;

namespace ReportManager.ReportModel.ReportModel
{
    public class OwnerReportModel
    {
        public string Society { get; set; }
        public string VatNumber { get; set; }
        public string Country { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public string Tel { get; set; }

        /// <summary>
        /// Each Society* setting maps to the matching property without the prefix; for example,
        /// SocietyVatCode goes to VatNumber and SocietyName to Society. Values are copied
        /// unchanged, so unset settings print as null.
        /// </summary>
        public OwnerReportModel(ServerConfigModel serverConfig)
        {
            Society = serverConfig.SocietyName;
            VatNumber = serverConfig.SocietyVatCode;
            Country = serverConfig.SocietyCountry;
            Province = serverConfig.SocietyProvince;
            City = serverConfig.SocietyCity;
            Address = serverConfig.SocietyAddress;
            PostalCode = serverConfig.SocietyPostalCode;
            Email = serverConfig.SocietyEmail;
            Fax = serverConfig.SocietyFax;
            Tel = serverConfig.SocietyTel;
         }
        
    }
}
