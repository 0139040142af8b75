/*
 * Lists report layouts as an enum whose values run consecutively from None at zero, the only
 * explicit value, up to CheckDifferencesReport at 44.
 */
using System;

namespace ReportManager.Enum
{
    public enum ReportsLayout
    {
        /// <summary>
        /// None holds zero, the default value of any ReportsLayout field or variable that is never
        /// assigned.
        /// </summary>
        None=0,
        UsersReport,
        VatsReport,
        WarehousesReport,
        AccountingAccountsReport,
        SuppliersReport,
        PriceGroupsReport,
        CustomersReport,
        ItemsCategoriesReport,
        ItemsReport,
        BalancesReport,
        OrdersReport,
        ItemListReport,
        PriceLabels_3x8,
        CashBarrierReport,
        CustInvoiceReport,
        CustPackingSlipReport,
        SuppInvoiceReport,
        SuppPackingSlipReport,
        StatisticItemsReport,
        StatisticDepartmentsReport,
        StatisticDepartmentsExtendedReport,
        StatisticCashReport,
        StatisticVatReport,
        StatisticSuppliersExtendedReport,
        CashBarrierCashFlowReport,
        PluListReport,
        SuppCreditNoteReport,
        SuppPackingSlipReturnReport,
        RatesCustomerReport,
        RatesSupplierReport,
        WarehousesAdjReport,
        WarehousesTransAdjReport,
        InventaryReport,
        /// <summary>
        /// AdvancedStatisticSell is 34; each WithCompare member directly follows its base layout
        /// and so sits one value higher.
        /// </summary>
        AdvancedStatisticSell,
        AdvancedStatisticSellWithCompare,
        AdvancedStatisticMovements,
        AdvancedStatisticMovementsWithCompare,
        AdvancedStatisticBuy,
        AdvancedStatisticBuyWithCompare,
        AdvancedStatisticStock,
        CustPaymentReport,
        SuppPaymentReport,
        LotsAndExpirationsReport,
        CheckDifferencesReport
    }
}
