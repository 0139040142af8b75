/*
 * Turns one grouped movement statistic, optionally paired with a compared one, into a flat report
 * row. The constructor copies the period, entity, totals, cost totals and counts. It computes
 * IncidentPerc as this group's share of a total the caller passes in. It fills the Compared fields
 * and sets HasCompared only when the model carries a comparison. ComparedTotalVarPerc is worked
 * out on each read from those copied values, so later changes through the setters change it too.
 */
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class AdvancedStatisticMovementReportModel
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
        public double? IncidentPerc { get; set; }
        /// <summary>
        /// False unless the constructor found a comparison model; while false, the Compared fields
        /// keep their defaults of null or 0.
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
        /// <summary>
        /// This is a fraction, not a percentage. For example, a total of 120 against 100 gives 0.2.
        /// A null compared total counts as 0 in the subtraction and 1 as the divisor, giving
        /// TotalGrouped itself. A compared total of exactly 0 gives 0, as no comparison does.
        /// </summary>
        public double? ComparedTotalVarPerc
        {
            get {
                try
                {
                    // With HasCompared false, 0 is returned before any division takes place.
                    return HasCompared && ComparedTotalGrouped != 0 ? (TotalGrouped.GetValueOrDefault() - ComparedTotalGrouped.GetValueOrDefault()) / (ComparedTotalGrouped.GetValueOrDefault(1)) : 0;
                }catch(Exception)
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// totalForIncident is the sum the share is taken against; for example, a TotalGrouped of
        /// 30 with 120 gives 0.25.
        /// </summary>
        public AdvancedStatisticMovementReportModel(StandardHelper.Models.Statistics.AdvancedStatisticsMovementModel model, double totalForIncident)
        {
            Common.MessageDictionary.MessageDictonaryManager.Instance();
            TemporaryGrouped = model.TemporaryGrouped;
            YearGrouped = model.YearGrouped;
            DayGrouped = model.DayGrouped;
            MonthGrouped = model.MonthGrouped;
            WeekGrouped = model.WeekGrouped;
            EntityGroupedID = model.EntityGroupedID;
            EntityGrouped = model.EntityGrouped;
            TotalGrouped = model.TotalGrouped;
            // The cost total is copied here and again for the comparison, so both sides of the row
            // carry it.
            TotalCostGrouped = model.TotalCostGrouped;
            QuantityGrouped = model.QuantityGrouped;
            CounterQGrouped = model.CounterQGrouped;
            // A total of 0 or below gives 0 rather than dividing; a null TotalGrouped gives null.
            IncidentPerc = totalForIncident > 0 ? model.TotalGrouped / totalForIncident : 0;
            if (model != null && model.CompareModel != null)
            {
                // From here on ComparedTotalVarPerc uses the compared total instead of returning
                // 0.
                HasCompared = true;
                ComparedTemporaryGrouped = model.CompareModel.TemporaryGrouped;
                ComparedYearGrouped = model.CompareModel.YearGrouped;
                ComparedDayGrouped = model.CompareModel.DayGrouped;
                ComparedMonthGrouped = model.CompareModel.MonthGrouped;
                ComparedWeekGrouped = model.CompareModel.WeekGrouped;
                ComparedEntityGroupedID = model.CompareModel.EntityGroupedID;
                ComparedEntityGrouped = model.CompareModel.EntityGrouped;
                ComparedTotalGrouped = model.CompareModel.TotalGrouped;
                ComparedTotalCostGrouped = model.CompareModel.TotalCostGrouped;
                ComparedQuantityGrouped = model.CompareModel.QuantityGrouped;
                ComparedCounterQGrouped = model.CompareModel.CounterQGrouped;
            }
        }      
    }
}
