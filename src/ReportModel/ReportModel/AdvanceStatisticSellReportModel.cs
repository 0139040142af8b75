/*
 * Holds one grouped row of advanced sales statistics for a report, copied from a sell model. It
 * can also carry a second set of the same figures from that model's comparison row. The
 * constructor copies the main figures and computes the row's share of an overall total. It fills
 * the Compared* properties and sets HasCompared only when the source has a compare model.
 * ComparedTotalVarPerc then reads both sets to give the change against the compared period.
 */
using Common.MessageDictionary;
using StandardHelper.Models.Statistics;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class AdvanceStatisticSellReportModel
    {

        public string TemporaryGrouped { get; set; }
        public int YearGrouped { get; set; }
        public int? DayGrouped { get; set; }
        public int? MonthGrouped { get; set; }
        public int? WeekGrouped { get; set; }
        public long EntityGroupedID { get; set; }
        public string EntityGrouped { get; set; }
        public double? TotalGrouped { get; set; }
        public double? TotalCostGrouped { get; set; }
        public double? QuantityGrouped { get; set; }
        public long? CounterQGrouped { get; set; }
        public double? TotalWithPromoGrouped { get; set; }
        public double? PromoPressure { get; set; }
        /// <summary>
        /// This row's TotalGrouped as a fraction of the total passed to the constructor.
        /// </summary>
        public double? IncidentPerc { get; set; }


        /// <summary>
        /// Only the constructor sets this, and only when a compare model exists. While it is false,
        /// the Compared* properties keep their defaults (0 or null) and ComparedTotalVarPerc gives
        /// 0.
        /// </summary>
        public bool HasCompared { get; set; }
        public string ComparedTemporaryGrouped { get; set; }
        public int ComparedYearGrouped { get; set; }
        public int? ComparedDayGrouped { get; set; }
        public int? ComparedMonthGrouped { get; set; }
        public int? ComparedWeekGrouped { get; set; }
        public long ComparedEntityGroupedID { get; set; }
        public string ComparedEntityGrouped { get; set; }
        public double? ComparedTotalGrouped { get; set; }
        public double? ComparedTotalCostGrouped { get; set; }
        public double? ComparedQuantityGrouped { get; set; }
        public long? ComparedCounterQGrouped { get; set; }
        public double? ComparedTotalWithPromoGrouped { get; set; }
        public double? ComparedPromoPressure { get; set; }
        /// <summary>
        /// Change of the total against the compared period, as a fraction: 120 against 100 gives
        /// 0.2. It returns 0 when there is no comparison or the compared total is 0, and a null
        /// compared total divides by 1.
        /// </summary>
        public double? ComparedTotalVarPerc
        {
            get
            {
                // Any exception raised while computing the ratio falls back to 0.
                try
                {
                    // A null ComparedTotalGrouped still passes the lifted != 0 test. The result is
                    // then TotalGrouped divided by 1, so a total of 50 gives 50 rather than a
                    // fraction.
                    return HasCompared == true && ComparedTotalGrouped != 0 ? (TotalGrouped.GetValueOrDefault() - ComparedTotalGrouped.GetValueOrDefault()) / (ComparedTotalGrouped ?? 1) : 0;
                }
                catch (Exception)
                {
                    return 0;
                }

            }
        }


        

        /// <summary>
        /// totalForIncident is the grand total that each row's share is measured against. A value
        /// of zero or less turns off the share and gives 0.
        /// </summary>
        public AdvanceStatisticSellReportModel(AdvancedStatisticsSellModel model, double totalForIncident)
        {
            MessageDictonaryManager messageManager = MessageDictonaryManager.Instance();

            TemporaryGrouped = model.TemporaryGrouped;
            YearGrouped = model.YearGrouped;
            DayGrouped = model.DayGrouped;
            MonthGrouped = model.MonthGrouped;
            WeekGrouped = model.WeekGrouped;
            EntityGroupedID = model.EntityGroupedID;
            EntityGrouped = model.EntityGrouped;
            TotalGrouped = model.TotalGrouped;
            TotalCostGrouped = model.TotalCostGrouped;
            QuantityGrouped = model.QuantityGrouped;
            CounterQGrouped = model.CounterQGrouped;
            TotalWithPromoGrouped = model.TotalWithPromoGrouped;
            PromoPressure = model.PromoPressure;
            // For example, TotalGrouped 25 with totalForIncident 200 gives 0.125. A null
            // TotalGrouped gives null by lifted division, and a totalForIncident of 0 gives 0
            // instead of dividing by zero.
            IncidentPerc = totalForIncident > 0 ? model.TotalGrouped / totalForIncident : 0;


                AdvancedStatisticsSellModel sellModel = (AdvancedStatisticsSellModel)model;
                // The comparison block runs only when a CompareModel is present. Otherwise
                // HasCompared stays false and every Compared* value keeps its default.
                if (sellModel != null)
                    if (sellModel.CompareModel != null)
                    {
                        HasCompared = true; ;
                        ComparedTemporaryGrouped = model.CompareModel.TemporaryGrouped;
                        ComparedYearGrouped = model.CompareModel.YearGrouped;
                        ComparedDayGrouped = model.CompareModel.DayGrouped;
                        ComparedMonthGrouped = model.CompareModel.MonthGrouped;
                        ComparedWeekGrouped = model.CompareModel.WeekGrouped;
                        ComparedEntityGroupedID = model.CompareModel.EntityGroupedID;
                        ComparedEntityGrouped = model.CompareModel.EntityGrouped;
                        // ComparedTotalGrouped is the divisor that ComparedTotalVarPerc uses for
                        // the change against this period.
                        ComparedTotalGrouped = model.CompareModel.TotalGrouped;
                        ComparedTotalCostGrouped = model.CompareModel.TotalCostGrouped;
                        ComparedQuantityGrouped = model.CompareModel.QuantityGrouped;
                        ComparedTotalWithPromoGrouped = model.CompareModel.TotalWithPromoGrouped;
                        ComparedPromoPressure = model.CompareModel.PromoPressure;
                        ComparedCounterQGrouped = model.CompareModel.CounterQGrouped;
                    }
        }
    }
}
