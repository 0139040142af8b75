/*
 * Copies one item line of the extended department statistics into a report row. Each row carries
 * the item's code, description, ID and translated unit of measure, then quantity, CounterQ and
 * average price, then the department totals for cost, sales, discount, margin and incidence. Only
 * ID and ItemID become text. The numbers stay doubles, and CounterQ stays a long, so the report
 * can format and total them.
 */
using Common.MessageDictionary;
using Common.Model.Statistics;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class StatisticsDepartmentsExtendedReportModel
    {
        public string ItemCode { get; set; }
        public string Description { get; set; }
        public string ItemID { get; set; }
        public string UM { get; set; }
        public double Quantity { get; set; }
        public long CounterQ { get; set; }
        public double AvgPrice { get; set; }
        public string Department { get; set; }
        public String ID { get; set; }
        public double TotalCost { get; set; }
        public double TotalSellNoVat { get; set; }
        public double TotalDiscount { get; set; }
        public double TotalSell { get; set; }
        public double Margin { get; set; }
        public double MarginPerc { get; set; }
        public double Incidence { get; set; }

        public StatisticsDepartmentsExtendedReportModel(StatisticsDepartmentsExtended statisticsDepartment)
        {
            // The dictionary singleton is used here only to turn the unit of measure into its
            // display name.
            MessageDictonaryManager mdg = Common.MessageDictionary.MessageDictonaryManager.Instance();

            this.ID = statisticsDepartment.ID.ToString();
            this.TotalCost = statisticsDepartment.TotalCost;
            this.TotalSellNoVat = statisticsDepartment.TotalSellNoVat;
            this.TotalDiscount = statisticsDepartment.TotalDiscount;
            this.TotalSell = statisticsDepartment.TotalSell;
            this.Margin = statisticsDepartment.Margin;
            this.MarginPerc = statisticsDepartment.MarginPerc;
            this.Incidence = statisticsDepartment.Incidence;
            this.Department = statisticsDepartment.Department;
            this.ItemCode = statisticsDepartment.ItemCode;
            this.Description = statisticsDepartment.Description;
            this.ItemID = statisticsDepartment.ItemID.ToString();
            // The "UMs" lookup key matches the one the item-list rows use, so units read the same
            // across reports.
            this.UM = mdg.GetNameFromEnumValue("UMs", statisticsDepartment.UM.ToString());
            this.Quantity = statisticsDepartment.Quantity;
            this.CounterQ = statisticsDepartment.CounterQ;
            // AvgPrice is copied from the statistics and is not recomputed from Quantity and
            // TotalSell.
            this.AvgPrice = statisticsDepartment.AvgPrice;
        }
    }
}
