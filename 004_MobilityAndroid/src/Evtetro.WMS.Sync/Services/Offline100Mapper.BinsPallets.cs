/*
 * Looks up and validates bins, pallets, lots and serials for warehouse work by running
 * parameterised SQL against the local tables MultiBin, ItemLotSerial, Pallet, Item and
 * PopulateMaster. Each public method reads its inputs by key from a NameValueCollection, runs one
 * or more queries through _dataService, and returns the outcome in a Lookup or ResponseSet. Most
 * methods catch exceptions and put the message in ErrorDescription instead of rethrowing. The
 * bin-from methods share one sequence: sum the free quantity per bin, optionally add back
 * allocations, drop bins with no stock unless the device has the WH_IGNORE_INV_QTY mod key, then
 * subtract what GetBinFromQtyCollected reports for each bin. Some methods only unpack the
 * collection and forward to an overload that takes typed arguments.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using System.Collections.Specialized;
using System;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using Evtetro.WMS.Sync.Helpers;

namespace Evtetro.WMS.Sync.Services
{
    public partial class Offline100Mapper : IOffline100Mapper
    {
        /// <summary>
        /// Runs every SQL statement in these methods; the `?` placeholders are filled from the
        /// argument arrays in order.
        /// </summary>
        private IDataAsyncService _dataService;
        /// <summary>
        /// Supplies the mod-key check that decides whether bins with no free quantity stay in
        /// results and count as valid.
        /// </summary>
        private Native.IDeviceService _deviceService;
        /// <summary>
        /// Supplies the current company, whose EnableItemSyncForWarehouse flag gates lot
        /// validation.
        /// </summary>
        private Native.ICurrentService _currentService;

        /// <summary>
        /// Unpacks the paging and filter keys and forwards them to GetFreezeItemLookupPagedAsync.
        /// </summary>
        public async Task<Lookup<FreezeItem>> GetFreezeItemLookupPaged(NameValueCollection param)
        {
            string iFilterText = param["filterText"];
            string iFilterField = param["filterField"];
            string oLocalWarehouse = param["warehouseCode"];
            string oLocalCompany = param["companyCode"];
            // A missing currentPage becomes 0 and a missing pageSize becomes -1; both defaults are
            // passed on unchanged.
            int currentPage = param["currentPage"] == null ? 0 : param["currentPage"].ToInt();
            int pageSize = param["pageSize"] == null ? -1 : param["pageSize"].ToInt();

            return await GetFreezeItemLookupPagedAsync(oLocalCompany, iFilterText, iFilterField, oLocalWarehouse, currentPage, pageSize).ConfigureAwait(false);
        }

        /// <summary>
        /// Checks that the destination bin exists in MultiBin and returns the result in
        /// BooleanValue, with a user-facing message when it does not.
        /// </summary>
        public async Task<ResponseSet> ValidateBinTo(NameValueCollection param)
        {


            string warehouseTo = param["warehouseTo"];
            string warehouseFrom = param["warehouseFrom"];
            string binFrom = param["binFrom"];
            string binTo = param["binTo"];
            string companyCode = param["companyCode"];

            string sqlQuery = String.Empty;

            var response = new ResponseSet { };

            try
            {

                // Both warehouse codes go through NullToEmptyString before they are compared. When
                // the move stays inside one warehouse, the target must exist there and must not be
                // the source bin. For example, moving from A1 to A1 counts zero rows and fails
                // validation.
                if (warehouseFrom.NullToEmptyString().Equals(warehouseTo.NullToEmptyString()))
                {
                    // WarehouseCode is bound to warehouseFrom here, which is only correct because
                    // this branch runs only when it equals warehouseTo.
                    response.BooleanValue = await _dataService.ExecuteIntAsync($"select Count(*) from Multibin where CompanyCode = ? and WarehouseCode = ? and BinLocation <> ? and BinLocation = ?",
                        new object[] { companyCode, warehouseFrom, binFrom, binTo }).ConfigureAwait(false) > 0;
                }
                else
                {
                    // For a transfer between warehouses, the source bin does not matter; binTo
                    // only has to exist in warehouseTo.
                    response.BooleanValue = await _dataService.ExecuteIntAsync($"select count(*) from MultiBin where CompanyCode = ? and WarehouseCode = ? and BinLocation = ?",
                        new object[] { companyCode, warehouseTo, binTo }).ConfigureAwait(false) > 0;
                }

                // Any count of zero reaches this branch, including a null or unknown binTo.
                if (response.BooleanValue == false)
                {
                    response.ErrorDescription = $"Bin {binTo} does not exists as a valid bin location in warehouse {warehouseTo}.\nPlease try again or use the lookup function.";
                }
            }
            catch (Exception e)
            {
                // The exception text is stored instead of the bin message, and nothing is rethrown
                // to the caller.
                response.ErrorDescription = e.Message;
            }

            return response;
        }

        /// <summary>
        /// Lists candidate destination bins in ascending BinLocation order, using the same
        /// same-warehouse rule as ValidateBinTo.
        /// </summary>
        public async Task<Lookup<BinLookup>> BinToLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            // Falls back to the WarehouseCode key when warehouseTo is not supplied.
            string warehouseTo = param["warehouseTo"] ?? param["WarehouseCode"];
            string warehouseFrom = param["warehouseFrom"];
            string binFrom = param["binFrom"];

            string sqlQuery = string.Empty;
            object[] sqlParams;

            var response = new Lookup<BinLookup> {  RecordList = new List<BinLookup>() };

            // Within one warehouse, the source bin is left out of the list. binFrom is replaced by
            // an empty string so the third parameter is never null.
            if (warehouseFrom.NullToEmptyString().Equals(warehouseTo.NullToEmptyString()))
            {
                sqlQuery = $"select BinLocation as BinID from Multibin where CompanyCode = ? and WarehouseCode = ? and BinLocation <> ? order by BinLocation ASC";
                sqlParams = new object[] { companyCode, warehouseTo, binFrom ?? string.Empty };
            }
            else
            {
                sqlQuery = $"select BinLocation as BinID from MultiBin where CompanyCode = ? and WarehouseCode = ? order by BinLocation ASC";
                sqlParams = new object[] { companyCode, warehouseTo };
            }

            // This method has no try/catch, so a query failure reaches the caller as an exception
            // instead of filling ErrorDescription.
            response.RecordList = await _dataService.QueryString<BinLookup>(sqlQuery, sqlParams).ConfigureAwait(false);


            return response;
        }

        /// <summary>
        /// Lists source bins for an item together with their usable quantity, after subtracting
        /// what has already been collected.
        /// </summary>
        public async Task<Lookup<BinLookupMicro>> BinFromLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            // Falls back to the warehouseCode key when warehouseFrom is absent.
            string warehouseFrom = param["warehouseFrom"] ?? param["warehouseCode"];
            // A missing tranCode becomes 0, which selects the general query below.
            int tranCode = param["tranCode"].NullToZeroInt();
            string itemCode = param["itemCode"];
            // Allocations are added back only when skipAllocations equals "true", compared
            // case-insensitively; any other value or a missing key means false.
            var skipAllocations = param["skipAllocations"].NullToEmptyString().ToLower() == "true";

            string sqlQuery = string.Empty;

            var response = new Lookup<BinLookupMicro> { RecordList = new List<BinLookupMicro>() };

            try
            {
                //Collecting all the bins and their current allocations
                sqlQuery = $@"select ItemLotSerial.BinLocation as BinID, SUM(ItemLotSerial.QuantityOnHand - ItemLotSerial.QuantityAllocated) AS QtyOnHand, SUM(ItemLotSerial.QuantityAllocated) AS QtyAllocated
                                                FROM ItemLotSerial INNER JOIN MultiBin ON ItemLotSerial.CompanyCode = MultiBin.CompanyCode AND ItemLotSerial.BinLocation = MultiBin.BinLocation AND ItemLotSerial.WarehouseCode = MultiBin.WarehouseCode
                                                WHERE ItemLotSerial.CompanyCode =? and MultiBin.LocationType <> 'W' AND ItemLotSerial.WarehouseCode = ? AND ItemLotSerial.ItemCode = ? GROUP BY ItemLotSerial.BinLocation 
                                                ORDER BY ItemLotSerial.BinLocation ASC";

                // For inventory transfers, only rows without a pallet (PalletID null or empty) are
                // counted, so stock on pallets does not count toward a bin.
                if (tranCode == (int)ExtensionMethods.TransactionCode.InventoryTransfers)
                {
                    sqlQuery = $@"SELECT ItemLotSerial.BinLocation as BinID, SUM(ItemLotSerial.QuantityOnHand - ItemLotSerial.QuantityAllocated) AS QtyOnHand, SUM(ItemLotSerial.QuantityAllocated) as QtyAllocated
                                                 FROM  ItemLotSerial INNER JOIN MultiBin ON ItemLotSerial.CompanyCOde = MultiBin.CompanyCode and ItemLotSerial.BinLocation = MultiBin.BinLocation AND ItemLotSerial.WarehouseCode = MultiBin.WarehouseCode
                                                 WHERE ItemLotSerial.CompanyCode = ? and MultiBin.LocationType <> 'W' AND ItemLotSerial.WarehouseCode = ? AND ItemLotSerial.ItemCode = ? 
                                                 AND (ItemLotSerial.PalletID IS NULL OR ItemLotSerial.PalletID = '') GROUP BY ItemLotSerial.BinLocation ORDER BY ItemLotSerial.BinLocation ASC";
                }

                // The inner join with MultiBin keeps only bins defined in MultiBin, and
                // LocationType 'W' bins are excluded. Rows are grouped per bin, so a bin with rows
                // (10 on hand, 3 allocated) and (5, 0) returns QtyOnHand 12 and QtyAllocated 3.
                var result = await _dataService.QueryString<BinLookupMicro>(sqlQuery, companyCode, warehouseFrom, itemCode).ConfigureAwait(false);

                //Make sure there are bins returned from the database.
                if (result.Any())
                {
                    // With skipAllocations, the allocated quantity is added back so QtyOnHand
                    // becomes gross on-hand. In the example above, 12 + 3 = 15.
                    await result.ForEachAsync(async l => l.QtyOnHand = l.QtyOnHand + (skipAllocations ? l.QtyAllocated : 0));

                    if (!this._deviceService.HasModKey("WH_IGNORE_INV_QTY"))
                    {
                        // Bins at zero or below are dropped here, before collected quantities are
                        // subtracted, so a bin can still end up at zero or negative after the next
                        // step.
                        result.RemoveAll(l => l.QtyOnHand <= 0);
                    }

                    if (result.Count > 0)
                    {
                        // Each entry returned here carries the quantity already collected from a
                        // bin, in its QtyOnHand field.
                        var oBinFromQtyCollected = await GetBinFromQtyCollected(companyCode, warehouseFrom, itemCode, tranCode);

                        if (oBinFromQtyCollected.Count > 0)
                        {
                            result.ForEach(bin =>
                            {
                                // Only the first collected entry for a matching BinID is
                                // subtracted. For example, a bin at 15 with 4 collected shows 11.
                                if (oBinFromQtyCollected.Any(fb => fb.BinID == bin.BinID))
                                {
                                    //Deduct collected qty
                                    bin.QtyOnHand = bin.QtyOnHand - oBinFromQtyCollected.FirstOrDefault(q => q.BinID == bin.BinID).QtyOnHand;
                                }
                            });
                        }
                    }

                    // When the query returns no rows, RecordList stays the empty list created
                    // above.
                    response.RecordList = result;
                }
            }
            catch (Exception ex)
            {
                // After a failure, RecordList holds the empty list or whatever was assigned before
                // the exception.
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Works like BinFromLookup, but it always excludes palletised rows whatever the tranCode.
        /// It also reads only the warehouseFrom key, with no fallback.
        /// </summary>
        public async Task<Lookup<BinLookupMicro>> BinFromWithAllocationsLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseFrom = param["warehouseFrom"];
            int tranCode = param["tranCode"].NullToZeroInt();
            string itemCode = param["itemCode"];
            var skipAllocations = param["skipAllocations"].NullToEmptyString().ToLower() == "true";
            string sqlQuery = string.Empty;

            var response = new Lookup<BinLookupMicro> { RecordList = new List<BinLookupMicro>() };

            try
            {
                // Free quantity per bin is on-hand minus allocated, limited to non-'W' MultiBin
                // locations and rows with no PalletID.
                sqlQuery = $@"select ItemLotSerial.BinLocation as BinID, SUM(ItemLotSerial.QuantityOnHand - ItemLotSerial.QuantityAllocated) AS QtyOnHand, 
                                             sum(ItemLotSerial.QuantityAllocated) as QtyAllocated
                                       from ItemLotSerial INNER JOIN MultiBin ON ItemLotSerial.CompanyCode=MultiBin.CompanyCode and ItemLotSerial.BinLocation = MultiBin.BinLocation 
                                              AND ItemLotSerial.WarehouseCode = MultiBin.WarehouseCode 
                                      WHERE ItemLotSerial.CompanyCode = ? and MultiBin.LocationType <> 'W' AND ItemLotSerial.WarehouseCode = ? AND ItemLotSerial.ItemCode = ? 
                                            AND (ItemLotSerial.PalletID IS NULL OR ItemLotSerial.PalletID = '') 
                                      GROUP BY ItemLotSerial.BinLocation
                                      ORDER BY ItemLotSerial.BinLocation ASC";

                var result = await _dataService.QueryString<BinLookupMicro>(sqlQuery, companyCode, warehouseFrom, itemCode).ConfigureAwait(false);

                //Make sure there are bins returned from the database.
                if (result.Any())
                {
                    // The same add-back as in BinFromLookup: gross on-hand when skipAllocations is
                    // "true", otherwise net of allocations.
                    await result.ForEachAsync(async l => l.QtyOnHand = l.QtyOnHand + (skipAllocations ? l.QtyAllocated : 0));

                    // With the WH_IGNORE_INV_QTY mod key, bins with zero or negative quantity are
                    // kept in the list.
                    if (!this._deviceService.HasModKey("WH_IGNORE_INV_QTY"))
                    {
                        result.RemoveAll(l => l.QtyOnHand <= 0);
                    }

                    if (result.Count > 0)
                    {
                        // Collected quantities are looked up with the caller's tranCode, even
                        // though the query above always excludes pallets.
                        var oBinFromQtyCollected = await GetBinFromQtyCollected(companyCode, warehouseFrom, itemCode, tranCode);

                        if (oBinFromQtyCollected.Count > 0)
                        {
                            result.ForEach(bin =>
                            {
                                if (oBinFromQtyCollected.Any(fb => fb.BinID == bin.BinID))
                                {
                                    //Deduct collected qty
                                    bin.QtyOnHand = bin.QtyOnHand - oBinFromQtyCollected.FirstOrDefault(q => q.BinID == bin.BinID).QtyOnHand;
                                }
                            });
                        }
                    }

                    // An empty query result leaves RecordList as the empty list.
                    response.RecordList = result;
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }
        /// <summary>
        /// Checks that a lot exists locally for the item and warehouse, and optionally for one bin.
        /// </summary>
        public async Task<ResponseSet> ValidateLotInFreeze(NameValueCollection param)
        {
            string itemCode = param["itemCode"];
            string companyCode = param["companyCode"];
            string lotNo = param["lotNo"];
            string warehouseCode = param["warehouseCode"];
            string binCode = param["binCode"];

            string binFilter = string.Empty;

            // BooleanValue starts true and is never set to false. A missing lot or a query error
            // is reported only through ErrorDescription, so callers must check that field.
            var response = new ResponseSet { BooleanValue = true };

            // When the current company does not enable item sync for the warehouse, no query runs
            // and the response passes as valid.
            if (!this._currentService.CurrentCompany.EnableItemSyncForWarehouse)
            {
                return response;
            }

            // The parameter order matches the placeholders: lot, company, warehouse, item. The bin
            // comes last because binFilter is appended at the end of the query.
            var sqlParams = new List<object> { lotNo, companyCode, warehouseCode, itemCode };

            if (!string.IsNullOrEmpty(binCode))
            {
                binFilter = " and BinLocation = ?";
                sqlParams.Add(binCode);
            }

            string sqlQuery = $@"select count (*) from ItemLotSerial where LotSerialNo = ? and CompanyCode = ? and WarehouseCode = ? and ItemCode = ? {binFilter}";


            try
            {

                var itemLinkSn = await _dataService.ExecuteIntAsync(sqlQuery,
                                                                     sqlParams.ToArray()).ConfigureAwait(false);
                // A count of zero means no ItemLotSerial row matched all the filters.
                if (itemLinkSn == 0)
                {
                    response.ErrorDescription = "Lot was not found in the local database.";
                }

            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;


        }

        /// <summary>
        /// Unpacks the keys and forwards them to the typed ValidateSN4Duplicates overload; a
        /// missing tranCode becomes 0.
        /// </summary>
        public async Task<ResponseSet> ValidateSN4Duplicates(NameValueCollection param)
        {
            string itemCode = param["itemCode"];
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string serialNo = param["serialNo"];
            int tranCode = param["tranCode"].NullToZeroInt();


            return await ValidateSN4Duplicates(companyCode, itemCode, serialNo, tranCode, warehouseCode).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists pallet IDs stored in one bin of one warehouse.
        /// </summary>
        public async Task<Lookup<PalletLookup>> PalletLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string binCode = param["binCode"];

            string sqlQuery = string.Empty;

            // RecordList is not set here, so when no pallet matches it keeps whatever value Lookup
            // gives it by default.
            var response = new Lookup<PalletLookup>();

            try
            {
                sqlQuery = $@"select PalletId from Pallet where CompanyCode = ? and WarehouseCode = ? and BinLocation = ?";

                var result = await _dataService.QueryString<PalletLookup>(sqlQuery, companyCode, warehouseCode, binCode).ConfigureAwait(false);

                if (result.Any())
                {
                    response.RecordList = result;
                }

                // A successful query, with or without rows, clears ErrorDescription to an empty
                // string.
                response.ErrorDescription = "";
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Lists the items on one pallet, with their on-hand quantities summed per item.
        /// </summary>
        public async Task<Lookup<ItemInfoSet>> PalletItemLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string binCode = param["binCode"];
            string palletID = param["palletID"];

            string sqlQuery = string.Empty;

            var response = new Lookup<ItemInfoSet>();

            try
            {
                // The left join keeps items that have no Item record; their ItemCodeDesc is null.
                // QuantityOnHand here is the gross sum, with allocations not deducted.
                sqlQuery = $@"select ItemLotSerial.ItemCode, Item.ItemCodeDesc, ItemLotSerial.PalletID, sum(ItemLotSerial.QuantityOnHand) as QuantityOnHand from ItemLotSerial left join Item on ItemLotSerial.ItemCode = Item.ItemCode and ItemLotSerial.CompanyCode = Item.CompanyCode where ItemLotSerial.CompanyCode = ? and ItemLotSerial.WarehouseCode = ? and ItemLotSerial.BinLocation = ? and ItemLotSerial.PalletId = ? group by ItemLotSerial.ItemCode, Item.ItemCodeDesc, ItemLotSerial.PalletID ";

                var result = await _dataService.QueryString<ItemInfoSet>(sqlQuery, companyCode, warehouseCode, binCode, palletID).ConfigureAwait(false);

                if (result.Any())
                {
                    response.RecordList = result;
                }

                response.ErrorDescription = "";
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Forwards to the typed ValidatePallet overload. The local response is returned only when
        /// that call throws.
        /// </summary>
        public async Task<Lookup<PalletInfoSet>> ValidatePallet(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string binCode = param["binCode"];
            string palletID = param["palletID"];

            var response = new Lookup<PalletInfoSet>();

            try
            {
                return await ValidatePallet(companyCode, warehouseCode, binCode, palletID).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Lists lot or serial numbers with stock for an item. Bin, pallet and lot/serial filters
        /// are optional.
        /// </summary>
        public async Task<Lookup<UtilLotSnLookup>> InquireLotSnLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string palletID = param["palletID"];
            string itemCode = param["itemCode"];
            string binCode = param["binCode"];
            string warehouseCode = param["warehouseCode"];
            string lotSerialNo = param["lotSerialNo"];

            string sqlQuery = string.Empty;

            var response = new Lookup<UtilLotSnLookup>();

            try
            {
                string palletIDFilter = string.Empty;
                // The pallet filter is added only when palletID differs from the empty string.
                if (!palletID.Equals(string.Empty))
                {
                    palletIDFilter = " and ItemLotSerial.PalletID = ?";
                }

                string serialNoFilter = string.Empty;
                if (!lotSerialNo.IsNullOrEmpty())
                {
                    serialNoFilter = " and LotSerialNo = ?";
                }

                string binFilter = string.Empty;
                if (!binCode.IsNullOrEmpty())
                {
                    binFilter = " and BinLocation = ?";
                }

                // The three required values are replaced by empty strings when null, so they never
                // bind as null.
                var sqlParams = new List<object> { companyCode ?? string.Empty, warehouseCode ?? string.Empty, itemCode ?? string.Empty };
                // Optional parameters are appended in the order their filters appear in the SQL:
                // bin, then pallet, then lot/serial. Changing the placeholder order in the query
                // means changing this order too.
                if (binFilter.Length > 0)
                {
                    sqlParams.Add(binCode);
                }
                if (palletIDFilter.Length > 0)
                {
                    sqlParams.Add(palletID);
                }
                if (serialNoFilter.Length > 0)
                {
                    sqlParams.Add(lotSerialNo);
                }

                // Only rows with positive on-hand are included. Results are grouped per
                // LotSerialNo, and QtyOnHand and QtyAllocated are reported separately rather than
                // netted.
                sqlQuery = $@"select ItemLotSerial.LotSerialNo, sum(ItemLotSerial.QuantityOnHand) AS QtyOnHand,
                                                    sum(ItemLotSerial.QuantityAllocated) AS QtyAllocated 
                                                    from ItemLotSerial 
                                                    where CompanyCode = ? and ItemLotSerial.WarehouseCode = ? 
                                                    and ItemLotSerial.ItemCode = ? {binFilter} 
                                                    AND ItemLotSerial.QuantityOnHand > 0 {palletIDFilter} {serialNoFilter}
                                                    group by ItemLotSerial.LotSerialNo 
                                                    order by ItemLotSerial.LotSerialNo ASC";

                var result = await _dataService.QueryString<UtilLotSnLookup>(sqlQuery, sqlParams.ToArray()).ConfigureAwait(false);

                if (result.Any())
                {
                    response.RecordList = result;
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;

        }

        /// <summary>
        /// Validates one source bin for an item. DecimalValue returns the usable quantity, and
        /// StringValue is set to "ALLOCATION" when only allocated stock makes the bin usable.
        /// </summary>
        public async Task<ResponseSet> ValidateBinFromWithAllocations(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseFrom = param["warehouseFrom"];
            int tranCode = param["tranCode"].NullToZeroInt();
            string itemCode = param["itemCode"];
            string binFrom = param["binFrom"];

            string sqlQuery = string.Empty;

            var response = new ResponseSet();


            try
            {
                // The same non-pallet, non-'W' aggregation as BinFromWithAllocationsLookup,
                // limited to binFrom, so it yields at most one row.
                sqlQuery = $@"select ItemLotSerial.BinLocation as BinID, SUM(ItemLotSerial.QuantityOnHand - ItemLotSerial.QuantityAllocated) AS QtyOnHand, 
                                             sum(ItemLotSerial.QuantityAllocated) as QtyAllocated
                                       from ItemLotSerial INNER JOIN MultiBin ON ItemLotSerial.CompanyCode=MultiBin.CompanyCode and ItemLotSerial.BinLocation = MultiBin.BinLocation 
                                              AND ItemLotSerial.WarehouseCode = MultiBin.WarehouseCode 
                                      WHERE ItemLotSerial.CompanyCode = ? and MultiBin.LocationType <> 'W' AND ItemLotSerial.WarehouseCode = ? AND ItemLotSerial.ItemCode = ? 
                                            AND (ItemLotSerial.PalletID IS NULL OR ItemLotSerial.PalletID = '') and ItemLotSerial.BinLocation = ?
                                      GROUP BY ItemLotSerial.BinLocation
                                      ORDER BY ItemLotSerial.BinLocation ASC";

                var result = await _dataService.QueryString<BinLookupMicro>(sqlQuery, companyCode, warehouseFrom, itemCode, binFrom).ConfigureAwait(false);

                if (result.Any())
                {

                    // Stays zero when nothing has been collected from this bin yet.
                    var qtyCollected = decimal.Zero;

                    //Collect collected qty
                    var oBinFromQtyCollected = await GetBinFromQtyCollected(companyCode, warehouseFrom, itemCode, tranCode).ConfigureAwait(false);

                    if (oBinFromQtyCollected.Any(fb => fb.BinID == binFrom))
                    {
                        qtyCollected = oBinFromQtyCollected.FirstOrDefault(q => q.BinID == binFrom).QtyOnHand;
                    }

                    // Net usable quantity is free stock minus collected stock. For example, 10 on
                    // hand with 4 allocated gives 6; after 2 collected it is 4, and DecimalValue
                    // becomes 4.
                    result[0].QtyOnHand = result[0].QtyOnHand - qtyCollected;

                    response.DecimalValue = result[0].QtyOnHand;

                    // A positive net quantity, or the WH_IGNORE_INV_QTY mod key, makes the bin
                    // valid right away.
                    if (response.DecimalValue > 0 || this._deviceService.HasModKey("WH_IGNORE_INV_QTY"))
                    {
                        response.BooleanValue = true;
                    }
                    else
                    {
                        // With no free stock left, the bin can still be used when it has allocated
                        // stock that has not yet been collected.
                        var iAllocationQty = result[0].QtyAllocated;

                        if ((iAllocationQty > 0))
                        {
                            //see what qty has already been collected from populatemaster
                            var iBinTransQty = await this._dataService.ExecuteDecimalAsync(@"select sum(qty) from PopulateMaster where CompanyCode = ? and ItemCode = ? and BCTransactionCode = ? and WarehouseCode = ? and BinLocation = ? and MD_Dist_S5 = ? group by BinLocation",
                                new object[] { companyCode, itemCode, (int)ExtensionMethods.TransactionCode.InventoryTransfers, warehouseFrom, binFrom, "A" }).ConfigureAwait(false);

                            // Remaining allocation is the bin's allocated quantity minus what
                            // PopulateMaster already records for inventory transfers with
                            // MD_Dist_S5 "A". For example, 5 allocated with 3 recorded leaves 2,
                            // which is positive and so accepted.
                            var iBinAllocQty = iAllocationQty - iBinTransQty;

                            response.DecimalValue = iBinAllocQty;
                            if (iBinAllocQty > 0)
                            {

                                response.BooleanValue = true;
                                response.StringValue = "ALLOCATION";

                                // Int32Value counts palletised rows in this bin that still have
                                // free quantity.
                                response.Int32Value = await _dataService.ExecuteIntAsync(@"select COUNT(*) from ItemLotSerial inner join MultiBin 
                                            ON ItemLotSerial.CompanyCode = MultiBin.CompanyCode AND ItemLotSerial.BinLocation = Multibin.BinLocation 
                                                AND ItemLotSerial.WarehouseCode = Multibin.WarehouseCode 
                                    where ItemLotSerial.CompanyCode = ? and MultiBin.LocationType <> 'W' and ItemLotSerial.WarehouseCode = ? 
                                    and ItemLotSerial.ItemCode = ? and ItemLotSerial.BinLocation = ?
                                    and (ItemLotSerial.QuantityOnHand - ItemLotSerial.QuantityAllocated > 0)
                                    and (ItemLotSerial.PalletID IS NOT NULL AND ItemLotSerial.PalletID <> '')",
                                    new object[] { companyCode, warehouseFrom, itemCode, binFrom }).ConfigureAwait(false);


                            }
                        }
                    }
                }
                else
                {
                    // No matching row means the bin is not a non-'W' MultiBin location holding
                    // unpalletised stock of this item.
                    response.ErrorDescription = $"Bin {binFrom} is incorrect";
                    response.BooleanValue = false;
                }

            }
            catch (Exception ex)
            {
                // The exception message is returned in ErrorDescription; BooleanValue is not set
                // here.
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

    }
}
