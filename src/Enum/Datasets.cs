/*
 * Declares dataset identifiers as an enum; only the first member sets a value, so the others
 * number upward from zero.
 */
using System;

namespace ReportManager.Enum
{
    public enum Datasets
    {
        /// <summary>
        /// DsVats becomes 1 and DsCheckDifferences 31; inserting a member mid-list renumbers every
        /// member after it.
        /// </summary>
        DsUsers = 0,
        DsVats,
        DsWarehouses,
        DsAccountingAccounts,
        DsSupplier,
        DsPriceGroups,
        DsCustomers,
        DsItemsCategories,
        DsItems,
        DsBalances,
        DsOrders,
        DsItemList,
        DsPriceLabels_1,
        DsCashBarrier,
        DsDocuments,
        DsDocumentsLine,
        DsDocumentsVats,
        DsCustomer,
        DsStatistics,
        DsPluList,
        DsOwner,
        DsOtherLocation,
        DsRates,
        DsAdvancedStatisticsFilter,
        DsAdvancedStatisticsSell,
        DsAdvancedStatisticsBuy,
        DsAdvancedStatisticsMovements,
        DsAdvancedStatisticsStock,
        DsPaymentLine,
        DsPayment,
        DsLotsAndExpirations,
        DsCheckDifferences
    }
}
