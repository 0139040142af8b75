/*
 * Builds a sell-promo report row where every value goes through a plain ToString. This includes
 * the promo dates and the Confirmed, Active and Expired values, so the report shows their raw text
 * rather than any localized wording.
 */
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class SellPromoReportModel
    {
        public String ID { get; set; }
        public String SellPromoCode { get; set; }
        public String Description { get; set; }
        public String FromDatetime { get; set; }
        public String ToDatetime { get; set; }
        public String Confirmed { get; set; }
        public String Active { get; set; }
        public String Expired { get; set; }

        public SellPromoReportModel(SellPromoModel sellPromoModel)
        {
            ID = sellPromoModel.ID.ToString();
            SellPromoCode = sellPromoModel.SellPromoCode.ToString();
            Description = sellPromoModel.Description.ToString();
            // Neither date gets a format argument, so both appear in the current culture's default
            // date and time form.
            FromDatetime = sellPromoModel.FromDatetime.ToString();
            ToDatetime = sellPromoModel.ToDatetime.ToString();
            Confirmed = sellPromoModel.Confirmed.ToString();
            Active = sellPromoModel.Active.ToString();
            Expired = sellPromoModel.Expired.ToString();
        }
    }
}
