/*
 * Turns one rate row of a supplier document into a report row. Dates become short-date text, and
 * the closed flag becomes the localized Closed or Open label. Counts and amounts are copied as
 * numbers.
 */
using Common.Model;
using NerpLabels._Labels;
using System.Resources;

namespace ReportManager.ReportModel.ReportModel
{
    public class RatesSupplierReportModel
    {
        public string RateExp { get; set; }
        public string Supplier { get; set; }
        public string DocumentDate { get; set; }
        public string DocumentCode { get; set; }
        public string PaymentMethods { get; set; }
        public int NRate { get; set; }
        public int TotalRates { get; set; }
        public double RateValue { get; set; }
        /// <summary>
        /// The constructor does not set CumulativeRateValue or Counter. They stay 0 unless code
        /// that builds the list sets them afterwards.
        /// </summary>
        public double CumulativeRateValue { get; set; }
        public double RateRemains { get; set; }
        public string Status { get; set; }
        public double DocumentTotal { get; set; }
        public double DocumentTotalToPay { get; set; }
        public int Counter { get; set; }
        public string OtherLocation { get; set; }

        public RatesSupplierReportModel(RatesModel model)
        {
            // "d" is the current culture's short-date pattern, so the printed dates depend on the
            // thread's culture.
            this.RateExp = model.RateExp.ToString("d");
            this.Supplier = model.Supplier;
            this.DocumentDate = model.DocumentDate.ToString("d");
            this.DocumentCode = model.DocumentCode;
            this.PaymentMethods = model.PaymentMethods;
            this.NRate = model.NRate;
            this.TotalRates = model.TotalRates;
            this.RateValue = model.RateValue;
            this.RateRemains = model.RateRemains;
            // Status reads Labels.Closed when the rate is closed and Labels.Open otherwise, so it
            // follows the label resource's language.
            this.Status = model.Closed ? Labels.Closed : Labels.Open;
            this.DocumentTotal = model.DocumentTotal;
            this.DocumentTotalToPay = model.DocumentTotalToPay;
          
            this.OtherLocation = model.OtherLocation;
        }
    }
}
