/*
 * Handles the shipping side of the offline warehouse mapper. It finds sales orders that still have
 * quantity left to ship, records scanned shipping lines as PopulateMaster rows, validates pallets
 * and the items on a pallet, and sets the bill-complete flag. It also works out how much of each
 * lot or serial number is still available to ship for an order and checks scanned items against a
 * warehouse. Each public method reads its inputs from a NameValueCollection, queries the local
 * store through _dataService and helper methods of the partial class, and returns a response
 * object. Most methods catch exceptions and put the message in ErrorDescription instead of
 * throwing. Device mod keys checked through _deviceService change which rows count as open and
 * whether a scanned line is saved straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Sync.Helpers;
using Evtetro.WMS.Sync.Model;
using System.Collections.Specialized;
using Newtonsoft.Json;
using System.Diagnostics;
using XLabs.Platform.Device;
using XLabs.Ioc;
using Evtetro.WMS.Native;

namespace Evtetro.WMS.Sync.Services
{
    public partial class Offline100Mapper : IOffline100Mapper
    {

        /// <summary>
        /// Reads the distinct order numbers from this user's PopulateMaster rows for the company
        /// and transaction code. It then calls GetSalesOrderQuantities once per order and keeps
        /// only orders with quantity left to ship. For example, an order with 10 ordered and 4
        /// shipped is kept, while one with 10 ordered and 10 shipped is dropped.
        /// </summary>
        public async Task<Lookup<SOLookup>> ShortSOLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string userId = param["userId"];
            int tranCode = param["tranCode"].NullToZeroInt();
            Lookup<SOLookup> response = new Lookup<SOLookup>();
            try
            {
                List<SalesOrderLookupMicro> recs = new List<SalesOrderLookupMicro>();
                // With the WH_SUBMIT_FOR_APPROVAL mod key, rows in Processing state 5 also count
                // as open alongside state 1; without it only state 1 is used.
                if (_deviceService.HasModKey("WH_SUBMIT_FOR_APPROVAL"))
                {
                    recs = await _dataService.QueryString<SalesOrderLookupMicro>(
                        "select distinct OrderNo from PopulateMaster where companyCode = ? and MasUserID = ? and Processing in (1,5) and BCTransactionCode = ?",
                        companyCode, userId, tranCode)
                                    .ConfigureAwait(false);
                }
                else
                {
                    recs = await _dataService.QueryString<SalesOrderLookupMicro>(
                        "select distinct OrderNo from PopulateMaster where companyCode = ? and MasUserID = ? and Processing = 1 and BCTransactionCode = ?",
                        companyCode, userId, tranCode)
                                    .ConfigureAwait(false);
                }
                // Each order's quantities are fetched by its own awaited call, one order after
                // another, so the cost grows with the number of open orders.
                foreach (var l in recs)
                {
                    SOLookup soLook = await GetSalesOrderQuantities(companyCode, l.SalesOrderNo, tranCode).ConfigureAwait(false);
                    // The test is strictly greater than zero, so an order that is fully shipped or
                    // shipped beyond the ordered quantity is not listed.
                    if (soLook.TotalQtyOrd - soLook.TotalQtyShp > 0)
                    {
                        response.RecordList.Add(soLook);
                    }
                }

            }
            catch (Exception ex)
            {
                // Orders added before the failure stay in RecordList, so the caller can receive a
                // partial list together with an error message.
                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Converts the posted content into a PopulateMaster row stamped as a shipping populate
        /// entry, then looks up the sales order lines for the scanned item. The row is saved
        /// immediately only when WH_MOSS is not set and the lookup returns exactly one line whose
        /// valuation code is below LotNumbered and whose MultiBinDisabled is true. In every other
        /// case nothing is saved, and only the matching lines come back for the caller to resolve.
        /// </summary>
        public async Task<ResponseRecordList<SOItemLines>> PostLines4SOItem(NameValueCollection param, Object content, ExtensionMethods.TransactionCode tranCode)
        {
            string companyCode = param["companyCode"];
            // Serializing and then deserializing maps any object shape onto PopulateMaster by
            // matching property names.
            var strContent = JsonConvert.SerializeObject(content);

            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(strContent);

            // A company code carried in the payload takes precedence; the query parameter only
            // fills it in when the payload's value is null.
            populateLine.CompanyCode = populateLine.CompanyCode ?? companyCode;
            populateLine.PopulateItemType = "PopulateShippingItem";
            populateLine.MethodName = "PostPopulateShippingTransaction";
            populateLine.BCTransactionCode = (int)tranCode;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Comment = populateLine.BatchComment;
            // Processing 1 is the open state that ShortSOLookup and UpdateBillComplete look for,
            // so a saved row shows up in those queries.
            populateLine.Processing = 1;
            ResponseRecordList<SOItemLines> response = new ResponseRecordList<SOItemLines>();
            try
            {
                NameValueCollection parm = new NameValueCollection();
                parm.Add("companyCode", companyCode);
                parm.Add("salesOrderNo", populateLine.OrderNo);
                parm.Add("itemCode", populateLine.ItemCode);
                parm.Add("aliasItemCode", populateLine.UDF_10);
                parm.Add("warehouseCode", string.Empty);
                parm.Add("tranCode", populateLine.BCTransactionCode.ToString());
                // The warehouse code is passed as empty, and the alias item code is taken from the
                // row's UDF_10 field.
                Lookup<SOItemLines> resp = await GetLines4SOItem(parm);
                // The matching lines are copied into the response whether or not the row is saved
                // below.
                response.RecordList.AddRange(resp.RecordList);

                if (!_deviceService.HasModKey("WH_MOSS"))
                {
                    // If two or more lines match, the item's valuation code is LotNumbered or
                    // higher, or multi-bin is enabled, BooleanValue keeps its default and the
                    // caller must pick the line or lot itself.
                    if (resp.ErrorDescription.IsNullOrEmpty() && resp.RecordList.Any() && resp.RecordList.Count == 1 && resp.RecordList[0].Valuation.ToInt32() < (int)ItemValuation.LotNumbered && resp.RecordList[0].MultiBinDisabled)
                    {
                        SOItemLines soLine = resp.RecordList[0];

                        populateLine.ItemCode = soLine.ItemCode;
                        populateLine.ItemCodeDesc = soLine.ItemCodeDesc;
                        // A scanned alias multiplies the quantity: scanning 2 of an alias whose
                        // AliasQty is 12 stores a Qty of 24. An AliasQty of zero or less leaves
                        // the scanned quantity unchanged.
                        if (soLine.AliasQty > 0)
                        {
                            populateLine.Qty = populateLine.Qty * soLine.AliasQty;
                        }
                        populateLine.BinLocation = soLine.WhseBinLocation;
                        populateLine.LineKey = soLine.LineKey;
                        populateLine.Valuation = soLine.Valuation;
                        populateLine.WarehouseCode = soLine.WarehouseCode;
                        populateLine.UOM = soLine.StandardUnitOfMeasure;
                        // BooleanValue reports whether SaveItem returned a positive count.
                        int retVal = await _dataService.SaveItem(populateLine)
                                       .ConfigureAwait(false);
                        response.BooleanValue = (retVal > 0);

                        // Sales order rows are keyed as "order||company", so the order number is
                        // combined with the company code before matching. The sum covers every
                        // line of the item on the order.
                        decimal orgQty = await _dataService.ExecuteDecimalAsync(
                            "select sum(QuantityShipped) from SalesOrderItem where CompanyCode = ? and SalesOrderNo = ? and ItemCode = ?",
                            companyCode, $"{populateLine.OrderNo}||{companyCode}", populateLine.ItemCode)
                                        .ConfigureAwait(false);
                        // DecimalValue is the quantity already shipped plus the quantity collected
                        // in open populate rows for this item. For example, 5 shipped plus 3
                        // collected gives 8.
                        response.DecimalValue = orgQty + await GetQtyCollected4Item(populateLine.OrderNo, populateLine.ItemCode, populateLine.CompanyCode, populateLine.MethodName, tranCode)
                                                             .ConfigureAwait(false);
                    }
                }

            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Reads the lookup options and calls the ShippingPalletLookup overload with an empty
        /// pallet ID. The limit option here is read from the "limitBySalesorder" key.
        /// </summary>
        public async Task<Lookup<PalletLookup>> ShippingPalletLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string salesOrderNo = param["salesOrderNo"];
            bool limitBySalesorder = param["limitBySalesorder"].NullToBool();
            bool allocatedOnly = param["allocatedOnly"].NullToBool();
            bool notTopLevelOnly = param["notTopLevelOnly"].NullToBool();
            Lookup<PalletLookup> response = new Lookup<PalletLookup>();
            try
            {
                response = await ShippingPalletLookup(companyCode, salesOrderNo, "", allocatedOnly, limitBySalesorder, notTopLevelOnly);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message; ;
            }
            return response;
        }

        /// <summary>
        /// Makes the same overload call as the pallet lookup, but passes the given pallet ID. The
        /// limit option here is read from the "limitBySO" key instead.
        /// </summary>
        public async Task<Lookup<PalletLookup>> ValidateShippingPallet(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string salesOrderNo = param["salesOrderNo"];
            string palletID = param["palletID"];
            bool limitBySO = param["limitBySO"].NullToBool();
            bool allocatedOnly = param["allocatedOnly"].NullToBool();
            bool notTopLevelOnly = param["notTopLevelOnly"].NullToBool();
            Lookup<PalletLookup> response = new Lookup<PalletLookup>();
            try
            {
                response = await ShippingPalletLookup(companyCode, salesOrderNo, palletID, allocatedOnly, limitBySO, notTopLevelOnly)
                              .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message; ;
            }
            return response;
        }

        /// <summary>
        /// First counts OrderTierDist rows for this order, pallet and item, and tells
        /// GetPalletSOLines whether pallet-specific lines exist. It then posts a shipping
        /// transaction for each returned line for that line's remaining quantity. The response
        /// holds the decimal value and line key of the last line that posted successfully.
        /// </summary>
        public async Task<ResponseSet> ValidatePalletItem(NameValueCollection param)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            string companyCode = param["companyCode"];
            string salesOrderNo = param["salesOrderNo"];
            string masUserID = param["masUserID"];
            string deviceID = param["deviceID"];
            string palletID = param["palletID"];
            string batchNo = param["batchNo"];
            string itemCode = param["itemCode"];
            string shipperID = param["shipperId"];
            string packageNo = param["packageNo"];
            bool requireAllocation = param["requireAllocation"].NullToBool();
            string binLocation = param["binLocation"];
            string lotSerialNo = param["lotserialno"];
            ResponseSet response = new ResponseSet();
            // Stays true until a line posts successfully; it controls whether a failed post is
            // raised as an error or passed over.
            bool bIsFirstPass = true;
            bool bPalletEmpty = false;
            try
            {
                
                // Determine if we have specific combinations of SO, Item and Pallet, else we only validate for item
                int cnt = await _dataService.ExecuteIntAsync(
                    "select count(*) from OrderTierDist where CompanyCode = ? and SalesOrderNo = ? and PalletId = ? and ItemCode = ?",
                    companyCode, $"{salesOrderNo}||{companyCode}", palletID, itemCode)
                                            .ConfigureAwait(false);

                // A count above zero selects the pallet-specific lines; otherwise the lines are
                // matched on the item alone.
                Lookup<SOItemLinesDist> soLines = await GetPalletSOLines((cnt > 0), companyCode, salesOrderNo, itemCode, palletID, binLocation, lotSerialNo).ConfigureAwait(false);
                if (soLines.RecordList.Any())
                {
                  
                    await soLines.RecordList.ForEachAsync(async line =>
                    {
                        // Each line posts its open quantity, ordered minus shipped: 10 ordered and
                        // 4 shipped posts 6. A conversion factor whose absolute value is below
                        // 0.01 is replaced by 1.0, so 0 becomes 1.0 while 12 stays 12.
                        if (!bPalletEmpty)
                        {
                            // validate shipping record
                            PopulateShippingItem psi = new PopulateShippingItem()
                            {
                                MasUserID = masUserID,
                                DeviceID = deviceID,
                                WarehouseCode = line.WarehouseCode,
                                OrderNo = salesOrderNo,
                                ItemCode = line.ItemCode,
                                UOM = line.StandardUnitOfMeasure,
                                Qty = line.QuantityOrdered - line.QuantityShipped,
                                LineKey = line.LineKey,
                                AccumulateQty = false,
                                AllowOverShip = false,
                                ShipperID = shipperID,
                                PackageNo = packageNo,
                                BinLocation = line.BinLocation.NullToEmptyString(),
                                Lotsn = line.LotSerialNo.NullToEmptyString(),
                                BatchNo = batchNo.NullToEmptyString(),
                                PalletID = palletID.NullToEmptyString(),
                                Valuation = line.Valuation,
                                PrintLbls = "N",
                                AliasQty = -1,
                                AllowMultiUser = false,
                                AllowExceedQtyOnhand = false,
                                UnitOfMeasureConvFactor = Math.Abs(line.SalesUMConvFctr) < 0.01M ? 1.0M : line.SalesUMConvFctr
                            };
                  
                            ResponseSet retVal = await PostPopulatePalletShippingTransaction(companyCode, psi)
                                                 .ConfigureAwait(false);
                            if (retVal.BooleanValue)
                            {
                                response.BooleanValue = true;
                                response.DecimalValue = retVal.DecimalValue;
                                response.StringValue = line.LineKey;
                                bIsFirstPass = false;
                            }
                            else
                            {
                                // If no line has posted yet, a failure raises an exception
                                // carrying ErrorDescription, or StringValue when ErrorDescription
                                // is empty. After one line has posted, later failures are skipped
                                // without changing the response.
                                if (bIsFirstPass)
                                {
                                    if (!retVal.ErrorDescription.Equals(string.Empty))
                                    {
                                        throw new Exception(retVal.ErrorDescription);
                                    }
                                    else
                                    {
                                        if (!retVal.StringValue.Equals(string.Empty))
                                        {
                                            throw new Exception(retVal.StringValue);
                                        }
                                    }
                                }
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Any exception sets BooleanValue to false, even if some lines posted before it.
                response.BooleanValue = false;
                response.ErrorDescription = $"{ex.Message}";
            }

            // The elapsed time is recorded in ExecuteTime on both the success path and the error
            // path.
            stopWatch.Stop();

            string retExecTime = $"Time of validate items : {stopWatch.ElapsedMilliseconds} ms";
            response.ExecuteTime = retExecTime;
            return response;
        }

        /// <summary>
        /// Sets BillComplete on this user's shipping rows for the order whose Processing is above 0
        /// and not 2. The transaction code is always Shipping, whatever the caller passes.
        /// </summary>
        public async Task<ResponseSet> UpdateBillComplete(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string salesOrderNo = param["salesOrderNo"];
            string userID = param["userID"];
            string billComplete = param["billComplete"];
            int tranCode = (int)ExtensionMethods.TransactionCode.Shipping;
            ResponseSet response = new ResponseSet();
            try
            {
                int recs = await _dataService.ExecuteQuery(
                    "update PopulateMaster set BillComplete = ? where CompanyCode = ? and OrderNo = ? and MasUserId = ? and BCTransactionCode = ? and (Processing > 0 and Processing <> 2)",
                    billComplete, companyCode, salesOrderNo, userID, tranCode)
                                  .ConfigureAwait(false);
                // True when at least one row was updated; false when nothing matched.
                response.BooleanValue = recs > 0;
            }
            catch (Exception ex)
            {

                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Reports BooleanValue true without querying anything, on a thread-pool task started by
        /// Task.Run.
        /// </summary>
        public Task<ResponseSet> ValidateSOBatchNumber(NameValueCollection param)
        {
            return Task.Run(() =>
            {
                string companyCode = param["companyCode"];
                string batchNo = param["batchNo"];
                return new ResponseSet() { BooleanValue = true };
            });
        }

        /// <summary>
        /// Like the sales order batch check, this reports BooleanValue true without querying
        /// anything.
        /// </summary>
        public Task<ResponseSet> ValidateInvoicingBatchNumber(NameValueCollection param)
        {
            return Task.Run(() =>
            {
                string companyCode = param["companyCode"];
                string batchNo = param["batchNo"];
                return new ResponseSet() { BooleanValue = true };
            });
        }

        /// <summary>
        /// Returns the lowest BatchNo, in sort order, among rows for the order whose Processing is
        /// above 0. The order number is matched as passed, without the company suffix.
        /// </summary>
        public async Task<string> GetSOStartedBatch(string companyCode, string salesOrderNo, int tranCode)
        {

            string response = string.Empty;
            try
            {
                response = await _dataService.ExecuteStringAsync(
                    "select BatchNo from PopulateMaster where companyCode = ? and SalesOrderNo = ? and Processing > 0 order by BatchNo limit 1",
                    companyCode, salesOrderNo)
                                        .ConfigureAwait(false);
            }
            catch (Exception)
            {
            }

            // An exception is swallowed, so a failed query and an order with no batch both return
            // an empty string.
            return response;
        }

        /// <summary>
        /// Computes the quantity of each lot or serial number available to ship. It starts from
        /// positive on-hand totals and subtracts the quantity collected in the current shipping
        /// batch and the quantity allocated to other orders. It then records this order's own
        /// allocations and keeps only lots whose remaining quantity is above zero.
        /// </summary>
        public async Task<Lookup<LotSnLookup>> SOLotSnLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string salesOrderNo = param["salesOrderNo"];
            string itemCode = param["itemCode"];
            string binLocation = param["binCode"];
            string warehouseCode = param["warehouseCode"];
            int tranCode = param["tranCode"].NullToZeroInt();
            Lookup<LotSnLookup> response = new Lookup<LotSnLookup>();
            try
            {
                // The bin condition and its argument are added together only when a bin is given,
                // so the placeholders and arguments stay aligned.
                string whereBinCode = string.Empty;
                List<object> queryArgs = new List<object> { companyCode, warehouseCode, itemCode };
                if (!binLocation.IsNullOrEmpty())
                {
                    whereBinCode = "and BinLocation = ?";
                    queryArgs.Add(binLocation);
                }

                // Without a bin filter, on-hand quantity is summed across every bin in the
                // warehouse. The HAVING clause drops lots whose total is zero or negative.
                List<LotSnLookup> recs = await _dataService.QueryString<LotSnLookup>(
                    $"select LotSerialNo, sum(QuantityOnHand) as QtyOnHand from ItemLotSerial where CompanyCode = ? and WarehouseCode = ? and ItemCode = ? {whereBinCode} group by LotSerialNo having sum(QuantityOnHand) > 0 order by LotSerialNo asc",
                    queryArgs.ToArray())
                                    .ConfigureAwait(false);
                if (recs.Any())
                {
                    // Get the Alloacted qty for this Lot number on this same S/O
                    var oAllocatedThisSoLotSerialQty = await GetLotSnQtyAllocated4SO(companyCode, warehouseCode, salesOrderNo, binLocation, itemCode)
                                  .ConfigureAwait(false);

                    // Deduct the qty collected in the current batch (not commmited to A/R yet) for each Lot Serial Number
                    var oCollectedLotSerialQty = await GetLotSerialQtyCollected(companyCode, warehouseCode, itemCode, binLocation, (int)ExtensionMethods.TransactionCode.Shipping, salesOrderNo)
                                  .ConfigureAwait(false);

                    // Deduct the qty allocated for each Lot Serial Number from other S/O's
                    var oAllocatedLotSerialQty = await GetLotSnQtyAllocated4DiffSO(companyCode, warehouseCode, salesOrderNo, binLocation, itemCode)
                                  .ConfigureAwait(false);

                    // Find returns null when a lot has no entry, which counts as 0. For example,
                    // on hand 10, collected 2 and allocated elsewhere 3 gives 5. Lot numbers are
                    // compared with case-sensitive Equals.
                    recs.ForEach(rec =>
                    {
                        var collected = oCollectedLotSerialQty.Find(ls => ls.LotSerialNo.Equals(rec.LotSerialNo)) == null ? 0.0M : oCollectedLotSerialQty.Find(ls => ls.LotSerialNo.Equals(rec.LotSerialNo)).QtyOnHand;
                        var allocated = oAllocatedLotSerialQty.Find(als => als.LotSerialNo.Equals(rec.LotSerialNo)) == null ? 0.0M : oAllocatedLotSerialQty.Find(als => als.LotSerialNo.Equals(rec.LotSerialNo)).QtyOnHand;
                        rec.QtyOnHand = rec.QtyOnHand - collected - allocated;
                    });

                    // Add Lot Serial Number quantities Allocated on the current S/O. Remove collected quantities from them as well
                    if (oAllocatedThisSoLotSerialQty.Any())
                    {
                        // QtyAllocated is set to this order's allocation for the lot, or 0 when
                        // the order has none for it.
                        recs.ForEach(rec =>
                        {
                            var allocated = oAllocatedThisSoLotSerialQty.Find(als => als.LotSerialNo.Equals(rec.LotSerialNo)) == null ? 0.0M : oAllocatedThisSoLotSerialQty.Find(als => als.LotSerialNo.Equals(rec.LotSerialNo)).QtyAllocated;
                            rec.QtyAllocated = allocated;
                        });

                        // Lots that are allocated on this order but not among the positive on-hand
                        // results are appended, carrying the quantities returned by
                        // GetLotSnQtyAllocated4SO.
                        List<string> notList = recs.Select(b => b.LotSerialNo).ToList();
                        var newDataList = oAllocatedThisSoLotSerialQty.Where(b => !notList.Contains(b.LotSerialNo)).ToList();
                        if (newDataList.Any())
                        {
                            recs.AddRange(newDataList);
                        }
                    }

                    // The final filter applies to appended lots as well, so only entries whose
                    // QtyOnHand is above zero are returned.
                    response.RecordList =  recs.Where(l => l.QtyOnHand > 0).ToList();
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Lists the distinct item lines of a sales order, excluding the '/C' and '/M' item codes,
        /// ordered by LineKey.
        /// </summary>
        public async Task<Lookup<ItemLookup>> SOItemLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string salesOrderNo = param["salesOrderNo"];
            string sortColumn = param["sortColumn"];
            Lookup<ItemLookup> response = new Lookup<ItemLookup>();
            string sqlString = string.Empty;
            try
            {
                sqlString = string.Format(@"select DISTINCT ItemCode, ItemCodeDesc, LineKey FROM SalesOrderItem WHERE CompanyCode = ? and SalesOrderNo = ?
                                                    AND  ItemCode <> '/C' AND ItemCode <> '/M' GROUP BY ItemCode, ItemCodeDesc, LineKey ORDER BY LineKey ASC", salesOrderNo);

                if (!string.IsNullOrEmpty(sortColumn))
                {
                    // Checks through UDFFieldExists whether the requested sort column exists as a
                    // field on Item.
                    bool bCanSort = await _dataService.UDFFieldExists(sortColumn, "Item");

                    if (bCanSort)
                    {
                        string.Format(@"SELECT DISTINCT SalesOrderItem.ItemCode, SalesOrderItem.ItemCodeDesc, LineKey from SalesOrderItem LEFT JOIN Item ON SalesOrderItem.ItemCode = Item.ItemCode WHERE CompanyCode = ? and SalesOrderNo = ? 
                                                    AND  SalesOrderItem.ItemCode <> '/C' AND SalesOrderItem.ItemCode <> '/M' group by SalesOrderItem.ItemCode, SalesOrderItem.ItemCodeDesc, LineKey order by {1} asc",
                          salesOrderNo, sortColumn);
                    }
                }

                // The company code and the "order||company" key fill the two placeholders.
                List<ItemLookup> recs = await _dataService.QueryString<ItemLookup>(sqlString, companyCode, $"{salesOrderNo}||{companyCode}").ConfigureAwait(false);
                if (recs.Any())
                {
                    // When no rows are found, RecordList keeps whatever the Lookup constructor
                    // set.
                    response.RecordList = recs;
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        public async Task<Lookup<ItemInfoSet>> SOEValidateItem(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string aliasItemCode = param["aliasItemCode"];
            string itemCode = param["itemCode"];
            string strAliasItemCode = string.Empty;
            string strSQL = string.Empty;
            Lookup<ItemInfoSet> response = new Lookup<ItemInfoSet>();

            // An empty alias, or one equal to the item code ignoring case, means the scanned code
            // may itself be an alias, so GetItem4Alias is asked for the real item code.
            if (aliasItemCode.IsNullOrEmpty() || string.Equals(aliasItemCode, itemCode, StringComparison.InvariantCultureIgnoreCase))
            {
                strAliasItemCode = itemCode;
                itemCode = await GetItem4Alias(strAliasItemCode, companyCode).ConfigureAwait(false);
            }
            await GetAlias4UOMItem(companyCode, itemCode, strAliasItemCode).ConfigureAwait(false);

            try
            {
                strSQL = string.Format(@"SELECT Item.ItemCode, Item.ItemCodeDesc, Item.Valuation, Item.StandardUnitOfMeasure, 
                                                              ItemWarehouse.BinLocation as WhseBinLocation, 
                                                              ItemWarehouse.QuantityOnHand 
                                                        FROM ItemWarehouse inner join Item on 
                                                         ItemWarehouse.ItemCode = Item.ItemCode AND ItemWarehouse.CompanyCode = Item.CompanyCode where ItemWarehouse.CompanyCode = ? AND ItemWarehouse.WarehouseCode = ? 
                                                        AND ItemWarehouse.ItemCode = ?");
                object[] queryArgs = new object[] { companyCode, warehouseCode, itemCode };
                // strAliasItemCode is set only in the alias branch above, so the Item-only query
                // is used only for scanned codes that went through that branch.
                if (strAliasItemCode.StartsWith("/", StringComparison.InvariantCultureIgnoreCase))
                {
                    strSQL = string.Format(@"SELECT ItemCode, ItemCodeDesc, Valuation, StandardUnitOfMeasure, '' AS WhseBinLocation, 0.0 AS QuantityOnHand 
                                                        FROM Item WHERE CompanyCode = ? AND ItemCode = ?");
                    queryArgs = new object[] { companyCode, itemCode };
                }

                List<ItemInfoSet> recs = await _dataService.QueryString<ItemInfoSet>(strSQL, queryArgs);
                if (recs.Any())
                {
                    // Select with ToList is used only for its side effect, setting a null
                    // Valuation to "1" on each record in place.
                    recs.Select(i =>
                    {
                        var val = i.Valuation ?? "1";
                        i.Valuation = val;
                        return val;
                    }).ToList();

                    response.RecordList = recs;
                }
                else
                {
                    // A "*" code that is not found in the database is returned as a record with
                    // valuation "1" and zero quantity instead of an error.
                    if (itemCode.StartsWith("*", StringComparison.InvariantCultureIgnoreCase))
                    {
                        response.RecordList.Add(new ItemInfoSet() { ItemCode = itemCode, Valuation = "1", QuantityOnHand = 0.0M });
                    }
                    else
                    {
                        response.ErrorDescription = $"Item {itemCode} was not found in the database, not even as an alias item.  Please check you itemcode or use the Lookup function.";
                    }
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }
            return response;
        }
    }
}
