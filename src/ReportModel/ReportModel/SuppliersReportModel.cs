/*
 * Copies a supplier's master data into a report row. This covers company and contact names, VAT
 * number, bank details, address, phone numbers, email, website and rebilling settings. All the
 * values are copied directly except two: ID and LeadTime become text through ToString.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class SuppliersReportModel
    {
        public String ID { get; set; }
        public String Society { get; set; }
        public String Referent { get; set; }
        public String VatNumber { get; set; }
        public String IBAN { get; set; }
        public String Country { get; set; }
        public String City { get; set; }
        public String Address { get; set; }
        public String PostalCode { get; set; }
        public String Email { get; set; }
        public String Fax { get; set; }
        public String Tel { get; set; }
        public String Cell { get; set; }
        public String WebSite { get; set; }
        public string Bank { get; set; }
        /// <summary>
        /// Rebilling stays a bool, so the report layout decides how to show it.
        /// </summary>
        public bool Rebilling { get; set; }
        public string RebillingNo { get; set; }
        public string RebillingFor { get; set; }
        public string LeadTime { get; set; }

        public SuppliersReportModel(SupplierModel supplierModel)
        {
            this.ID = supplierModel.ID.ToString();
            this.Society = supplierModel.Society;
            this.Referent = supplierModel.Referent;
            this.VatNumber = supplierModel.VatNumber;
            this.IBAN = supplierModel.IBAN;
            this.Country = supplierModel.Country;
            this.City = supplierModel.City;
            this.Address = supplierModel.Address;
            this.PostalCode = supplierModel.PostalCode;
            this.Email = supplierModel.Email;
            this.Fax = supplierModel.Fax;
            this.Tel = supplierModel.Tel;
            this.Cell = supplierModel.Cell;
            this.WebSite = supplierModel.WebSite;
            this.Bank = supplierModel.Bank;
            this.Rebilling = supplierModel.Rebilling;
            this.RebillingNo = supplierModel.RebillingNo;
            this.RebillingFor = supplierModel.RebillingFor;
            // LeadTime is the only supplier field, other than ID, that gets converted here, and it
            // uses plain ToString with no format.
            this.LeadTime = supplierModel.LeadTime.ToString();
        }
    }
}
