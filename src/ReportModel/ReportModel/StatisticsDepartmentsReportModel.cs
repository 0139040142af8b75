/*
 * Copies one department's sales statistics into a report row. The row holds cost, sales with and
 * without VAT, discount, margin, margin percentage and incidence. ID becomes text and the other
 * values keep their numeric types for the report to format.
 */
using Common.MessageDictionary;
using Common.Model.Statistics;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class StatisticsDepartmentsReportModel
    {
        public string Department { get; set; }
        public String ID { get; set; }
        public double TotalCost { get; set; }
        public double TotalSellNoVat { get; set; }
        public double TotalDiscount { get; set; }
        public double TotalSell { get; set; }
        public double Margin { get; set; }
        public double MarginPerc { get; set; }
        public double Incidence { get; set; }

        public StatisticsDepartmentsReportModel(StatisticsDepartments statisticsDepartment)
        {
            this.ID = statisticsDepartment.ID.ToString();
            this.TotalCost = statisticsDepartment.TotalCost;
            this.TotalSellNoVat = statisticsDepartment.TotalSellNoVat;
            this.TotalDiscount = statisticsDepartment.TotalDiscount;
            this.TotalSell = statisticsDepartment.TotalSell;
            this.Margin = statisticsDepartment.Margin;
            this.MarginPerc = statisticsDepartment.MarginPerc;
            this.Incidence = statisticsDepartment.Incidence;
            this.Department = statisticsDepartment.Department;
        }
    }
}
