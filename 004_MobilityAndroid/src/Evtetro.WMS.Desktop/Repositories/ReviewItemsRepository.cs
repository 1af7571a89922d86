/*
 * Keeps one shared, in-memory list of DelItemLookupFull review lines and hands out sorted or
 * grouped copies of it through static read-only views. Callers fill the list through the Items
 * setter, and every getter then works from that same backing list, so all views reflect the latest
 * assignment. The grouped views merge lines that share a set of fields, sum their
 * TransactionQuantity and record the merged count in LineCount. For groups of one line, they copy
 * the ID and key fields back from the source line. Every view except the pallet one is ordered by
 * SOScanTierDistKey when any line has a positive one, otherwise by HeaderKey, DetailKey and
 * DistributionKey; the order is descending when the user's profile has the MIS_LAST_SCANNED option
 * and ascending otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop.Repositories
{
    /// <summary>
    /// All state lives in static fields, so every caller in the process reads and replaces the same
    /// list through this class.
    /// </summary>
    public static class ReviewItemsRepository
    {
        #region Static Fields

        static string _searchText = string.Empty;
        static BindingServiceScopeEnum _reviewFilterEnum = BindingServiceScopeEnum.Code;
        static ObservableCollection<ReviewLookupItem> _itemsCollection = new ObservableCollection<ReviewLookupItem>();
        static ObservableCollection<DelItemLookupFull> _itemsGroupedCollection = new ObservableCollection<DelItemLookupFull>();

        /// <summary>
        /// The backing list that every view reads. It starts as an empty list, so each view returns
        /// an empty list until Items is assigned. The grouped views build new DelItemLookupFull
        /// objects and never write to the lines held here.
        /// </summary>
        static IList<DelItemLookupFull> _items = new List<DelItemLookupFull>();

        /// <summary>
        /// Plain read/write flag stored in _hasUDFAlias, which starts as false.
        /// </summary>
        public static bool HasUDFAliasQty
        {
            get { return _hasUDFAlias; }
            set { _hasUDFAlias = value; }
        }
        static bool _hasUDFAlias = false;
        #endregion

        #region Properties

        #region Set
        /// <summary>
        /// Reading returns a new sorted list of the same lines rather than _items itself, so adding
        /// to or removing from the result leaves the backing list as it was.
        /// </summary>
        public static IList<DelItemLookupFull> Items
        {
            // The profile option is checked on every read, so a change to the user's options
            // changes the order of the next read.
            get
            {
                // match legacy
                if (DeviceSettings.CurrentUser.WMSProfile.HasOptionKey("MIS_LAST_SCANNED"))
                {
                   
                    // The ordering has two stages. SOScanTierDistKey is used only if at least one
                    // line has a value above zero; when every line has it empty or at zero, the
                    // code falls through to the header, detail and distribution keys. For example,
                    // with MIS_LAST_SCANNED set and keys 3, 0 and 7, the result is 7, 3, 0; with
                    // all keys at 0, the lines are sorted by HeaderKey instead.
                    if ( _items.Any(i => !i.SOScanTierDistKey.IsNullOrEmpty()) ) 
                    {
                        if( _items.Any(i => i.SOScanTierDistKey > 0) )
                        return _items.OrderByDescending(i => i.SOScanTierDistKey ).ToList();
                    
                    }
                    // Descending by HeaderKey, then DetailKey, then DistributionKey, so the
                    // highest header comes first and ties break on the later keys. OrderBy and
                    // ThenBy are stable sorts, so lines equal on all three keys keep their order
                    // in _items.
                    return _items.OrderByDescending(i => i.HeaderKey).ThenByDescending(i => i.DetailKey).ThenByDescending(i => i.DistributionKey ).ToList();
                }


                // Without the option, the same two-stage choice is made in ascending order. With
                // keys 3, 0 and 7 the result is 0, 3, 7, so a line whose key is zero sorts ahead
                // of the lines that have a positive key.
                if ( _items.Any(i => !i.SOScanTierDistKey.IsNullOrEmpty()) )
                {
                    if( _items.Any(i => i.SOScanTierDistKey > 0) )
                        return _items.OrderBy(i => i.SOScanTierDistKey).ToList();
                    
                }
                    
                // Ascending fallback: lines with (HeaderKey, DetailKey) of (2,1), (1,5) and (1,2)
                // come out as (1,2), (1,5), (2,1).
                return _items.OrderBy(i => i.HeaderKey).ThenBy(i => i.DetailKey).ThenBy(i => i.DistributionKey ).ToList();
            }
            // Stores the given reference, not a copy, so later Add or Remove calls on the caller's
            // list show up in every view. Assigning null makes the getters throw on their first
            // LINQ call.
            set { _items = value; }
        }
        /// <summary>
        /// Builds one row per distinct combination of the listed fields. Because LotSerialNo,
        /// HeaderKey and ContainerID are part of the key, lines merge only when they agree on all
        /// of them. Each read rebuilds the rows, so a merged row gets a new Guid-based ID on every
        /// access, while a one-line row takes its source line's ID.
        /// </summary>
        public static IList<DelItemLookupFull> ItemsGrouped
        {
            get
            {
                // match sql server
                   

                var result = _items.GroupBy(i => new
                {
                    i.ItemCode,
                    i.AlternateBinLocation,
                    i.BinLocation,
                    i.LotSerialNo,
                    i.CompanyCode,
                    i.ItemDescription,
                    i.TransactionUnitOfMeasure,
                    i.Valuation,
                    i.WarehouseCode,
                    i.ToWarehouseCode,
                    i.SalesOrderNo,
                    i.PurchaseOrderNo,
                    i.SOInvoiceNo,
                    i.BatchNo,
                    i.JobNo,
                    i.CostCode,
                    i.GLAcc,
                    i.PalletID,
                    i.BillNo,
                    i.Revision,
                    i.Options,
                    i.PackageNo,
                    i.RMANo,
                    i.ReasonCode,
                    i.PutAwayListNo,
                    i.PalletType,
                    i.TotalCost,
                    i.AliasQty,
                    i.MultiBinDisabled,
                    i.CountCardNo,
                    i.ScheduleNo,
                    i.HeaderKey,
                    i.VendorLot,
                    i.VendorExpDate,
                    i.UDF_1,
                    i.UDF_2,
                    i.UDF_3,
                    i.UDF_4,
                    i.UDF_5,
                    i.UDF_N1,
                    i.UDF_N2,
                    i.UDF_N3,
                    i.UDF_N4,
                    i.UDF_N5,
                    i.MD_Line_S2,
                    i.ContainerID,
                    i.IsCatchWeightItem
                }).Select(g => new DelItemLookupFull()
                {

                    #region MyRegion

                    ItemCode = g.Key.ItemCode,
                    ItemDescription = g.Key.ItemDescription,
                    TransactionQuantity = g.Sum(s => s.TransactionQuantity),
                    AlternateBinLocation = g.Key.AlternateBinLocation,
                    BinLocation = g.Key.BinLocation,
                    LotSerialNo = g.Key.LotSerialNo,
                    CompanyCode = g.Key.CompanyCode,
                    TransactionUnitOfMeasure = g.Key.TransactionUnitOfMeasure,
                    Valuation = g.Key.Valuation,
                    WarehouseCode = g.Key.WarehouseCode,
                    ToWarehouseCode = g.Key.ToWarehouseCode,
                    SalesOrderNo = g.Key.SalesOrderNo,
                    PurchaseOrderNo = g.Key.PurchaseOrderNo,
                    BatchNo = g.Key.BatchNo,
                    JobNo = g.Key.JobNo,
                    CostCode = g.Key.CostCode,
                    GLAcc = g.Key.GLAcc,
                    PalletID = g.Key.PalletID,
                    SOInvoiceNo = g.Key.SOInvoiceNo,
                    BillNo = g.Key.BillNo,
                    Revision = g.Key.Revision,
                    Options = g.Key.Options,
                    PackageNo = g.Key.PackageNo,
                    RMANo = g.Key.RMANo,
                    ReasonCode = g.Key.ReasonCode,
                    PutAwayListNo = g.Key.PutAwayListNo,
                    PalletType = g.Key.PalletType,
                    ID = Guid.NewGuid().ToString(),
                    LineCount = g.Count(),
                    TotalCost = g.Key.TotalCost,
                    AliasQty = g.Key.AliasQty,
                    MultiBinDisabled = g.Key.MultiBinDisabled,
                    CountCardNo = g.Key.CountCardNo,
                    ScheduleNo = g.Key.ScheduleNo,
                    HeaderKey = g.Key.HeaderKey,
                    VendorLot = g.Key.VendorLot,
                    VendorExpDate = g.Key.VendorExpDate,
                    UDF_1 = g.Key.UDF_1,
                    UDF_2 = g.Key.UDF_2,
                    UDF_3 = g.Key.UDF_3,
                    UDF_4 = g.Key.UDF_4,
                    UDF_5 = g.Key.UDF_5,
                    UDF_N1 = g.Key.UDF_N1,
                    UDF_N2 = g.Key.UDF_N2,
                    UDF_N3 = g.Key.UDF_N3,
                    UDF_N4 = g.Key.UDF_N4,
                    UDF_N5 = g.Key.UDF_N5,
                    MD_Line_S2 = g.Key.MD_Line_S2,
                    ContainerID = g.Key.ContainerID,
                    IsCatchWeightItem = g.Key.IsCatchWeightItem

                    #endregion

                }).ToList();


                // The projection above does not carry SOScanTierDistKey, SOLineSyncKey, DetailKey
                // or DistributionKey. Only groups of exactly one line get these restored from
                // their source line. Rows with LineCount above one keep the default values of
                // those keys, and these defaults feed into the ordering below.
                foreach (var item in result.Where(i => i.LineCount == 1))
                {
                    // The predicate compares the same fields as the group key, so for a one-line
                    // group the first match is the group's single source line.
                    var lastitem = _items.FirstOrDefault(i => (
                        Equals(i.ItemCode, item.ItemCode) &&
                        Equals(i.AlternateBinLocation, item.AlternateBinLocation) &&
                        Equals(i.BinLocation, item.BinLocation) &&
                        Equals(i.LotSerialNo, item.LotSerialNo) &&
                        Equals(i.CompanyCode, item.CompanyCode) &&
                        Equals(i.ItemDescription, item.ItemDescription) &&
                        Equals(i.TransactionUnitOfMeasure, item.TransactionUnitOfMeasure) &&
                        Equals(i.Valuation, item.Valuation) &&
                        Equals(i.WarehouseCode, item.WarehouseCode) &&
                        Equals(i.ToWarehouseCode, item.ToWarehouseCode) &&
                        Equals(i.SalesOrderNo, item.SalesOrderNo) &&
                        Equals(i.PurchaseOrderNo, item.PurchaseOrderNo) &&
                        Equals(i.SOInvoiceNo, item.SOInvoiceNo) &&
                        Equals(i.BatchNo, item.BatchNo) &&
                        Equals(i.JobNo, item.JobNo) &&
                        Equals(i.CostCode, item.CostCode) &&
                        Equals(i.GLAcc, item.GLAcc) &&
                        Equals(i.PalletID, item.PalletID) &&
                        Equals(i.BillNo, item.BillNo) &&
                        Equals(i.Revision, item.Revision) &&
                        Equals(i.Options, item.Options) &&
                        Equals(i.PackageNo, item.PackageNo) &&
                        Equals(i.RMANo, item.RMANo) &&
                        Equals(i.ReasonCode, item.ReasonCode) &&
                        Equals(i.TotalCost, item.TotalCost) &&
                        Equals(i.CountCardNo, item.CountCardNo) &&
                        Equals(i.AliasQty, item.AliasQty) &&
                        Equals(i.ScheduleNo, item.ScheduleNo) &&
                        Equals(i.VendorLot, item.VendorLot) &&
                        Equals(i.VendorExpDate, item.VendorExpDate) &&
                        Equals(i.UDF_1, item.UDF_1) &&
                        Equals(i.UDF_2, item.UDF_2) &&
                        Equals(i.UDF_3, item.UDF_3) &&
                        Equals(i.UDF_4, item.UDF_4) &&
                        Equals(i.UDF_5, item.UDF_5) &&
                        Equals(i.UDF_N1, item.UDF_N1) &&
                        Equals(i.UDF_N2, item.UDF_N2) &&
                        Equals(i.UDF_N3, item.UDF_N3) &&
                        Equals(i.UDF_N4, item.UDF_N4) &&
                        Equals(i.UDF_N5, item.UDF_N5) &&
                        Equals(i.MD_Line_S2, item.MD_Line_S2) &&
                        Equals(i.ContainerID, item.ContainerID) &&
                        Equals(i.IsCatchWeightItem, item.IsCatchWeightItem) &&
                        Equals(i.HeaderKey, item.HeaderKey) &&
                        Equals(i.PutAwayListNo, item.PutAwayListNo) &&
                        Equals(i.PalletType, item.PalletType) &&
                        Equals(i.MultiBinDisabled, item.MultiBinDisabled)
                ));

                    // On a match, the generated Guid is replaced by the source line's ID.
                    // LotSerialNo and HeaderKey are overwritten with the values they already hold
                    // from the group key.
                    if (lastitem != null)
                    {
                        item.ID = lastitem.ID;
                        item.LotSerialNo = lastitem.LotSerialNo;
                        item.SOScanTierDistKey = lastitem.SOScanTierDistKey;
                        item.SOLineSyncKey = lastitem.SOLineSyncKey;
                        item.DetailKey = lastitem.DetailKey;
                        item.HeaderKey = lastitem.HeaderKey;
                        item.DistributionKey = lastitem.DistributionKey;
                    }
                }
                
                // match legacy
                if (DeviceSettings.CurrentUser.WMSProfile.HasOptionKey("MIS_LAST_SCANNED"))
                {
                    // Same two-stage rule as in Items, applied to the grouped rows. Merged rows
                    // hold the default SOScanTierDistKey, so only one-line rows can switch the
                    // result to scan-key ordering.
                    if (result.Any(i => !i.SOScanTierDistKey.IsNullOrEmpty()))
                    {
                        if( result.Any(i => i.SOScanTierDistKey > 0) )
                            return result.OrderByDescending(i => i.SOScanTierDistKey ).ToList();
                    
                    }

                    // Merged rows keep their HeaderKey from the group key but hold default
                    // DetailKey and DistributionKey values when ties on HeaderKey are broken.
                    return result.OrderByDescending(i => i.HeaderKey).ThenByDescending(i => i.DetailKey).ThenByDescending(i => i.DistributionKey ).ToList();
                }


                // Ascending variant of the same choice, used when the profile lacks
                // MIS_LAST_SCANNED.
                if (result.Any(i => !i.SOScanTierDistKey.IsNullOrEmpty()))
                {  
                    if( result.Any(i => i.SOScanTierDistKey > 0) )
                        return result.OrderBy(i => i.SOScanTierDistKey).ToList();
                    
                }
                    
                // Ascending fallback by header, detail and distribution keys; stable, so equal
                // rows keep their GroupBy order.
                return result.OrderBy(i => i.HeaderKey).ThenBy(i => i.DetailKey).ThenBy(i => i.DistributionKey ).ToList();

            }
        }
        /// <summary>
        /// Merges lines per SOLineSyncKey together with the item, location and document fields.
        /// LotSerialNo, HeaderKey, the count and schedule fields, the vendor fields and the UDF
        /// fields are left out of the key, so lines with different lot or serial numbers or headers
        /// collapse into one row. The projection sets no LotSerialNo or HeaderKey, so merged rows
        /// hold the defaults for those. The result is typed as List rather than IList.
        /// </summary>
        public static List<DelItemLookupFull> ItemsGroupedLineKey
        {
            get
            {
                // match sql server
                var resultLR = _items.GroupBy(i => new
                {
                    i.ItemCode,
                    i.AlternateBinLocation,
                    i.BinLocation,
                    i.CompanyCode,
                    i.ItemDescription,
                    i.TransactionUnitOfMeasure,
                    i.Valuation,
                    i.WarehouseCode,
                    i.ToWarehouseCode,
                    i.SalesOrderNo,
                    i.PurchaseOrderNo,
                    i.SOInvoiceNo,
                    i.BatchNo,
                    i.JobNo,
                    i.CostCode,
                    i.GLAcc,
                    i.PalletID,
                    i.BillNo,
                    i.Revision,
                    i.Options,
                    i.PackageNo,
                    i.RMANo,
                    i.ReasonCode,
                    i.PutAwayListNo,
                    i.PalletType,
                    i.TotalCost,
                    i.AliasQty,
                    i.MultiBinDisabled,
                    i.SOLineSyncKey
                }).Select(g => new DelItemLookupFull()
                {

                    #region MyScope

                    ItemCode = g.Key.ItemCode,
                    ItemDescription = g.Key.ItemDescription,
                    TransactionQuantity = g.Sum(s => s.TransactionQuantity),
                    AlternateBinLocation = g.Key.AlternateBinLocation,
                    BinLocation = g.Key.BinLocation,
                    CompanyCode = g.Key.CompanyCode,
                    TransactionUnitOfMeasure = g.Key.TransactionUnitOfMeasure,
                    Valuation = g.Key.Valuation,
                    WarehouseCode = g.Key.WarehouseCode,
                    ToWarehouseCode = g.Key.ToWarehouseCode,
                    SalesOrderNo = g.Key.SalesOrderNo,
                    PurchaseOrderNo = g.Key.PurchaseOrderNo,
                    BatchNo = g.Key.BatchNo,
                    JobNo = g.Key.JobNo,
                    CostCode = g.Key.CostCode,
                    GLAcc = g.Key.GLAcc,
                    PalletID = g.Key.PalletID,
                    SOInvoiceNo = g.Key.SOInvoiceNo,
                    BillNo = g.Key.BillNo,
                    Revision = g.Key.Revision,
                    Options = g.Key.Options,
                    PackageNo = g.Key.PackageNo,
                    RMANo = g.Key.RMANo,
                    ReasonCode = g.Key.ReasonCode,
                    PutAwayListNo = g.Key.PutAwayListNo,
                    PalletType = g.Key.PalletType,
                    ID = Guid.NewGuid().ToString(),
                    LineCount = g.Count(),
                    TotalCost = g.Key.TotalCost,
                    AliasQty = g.Key.AliasQty,
                    MultiBinDisabled = g.Key.MultiBinDisabled,
                    SOLineSyncKey = g.Key.SOLineSyncKey

                    #endregion

                }).ToList();


                // One-line rows are matched back to _items on the key fields except PutAwayListNo,
                // PalletType and MultiBinDisabled, and the first match in _items order supplies
                // the ID and keys.
                foreach (var item in resultLR.Where(i => i.LineCount == 1))
                {
                    var lastitem = _items.FirstOrDefault(i => (
                        Equals(i.ItemCode, item.ItemCode) &&
                        Equals(i.AlternateBinLocation, item.AlternateBinLocation) &&
                        Equals(i.BinLocation, item.BinLocation) &&
                        Equals(i.CompanyCode, item.CompanyCode) &&
                        Equals(i.ItemDescription, item.ItemDescription) &&
                        Equals(i.TransactionUnitOfMeasure, item.TransactionUnitOfMeasure) &&
                        Equals(i.Valuation, item.Valuation) &&
                        Equals(i.WarehouseCode, item.WarehouseCode) &&
                        Equals(i.ToWarehouseCode, item.ToWarehouseCode) &&
                        Equals(i.SalesOrderNo, item.SalesOrderNo) &&
                        Equals(i.PurchaseOrderNo, item.PurchaseOrderNo) &&
                        Equals(i.SOInvoiceNo, item.SOInvoiceNo) &&
                        Equals(i.BatchNo, item.BatchNo) &&
                        Equals(i.JobNo, item.JobNo) &&
                        Equals(i.CostCode, item.CostCode) &&
                        Equals(i.GLAcc, item.GLAcc) &&
                        Equals(i.PalletID, item.PalletID) &&
                        Equals(i.BillNo, item.BillNo) &&
                        Equals(i.Revision, item.Revision) &&
                        Equals(i.Options, item.Options) &&
                        Equals(i.PackageNo, item.PackageNo) &&
                        Equals(i.RMANo, item.RMANo) &&
                        Equals(i.ReasonCode, item.ReasonCode) &&
                        Equals(i.TotalCost, item.TotalCost) &&
                        Equals(i.SOLineSyncKey, item.SOLineSyncKey) &&
                        Equals(i.AliasQty, item.AliasQty)
                ));

                    // HeaderKey and LotSerialNo reach the row only through this copy, since
                    // neither is in the group key or the projection.
                    if (lastitem != null)
                    {
                        item.ID = lastitem.ID;
                        item.LotSerialNo = lastitem.LotSerialNo;
                        item.SOScanTierDistKey = lastitem.SOScanTierDistKey;
                        item.SOLineSyncKey = lastitem.SOLineSyncKey;
                        item.DetailKey = lastitem.DetailKey;
                        item.HeaderKey = lastitem.HeaderKey;
                    }
                }
                
                // match legacy
                if (DeviceSettings.CurrentUser.WMSProfile.HasOptionKey("MIS_LAST_SCANNED"))
                {
                    // Same two-stage ordering rule as Items. Merged rows hold the default
                    // SOScanTierDistKey, so only one-line rows can trigger scan-key ordering.
                    if (resultLR.Any(i => !i.SOScanTierDistKey.IsNullOrEmpty()))
                    {
                        if( resultLR.Any(i => i.SOScanTierDistKey > 0) )
                            return resultLR.OrderByDescending(i => i.SOScanTierDistKey ).ToList();
                    
                    }

                    // Descending fallback; merged rows sort on their default HeaderKey and
                    // DetailKey here.
                    return resultLR.OrderByDescending(i => i.HeaderKey).ThenByDescending(i => i.DetailKey).ThenByDescending(i => i.DistributionKey ).ToList();
                }


                // Ascending variant of the same choice, used when the profile lacks
                // MIS_LAST_SCANNED.
                if (resultLR.Any(i => !i.SOScanTierDistKey.IsNullOrEmpty()))
                {
                    if( resultLR.Any(i => i.SOScanTierDistKey > 0) )
                        return resultLR.OrderBy(i => i.SOScanTierDistKey).ToList();
                    
                }
                    
                // Ascending fallback by header, detail and distribution keys, stable for equal
                // rows.
                return resultLR.OrderBy(i => i.HeaderKey).ThenBy(i => i.DetailKey).ThenBy(i => i.DistributionKey ).ToList();




            }
        }
        /// <summary>
        /// Uses the ItemsGrouped key minus LotSerialNo, ContainerID and IsCatchWeightItem, so lines
        /// that differ only in lot or serial number merge. A merged row's LotSerialNo is null, and
        /// only a one-line row keeps its line's value. For example, two lines of the same item with
        /// lots A and B and quantities 2 and 3 become one row with quantity 5, LineCount 2 and no
        /// lot.
        /// </summary>
        public static IList<DelItemLookupFull> ItemsGroupedLotSerial
        {
            get
            {
                // match sql server
                var resultLSR = _items.GroupBy(i => new
                {
                    i.ItemCode,
                    i.AlternateBinLocation,
                    i.BinLocation,
                    i.CompanyCode,
                    i.ItemDescription,
                    i.TransactionUnitOfMeasure,
                    i.Valuation,
                    i.WarehouseCode,
                    i.ToWarehouseCode,
                    i.SalesOrderNo,
                    i.PurchaseOrderNo,
                    i.SOInvoiceNo,
                    i.BatchNo,
                    i.JobNo,
                    i.CostCode,
                    i.GLAcc,
                    i.PalletID,
                    i.BillNo,
                    i.Revision,
                    i.Options,
                    i.PackageNo,
                    i.RMANo,
                    i.ReasonCode,
                    i.PutAwayListNo,
                    i.PalletType,
                    i.TotalCost,
                    i.AliasQty,
                    i.MultiBinDisabled,
                    i.CountCardNo,
                    i.ScheduleNo,
                    i.HeaderKey,
                    i.VendorLot,
                    i.VendorExpDate,
                    i.UDF_1,
                    i.UDF_2,
                    i.UDF_3,
                    i.UDF_4,
                    i.UDF_5,
                    i.UDF_N1,
                    i.UDF_N2,
                    i.UDF_N3,
                    i.UDF_N4,
                    i.UDF_N5,
                    i.MD_Line_S2
                }).Select(g => new DelItemLookupFull()
                {

                    #region MyRegion

                    ItemCode = g.Key.ItemCode,
                    ItemDescription = g.Key.ItemDescription,
                    TransactionQuantity = g.Sum(s => s.TransactionQuantity),
                    AlternateBinLocation = g.Key.AlternateBinLocation,
                    BinLocation = g.Key.BinLocation,
                    CompanyCode = g.Key.CompanyCode,
                    TransactionUnitOfMeasure = g.Key.TransactionUnitOfMeasure,
                    Valuation = g.Key.Valuation,
                    WarehouseCode = g.Key.WarehouseCode,
                    ToWarehouseCode = g.Key.ToWarehouseCode,
                    SalesOrderNo = g.Key.SalesOrderNo,
                    PurchaseOrderNo = g.Key.PurchaseOrderNo,
                    BatchNo = g.Key.BatchNo,
                    JobNo = g.Key.JobNo,
                    CostCode = g.Key.CostCode,
                    GLAcc = g.Key.GLAcc,
                    PalletID = g.Key.PalletID,
                    SOInvoiceNo = g.Key.SOInvoiceNo,
                    BillNo = g.Key.BillNo,
                    Revision = g.Key.Revision,
                    Options = g.Key.Options,
                    PackageNo = g.Key.PackageNo,
                    RMANo = g.Key.RMANo,
                    ReasonCode = g.Key.ReasonCode,
                    PutAwayListNo = g.Key.PutAwayListNo,
                    PalletType = g.Key.PalletType,
                    ID = Guid.NewGuid().ToString(),
                    LineCount = g.Count(),
                    TotalCost = g.Key.TotalCost,
                    AliasQty = g.Key.AliasQty,
                    MultiBinDisabled = g.Key.MultiBinDisabled,
                    CountCardNo = g.Key.CountCardNo,
                    ScheduleNo = g.Key.ScheduleNo,
                    HeaderKey = g.Key.HeaderKey,
                    VendorLot = g.Key.VendorLot,
                    VendorExpDate = g.Key.VendorExpDate,
                    UDF_1 = g.Key.UDF_1,
                    UDF_2 = g.Key.UDF_2,
                    UDF_3 = g.Key.UDF_3,
                    UDF_4 = g.Key.UDF_4,
                    UDF_5 = g.Key.UDF_5,
                    UDF_N1 = g.Key.UDF_N1,
                    UDF_N2 = g.Key.UDF_N2,
                    UDF_N3 = g.Key.UDF_N3,
                    UDF_N4 = g.Key.UDF_N4,
                    UDF_N5 = g.Key.UDF_N5,
                    MD_Line_S2 = g.Key.MD_Line_S2,
                    LotSerialNo = g.Count() == 1 ? g.First().LotSerialNo : null

                    #endregion

                }).ToList();


                // LotSerialNo was taken from the single line, so the predicate can include it. It
                // leaves out HeaderKey, PutAwayListNo, PalletType and MultiBinDisabled, and uses
                // the first match in _items order.
                foreach (var item in resultLSR.Where(i => i.LineCount == 1))
                {
                    var lastitem = _items.FirstOrDefault(i => (
                        Equals(i.ItemCode, item.ItemCode) &&
                        Equals(i.AlternateBinLocation, item.AlternateBinLocation) &&
                        Equals(i.BinLocation, item.BinLocation) &&
                        Equals(i.LotSerialNo, item.LotSerialNo) &&
                        Equals(i.CompanyCode, item.CompanyCode) &&
                        Equals(i.ItemDescription, item.ItemDescription) &&
                        Equals(i.TransactionUnitOfMeasure, item.TransactionUnitOfMeasure) &&
                        Equals(i.Valuation, item.Valuation) &&
                        Equals(i.WarehouseCode, item.WarehouseCode) &&
                        Equals(i.ToWarehouseCode, item.ToWarehouseCode) &&
                        Equals(i.SalesOrderNo, item.SalesOrderNo) &&
                        Equals(i.PurchaseOrderNo, item.PurchaseOrderNo) &&
                        Equals(i.SOInvoiceNo, item.SOInvoiceNo) &&
                        Equals(i.BatchNo, item.BatchNo) &&
                        Equals(i.JobNo, item.JobNo) &&
                        Equals(i.CostCode, item.CostCode) &&
                        Equals(i.GLAcc, item.GLAcc) &&
                        Equals(i.PalletID, item.PalletID) &&
                        Equals(i.BillNo, item.BillNo) &&
                        Equals(i.Revision, item.Revision) &&
                        Equals(i.Options, item.Options) &&
                        Equals(i.PackageNo, item.PackageNo) &&
                        Equals(i.RMANo, item.RMANo) &&
                        Equals(i.ReasonCode, item.ReasonCode) &&
                        Equals(i.TotalCost, item.TotalCost) &&
                        Equals(i.CountCardNo, item.CountCardNo) &&
                        Equals(i.AliasQty, item.AliasQty) &&
                        Equals(i.ScheduleNo, item.ScheduleNo) &&
                        Equals(i.VendorLot, item.VendorLot) &&
                        Equals(i.VendorExpDate, item.VendorExpDate) &&
                        Equals(i.UDF_1, item.UDF_1) &&
                        Equals(i.UDF_2, item.UDF_2) &&
                        Equals(i.UDF_3, item.UDF_3) &&
                        Equals(i.UDF_4, item.UDF_4) &&
                        Equals(i.UDF_5, item.UDF_5) &&
                        Equals(i.UDF_N1, item.UDF_N1) &&
                        Equals(i.UDF_N2, item.UDF_N2) &&
                        Equals(i.UDF_N3, item.UDF_N3) &&
                        Equals(i.UDF_N4, item.UDF_N4) &&
                        Equals(i.UDF_N5, item.UDF_N5) &&
                        Equals(i.MD_Line_S2, item.MD_Line_S2)
                ));

                    // On a match, the row takes the source line's ID and keys, including
                    // DistributionKey, which the projection never sets.
                    if (lastitem != null)
                    {
                        item.ID = lastitem.ID;
                        item.LotSerialNo = lastitem.LotSerialNo;
                        item.SOScanTierDistKey = lastitem.SOScanTierDistKey;
                        item.SOLineSyncKey = lastitem.SOLineSyncKey;
                        item.DetailKey = lastitem.DetailKey;
                        item.HeaderKey = lastitem.HeaderKey;
                        item.DistributionKey = lastitem.DistributionKey;
                    }
                }
                
                // match legacy
                if (DeviceSettings.CurrentUser.WMSProfile.HasOptionKey("MIS_LAST_SCANNED"))
                {
                    // Same two-stage ordering rule as Items. Merged rows hold the default
                    // SOScanTierDistKey, so only one-line rows can trigger scan-key ordering.
                    if (resultLSR.Any(i => !i.SOScanTierDistKey.IsNullOrEmpty()))
                    {
                        if( resultLSR.Any(i => i.SOScanTierDistKey > 0) )
                            return resultLSR.OrderByDescending(i => i.SOScanTierDistKey ).ToList();
                    
                    }

                    // Descending fallback by header, detail and distribution keys.
                    return resultLSR.OrderByDescending(i => i.HeaderKey).ThenByDescending(i => i.DetailKey).ThenByDescending(i => i.DistributionKey ).ToList();
                }


                // Ascending variant, used when the profile lacks MIS_LAST_SCANNED.
                if (resultLSR.Any(i => !i.SOScanTierDistKey.IsNullOrEmpty()))
                {
                    if( resultLSR.Any(i => i.SOScanTierDistKey > 0) )
                        return resultLSR.OrderBy(i => i.SOScanTierDistKey).ToList();
                    
                }
                    
                // Ascending fallback, stable for rows that are equal on all three keys.
                return resultLSR.OrderBy(i => i.HeaderKey).ThenBy(i => i.DetailKey).ThenBy(i => i.DistributionKey ).ToList();


            }
        }

        // FE-68 Stock Re-Assignment proper grouping by Pallet and PO
        public static IList<DelItemLookupFull> ItemsGroupedPallet
        {
            // Groups only by PurchaseOrderNo and PalletID, so every line on the same pallet and
            // purchase order becomes one row. Each row has only those two fields, ID, LineCount
            // and the summed TransactionQuantity set; all other properties keep their defaults.
            get
            {
                // For example, three lines on one pallet and purchase order with quantities 1, 4
                // and 5 become one row with LineCount 3 and TransactionQuantity 10.
                var result = _items.GroupBy(i => new
                {
                  i.PurchaseOrderNo,
                  i.PalletID,
                  }).Select(g => new DelItemLookupFull()
                {
                        PalletID = g.Key.PalletID,
                        PurchaseOrderNo = g.Key.PurchaseOrderNo,
                        ID = Guid.NewGuid().ToString(),
                        LineCount = g.Count(),
                        TransactionQuantity = g.Sum(s => s.TransactionQuantity)
                }).ToList();


                // Single-line rows take their source line's ID so they can be linked back to it,
                // and merged rows keep a Guid that changes on each read. The match uses the same
                // two fields as the group key, so it finds the group's only line.
                foreach (var item in result.Where(i => i.LineCount == 1))
                {
                    var lastitem = _items.FirstOrDefault(i => (
                        Equals(i.PurchaseOrderNo, item.PurchaseOrderNo) &&
                        Equals(i.PalletID, item.PalletID)
                ));

                    if (lastitem != null)
                    {
                        item.ID = lastitem.ID;
                    }
                }
                // No sorting is applied. Rows follow GroupBy's order, which is the order in which
                // each PurchaseOrderNo and PalletID pair first appears in _items.
                return result;
            }
        }
        #endregion

        #endregion
    }
}
