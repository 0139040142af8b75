/*
 * Copies an item's ID as text, along with its code, into a report row.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class ItemsReportModel
    {
        public String ID { get; set; }
        public String ItemCode { get; set; }

        public ItemsReportModel(ItemModel itemModel)
        {
            this.ID = itemModel.ID.ToString();
            this.ItemCode = itemModel.ItemCode;
        }
    }
}
