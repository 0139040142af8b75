/*
 * Turns a NumerationsModel into an item-prefix report row by converting each of ID, Prefix, Start,
 * Step, CurrValue and LastTake to its default text form. No formatting or lookup is applied, so
 * the report shows each value exactly as its ToString writes it.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class ItemPrefixReportModel
    {
        public String ID { get; set; }
        public String Prefix { get; set; }
        public String Start { get; set; }
        public String Step { get; set; }
        public String CurrValue { get; set; }
        public String LastTake { get; set; }

        public ItemPrefixReportModel(NumerationsModel itemPrefixModel)
        {
            ID = itemPrefixModel.ID.ToString();
            Prefix = itemPrefixModel.Prefix.ToString();
            Start = itemPrefixModel.Start.ToString();
            Step = itemPrefixModel.Step.ToString();
            CurrValue = itemPrefixModel.CurrValue.ToString();
            LastTake = itemPrefixModel.LastTake.ToString();
        }
    }
}
