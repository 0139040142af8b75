/*
 * Copies a VAT entry into a report row, turning its ID and VAT value into text with plain
 * ToString.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class VatsReportModel
    {
        public String ID { get; set; }
        public String VatCode { get; set; }
        public String VatValue { get; set; }

        public VatsReportModel(VatModel vatModel)
        {
            this.ID = vatModel.ID.ToString();
            this.VatCode = vatModel.VatCode;
            this.VatValue = vatModel.VatValue.ToString();
        }
    }
}
