/*
 * Builds one report row from an item-list line and the item it points to, keeping the values as
 * formatted strings. The barcode goes through EanHelper.Ean unless the item is a prefix article.
 * Prices and the promo dates are formatted only when they are present. The unit of measure is
 * translated through the message dictionary. Department and PLU come from the caller, and price
 * per kilo and per litre are computed from either the promo price or the list price.
 */
using Common.Enum;
using Common.Helper;
using Common.MessageDictionary;
using Common.Model;
using Common.StringFormat;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class ItemListLineReportModel
    {
        public String ItemCode { get; set; }
        public String Barcode { get; set; }
        public String Description { get; set; }
        public String Price { get; set; }
        public String PricePromo { get; set; }
        public String FromDate { get; set; }
        public String ToDate { get; set; }
        public String Department { get; set; }
        public String Plu { get; set; }

        public String Ingredients1 { get; set; }

        public String Ingredients2 { get; set; }

        public String Ingredients3 { get; set; }
        public String CategoryItem { get; set; }
        public String CaliberItem { get; set; }
        public String OriginItem { get; set; }
        public String UM { get; set; }

        public String PxC { get; set; }

        public String Price_KG { get; set; }

        public String Price_L { get; set; }
        /// <summary>
        /// Quantity, Take and Buy are not assigned in the constructor, so they stay 0 unless they
        /// are set afterwards.
        /// </summary>
        public int Quantity { get; set; }
        public int Take { get; set; }

        public int Buy { get; set; }

        /// <summary>
        /// Both deparment and plu default to an empty string when the caller leaves them out.
        /// </summary>
        public ItemListLineReportModel(MessageDictonaryManager mdm, ItemListLineModel itemListLineModel, String deparment = "", String plu = "")
        {
            this.ItemCode = itemListLineModel.ItemCode.ToString();
            // Items whose ItemsState is PrefixArticle get a null Barcode. Every other line has its
            // Barcode normalized through EanHelper.Ean.
            this.Barcode = itemListLineModel?.Item?.ItemsState != ItemsState.PrefixArticle ? EanHelper.Ean(itemListLineModel.Barcode) : null;
            this.Description = itemListLineModel.Description;
            // Price, PricePromo, FromDate and ToDate use null-conditional formatting, so a missing
            // value stays null rather than becoming text.
            this.Price = itemListLineModel.Price?.ToString(LR_StringFormat.CurrencyToString);
            this.PricePromo = itemListLineModel.PricePromo?.ToString(LR_StringFormat.CurrencyToString);
            this.FromDate = itemListLineModel.FromDatetime?.ToString(LR_StringFormat.YearMonthDay);
            this.ToDate = itemListLineModel.ToDatetime?.ToString(LR_StringFormat.YearMonthDay);
            this.Plu = plu;
            this.Department = deparment;

            this.Ingredients1 = itemListLineModel.Item.Ingredients1;
            this.Ingredients2 = itemListLineModel.Item.Ingredients2;
            this.Ingredients3 = itemListLineModel.Item.Ingredients3;
            this.CategoryItem = itemListLineModel.Item.CategoryItem;
            this.CaliberItem = itemListLineModel.Item.CaliberItem;
            this.OriginItem = itemListLineModel.Item.OriginItem;
            // The unit of measure is shown as its display name from the "UMs" enum lookup.
            this.UM = mdm.GetNameFromEnumValue("UMs", itemListLineModel.UM.ToString());
            // The interpolation turns a null PxC into an empty string.
            this.PxC = $"{itemListLineModel.Item.PxC}";
            // A promo price above zero takes precedence over the list price. Per-kilo and
            // per-litre prices are rounded to two decimals, e.g. 3.00 over a weight of 1.5 gives
            // "2.00"; an item with no weight or volume gets "0.00" there.
            if (itemListLineModel.PricePromo != null && itemListLineModel.PricePromo > 0)
            {
                this.Price_KG = Math.Round(itemListLineModel.PricePromo == null || itemListLineModel.Item.Weight == 0 ? 0 : itemListLineModel.PricePromo.Value / (itemListLineModel.Item.Weight), 2).ToString("0.00") ?? "";
                this.Price_L = Math.Round(itemListLineModel.PricePromo == null || itemListLineModel.Item.Volume == 0 ? 0 : itemListLineModel.PricePromo.Value / (itemListLineModel.Item.Volume), 2).ToString("0.00") ?? "";

            }
            else
            {
                // This branch runs when there is no promo or the promo is 0 or below, and it uses
                // the list price. A null list price gives "0.00". Math.Round uses its default
                // mode, so midpoint values round to the even digit.
                this.Price_KG = Math.Round(itemListLineModel.Price == null || itemListLineModel.Item.Weight == 0 ? 0 : itemListLineModel.Price.Value / (itemListLineModel.Item.Weight), 2).ToString("0.00") ?? "";
                this.Price_L = Math.Round(itemListLineModel.Price == null || itemListLineModel.Item.Volume == 0 ? 0 : itemListLineModel.Price.Value / (itemListLineModel.Item.Volume), 2).ToString("0.00") ?? "";

            }
        }
    }
}
