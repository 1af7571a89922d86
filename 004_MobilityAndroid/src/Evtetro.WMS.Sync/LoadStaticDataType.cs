namespace Evtetro.WMS.Sync
{
    /// <summary>
    /// Enum for type of object to syncronize
    /// </summary>
    public enum LoadStaticDataType
    {
        /// <summary>
        /// Run the SyncNow Table
        /// </summary>
        SyncNow
        , Everything
        , Warehouses
        , Items
        , AliasItem
        , SalesOrders
        , SalesOrderItems
        , OrderTierDistributions
        , LotSerials
        , Invoices
        , InvoiceItems
        , UnitsOfMeasure
        , Count
    }

}
