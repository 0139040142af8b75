/*
 * Builds a PLU report row from a BalanceModel and a PluModel. It takes the Balance value from the
 * first, and the PLU number, family, item code, description and price from the second. The PLU and
 * family become strings with ToString.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class PluReportModel
    {
        public String Balance { get; set; }
        public String Plu { get; set; }
        public string Family { get; set; }
        public String ItemCode { get; set; }
        public String Description { get; set; }
        public double Price { get; set; }
        public double PricePromo { get; set; }
        public String FromDate { get; set; }
        public String ToDate { get; set; }

        public String Ingredients1 { get; set; }

        public String Ingredients2 { get; set; }

        public String Ingredients3 { get; set; }
        public String CategoryItem { get; set; }
        public String OriginItem { get; set; }
        public String UM { get; set; }

        public double Price_KG { get; set; }

        public double Price_L { get; set; }

        public PluReportModel(BalanceModel balance, PluModel plu)
        {
            Balance = balance.Balance;
            Plu = plu.PLU.ToString();
            Family = plu.Family.ToString();
            this.Description = plu.ItemDescription;
            ItemCode = plu.ItemCode;
            // GetValueOrDefault makes a PLU with no price appear as 0 in the report.
            Price = plu.Price.GetValueOrDefault();
        }
    }
}
