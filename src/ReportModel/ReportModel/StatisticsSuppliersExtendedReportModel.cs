/*
 * Copies one item line of the extended supplier statistics into a report row. Each row carries the
 * supplier, the item's code, description, ID and translated unit of measure, quantity and average
 * price, plus the totals for cost, sales, discount, margin and incidence. Only ID and ItemID
 * become text, and the other values stay numeric.
 */
using Common.MessageDictionary;
using Common.Model.Statistics;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class StatisticsSuppliersExtendedReportModel
    {
        public string ItemCode { get; set; }
        public string Description { get; set; }
        public string ItemID { get; set; }
        public string UM { get; set; }
        public double Quantity { get; set; }
        public double AvgPrice { get; set; }
        public string Supplier { get; set; }
        public String ID { get; set; }
        public double TotalCost { get; set; }
        public double TotalSellNoVat { get; set; }
        public double TotalDiscount { get; set; }
        public double TotalSell { get; set; }
        public double Margin { get; set; }
        public double MarginPerc { get; set; }
        public double Incidence { get; set; }


        public StatisticsSuppliersExtendedReportModel(StatisticsSuppliersExtended statisticsDepartment)

        {
            // The singleton is needed only for the unit-of-measure lookup further down.
            MessageDictonaryManager mdg = Common.MessageDictionary.MessageDictonaryManager.Instance();

            this.ID = statisticsDepartment.ID.ToString();
            this.TotalCost = statisticsDepartment.TotalCost;
            this.TotalSellNoVat = statisticsDepartment.TotalSellNoVat;
            this.TotalDiscount = statisticsDepartment.TotalDiscount;
            this.TotalSell = statisticsDepartment.TotalSell;
            this.Margin = statisticsDepartment.Margin;
            this.MarginPerc = statisticsDepartment.MarginPerc;
            this.Incidence = statisticsDepartment.Incidence;
            this.Supplier = statisticsDepartment.Supplier;
            this.ItemCode = statisticsDepartment.ItemCode;
            this.Description = statisticsDepartment.Description;
            this.ItemID = statisticsDepartment.ItemID.ToString();
            // The unit is shown as its display name from the "UMs" enum lookup.
            this.UM = mdg.GetNameFromEnumValue("UMs", statisticsDepartment.UM.ToString());
            this.Quantity = statisticsDepartment.Quantity;
            this.AvgPrice = statisticsDepartment.AvgPrice;

        }
    }
}
