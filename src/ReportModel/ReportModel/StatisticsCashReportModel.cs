/*
 * Copies the statistics for one cash register into a report row. The row holds cost, sales with
 * and without VAT, discount, margin, margin percentage and incidence, followed by the takings for
 * each payment method, credits and the ticket and invoice total. Only ID is turned into text.
 * Every amount stays a double, so the report layout controls its formatting.
 */
using Common.MessageDictionary;
using Common.Model.Statistics;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class StatisticsCashReportModel
    {
        public string Cash { get; set; }
        public String ID { get; set; }
        public double TotalCost { get; set; }
        public double TotalSellNoVat { get; set; }
        public double TotalDiscount { get; set; }
        public double TotalSell { get; set; }
        public double Margin { get; set; }
        public double MarginPerc { get; set; }
        public double Incidence { get; set; }

        /// <summary>
        /// The payment figures are copied exactly as the statistics give them. None of them is
        /// worked out again here.
        /// </summary>
        public double PaymentCash { get; set; }
        public double PaymentPos { get; set; }
        public double PaymentFidelity { get; set; }
        public double PaymentTicket { get; set; }
        public double PaymentBankCheck { get; set; }
        public double Credits { get; set; }
        public double TotalTicketInvoice { get; set; }

        public StatisticsCashReportModel(StatisticsCash statisticsCash)
        {
            this.ID = statisticsCash.ID.ToString();
            this.TotalCost = statisticsCash.TotalCost;
            this.TotalSellNoVat = statisticsCash.TotalSellNoVat;
            this.TotalDiscount = statisticsCash.TotalDiscount;
            this.TotalSell = statisticsCash.TotalSell;
            this.Margin = statisticsCash.Margin;
            this.MarginPerc = statisticsCash.MarginPerc;
            this.Incidence = statisticsCash.Incidence;
            this.Cash = statisticsCash.Cash;
            this.PaymentCash = statisticsCash.PaymentCash;
            this.PaymentPos = statisticsCash.PaymentPos;
            this.PaymentFidelity = statisticsCash.PaymentFidelity;
            this.PaymentTicket = statisticsCash.PaymentTicket;
            this.PaymentBankCheck = statisticsCash.PaymentBankCheck;
            this.Credits = statisticsCash.Credits;
            this.TotalTicketInvoice = statisticsCash.TotalTicketInvoice;
        }
    }
}
