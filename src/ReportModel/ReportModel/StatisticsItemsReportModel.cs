/*
 * Copies one per-item statistics record into a flat, report-ready object. Monetary figures,
 * margins and incidence pass through unchanged, while quantity is rounded and the unit-of-measure
 * value is replaced by a display name from the shared message dictionary.
 */
using Common.MessageDictionary;
using Common.Model.Statistics;

namespace ReportManager.ReportModel.ReportModel
{
    public class StatisticsItemsReportModel
    {
        public string ItemCode { get; set; }
        public string Description { get; set; }
        public string ID { get; set; }
        public double Quantity { get; set; }
        public double AvgPrice { get; set; }
        public double TotalCost { get; set; }
        public double TotalSellNoVat { get; set; }
        public double TotalDiscount { get; set; }
        public double TotalSell { get; set; }
        public double Margin { get; set; }
        public double MarginPerc { get; set; }
        public double Incidence { get; set; }
        public string UM { get; set; }


        public StatisticsItemsReportModel(StatisticsItems statisticsItems)
        {
            MessageDictonaryManager messageDictonaryManager = MessageDictonaryManager.Instance();
            ID = statisticsItems.ID.ToString();
            TotalCost = statisticsItems.TotalCost;
            TotalSellNoVat = statisticsItems.TotalSellNoVat;
            TotalDiscount = statisticsItems.TotalDiscount;
            TotalSell = statisticsItems.TotalSell;
            Margin = statisticsItems.Margin;
            MarginPerc = statisticsItems.MarginPerc;
            Incidence = statisticsItems.Incidence;
            ItemCode = statisticsItems.ItemCode;
            Description = statisticsItems.Description;
            // Only Quantity is rounded, to three decimals: 2.34567 becomes 2.346. AvgPrice and the
            // money fields are not rounded.
            Quantity = (System.Math.Round(statisticsItems.Quantity, 3));
            AvgPrice = (statisticsItems.AvgPrice);
            // The unit's value is converted to its string form and looked up in the "UMs" group,
            // so the report shows a name instead of a raw value.
            UM = messageDictonaryManager.GetNameFromEnumValue("UMs", statisticsItems.UM.ToString(), null);
        }
    }


}
