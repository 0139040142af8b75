/*
 * Turns an advanced-statistics filter into display text for a report header. The constructor does
 * all the work, and the report then reads the properties as plain text. Enum values become
 * localized names through the message dictionary singleton, and dates become short-date text. The
 * warehouse, customer and supplier name arrays are joined with commas. FilterGroupingElement puts
 * the caller's comma-separated grouping elements and those three arrays into one list.
 */
using StandardHelper.Models.Filter;
using Common.MessageDictionary;
using System;
using System.Linq;
using Common.Helper.Extention;

namespace ReportManager.ReportModel.ReportModel
{
    public class AdvanceStatisticFilterReportModel
    {
        /// <summary>
        /// Header and Type come from the same lookup on model.Type, so both hold the same localized
        /// name.
        /// </summary>
        public string Header { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string FromCompare { get; set; }
        public string ToCompare { get; set; }
        public string Type { get; set; }
        public string Grouping { get; set; }
        public long[] GroupingIDs { get; set; }
        public string FilterGroupingElement { get; set; }
        public string TemporaryGrouping { get; set; }
        public string CostType { get; set; }
        public string Warehouses { get; set; }
        public string Customers { get; set; }
        public string Suppliers { get; set; }
        public string PriceGroup { get; set; }
        public string LevelStock { get; set; }
    
        /// <summary>
        /// The three name arrays must not be null, because the LINQ Concat at the end throws on a
        /// null sequence.
        /// </summary>
        public AdvanceStatisticFilterReportModel(AdvancedStatisticsFilter model, string[] warehouses, string[] customers, string[] suppliers, string priceGroup, string filterGroupingElement)
        {
            MessageDictonaryManager messageManager = MessageDictonaryManager.Instance();
            Header = messageManager.GetNameFromEnumValue("AdvancedStatisticsType", model.Type.ToString());
            From = model.From.ToString("d");
            To = model.To.ToString("d");
            // The compare dates are nullable. When one is absent, the null-conditional call leaves
            // the property null rather than empty text.
            FromCompare = model.FromCompare?.ToString("d");
            ToCompare = model.ToCompare?.ToString("d");
            Type = messageManager.GetNameFromEnumValue("AdvancedStatisticsType", model.Type.ToString());
            Grouping = messageManager.GetNameFromEnumValue("AdvancedStatisticsGrouping", model.Grouping.ToString());
            GroupingIDs = model.GroupingIDs;
            TemporaryGrouping = messageManager.GetNameFromEnumValue("AdvancedStatisticsTemporaryGrouping", model.TemporaryGrouping.ToString());
            CostType = messageManager.GetNameFromEnumValue("AdvancedStatisticsCostType", model.CostType.ToString());
            Warehouses = warehouses.ToStringable(',');
            Customers = customers.ToStringable(',');
            Suppliers = suppliers.ToStringable(',');
            PriceGroup = priceGroup;
            LevelStock = messageManager.GetNameFromEnumValue("AdvancedStatisticsLevelStock", model.LevelStock.ToString());
            // ToArrayable with ',' turns the grouping string into a sequence. The warehouse,
            // customer and supplier names are appended in that order, and the result is joined
            // again with ','. Nothing is de-duplicated, so a name in two inputs appears twice.
            FilterGroupingElement = filterGroupingElement.ToArrayable(',').Concat(warehouses).Concat(customers).Concat(suppliers).ToStringable(',');
        }

        
    }
}
