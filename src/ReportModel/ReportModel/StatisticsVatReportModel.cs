/*
 * Copies the statistics for one VAT rate into a report row: the VAT code and value, then cost,
 * sales, discount, margin and incidence. Only ID becomes text.
 */
using Common.MessageDictionary;
using Common.Model.Statistics;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class StatisticsVatReportModel
    {
        public double VatValue { get; set; }
        public string VatCode { get; set; }
        public String ID { get; set; }
        public double TotalCost { get; set; }
        public double TotalSellNoVat { get; set; }
        public double TotalDiscount { get; set; }
        public double TotalSell { get; set; }
        public double Margin { get; set; }
        public double MarginPerc { get; set; }
        public double Incidence { get; set; }

        public StatisticsVatReportModel(StatisticsVat statisticsVat)
        {
            this.ID = statisticsVat.ID.ToString();
            this.TotalCost = statisticsVat.TotalCost;
            this.TotalSellNoVat = statisticsVat.TotalSellNoVat;
            this.TotalDiscount = statisticsVat.TotalDiscount;
            this.TotalSell = statisticsVat.TotalSell;
            this.Margin = statisticsVat.Margin;
            this.MarginPerc = statisticsVat.MarginPerc;
            this.Incidence = statisticsVat.Incidence;
            // VatValue stays a double here, while VatsReportModel turns its VAT value into a
            // string.
            this.VatValue = statisticsVat.VatValue;
            this.VatCode = statisticsVat.VatCode;
        }
    }
}
