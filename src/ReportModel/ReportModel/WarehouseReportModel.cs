/*
 * Wraps one warehouse record for reporting, keeping only its name and its ID converted to a
 * string.
 */
using Common.Model;
namespace ReportManager.ReportModel.ReportModel
{
    public class WarehouseReportModel
    {
        public string ID { get; set; }
        public string Warehouse { get; set; }

        public WarehouseReportModel(WarehouseModel warehouseModel)
        {
            ID = warehouseModel.ID.ToString();
            Warehouse = warehouseModel.Warehouse;
        }
    }
}
