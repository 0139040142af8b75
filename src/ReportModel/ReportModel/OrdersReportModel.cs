/*
 * Copies an order's ID as text, along with its order code, into a report row.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class OrdersReportModel
    {
        public String ID { get; set; }
        public String OrderCode { get; set; }

        public OrdersReportModel(OrderModel orderModel)
        {
            this.ID = orderModel.ID.ToString();
            this.OrderCode = orderModel.OrderCode;
        }
    }
}
