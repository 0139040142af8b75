/*
 * Holds one VAT summary row for a document report as four text values, all set by whoever builds
 * it.
 */
using Common.Model;
using Common.StringFormat;

namespace ReportManager.ReportModel.ReportModel
{
    public class DocumentVatsReportModel
    {
        public string VatCode { get; set; }
        public string ValueNoVat { get; set; }
        public string Tax { get; set; }
        public string ValueTotal { get; set; }

    } 
}
