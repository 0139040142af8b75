/*
 * Copies an item list's ID as text, together with its code and description, into one report row.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class ItemListReportModel
    {
        public String ID { get; set; }
        public String ItemListCode { get; set; }
        public String Description { get; set; }

        public ItemListReportModel(ItemListModel itemListModel)
        {
            this.ID = itemListModel.ID.ToString();
            this.ItemListCode = itemListModel.ItemListCode;
            this.Description = itemListModel.Description;
        }
    }
}
