/*
 * Copies an item category's ID as text, along with its name, into a report row.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class ItemsCategoriesReportModel
    {
        public String ID { get; set; }
        public String Category { get; set; }

        public ItemsCategoriesReportModel(ItemsCategoryModel itemsCategoryModel)
        {
            this.ID = itemsCategoryModel.ID.ToString();
            this.Category = itemsCategoryModel.Category;
        }
    }
}
