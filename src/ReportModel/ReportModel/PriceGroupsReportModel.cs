/*
 * Copies a price group's ID as text, along with its name, into a report row.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class PriceGroupsReportModel
    {
        public String ID { get; set; }
        public String PriceGroup { get; set; }

        public PriceGroupsReportModel(PriceGroupsModel priceGroupsModel)
        {
            this.ID = priceGroupsModel.ID.ToString();
            this.PriceGroup = priceGroupsModel.PriceGroup;
        }
    }
}
