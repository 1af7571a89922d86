/*
 * Answers warehouse lookups for the offline mobile sync layer by querying local tables through
 * _dataService. These include the PO receiving bin, quantities on hand by lot or serial and by
 * bin, lot/serial validation, multi-bin settings, item identification from a device ID or
 * lot/serial number, and sales order details. Quantities already scanned but not yet posted sit in
 * PopulateMaster rows with Processing > 0 for the same BCTransactionCode. The quantity methods
 * subtract that queue from ItemLotSerial stock, so one device never offers the same units twice.
 * Multi-bin is decided by warehouse first, then by the item's product line. Most methods catch
 * their own failures and return an empty, zero or default result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Native;
using Evtetro.WMS.Sync.Helpers;
using XLabs.Ioc;

namespace Evtetro.WMS.Sync.Services
{
    public partial class Offline100Mapper : IOffline100Mapper
    {
        #region private variables

        #endregion

        #region PO Receiving
        /// <summary>
        /// Returns the warehouse's POBinLocation, matching the warehouse code against the ErpCode
        /// column. A null column, no matching row or a query failure all give an empty string, so
        /// callers never receive null.
        /// </summary>
        public async Task<string> GetPOReceivingBin(string companyCode, string warehouseCode)
        {
            try
            {
                return (await _dataService.ExecuteStringAsync("select POBinLocation from Warehouse where CompanyCode = ? and ErpCode = ? ",
                    new object[]
                        {
                            companyCode,
                            warehouseCode
                        }).ConfigureAwait(false)).NullToEmptyString();
            }
            catch (Exception e)
            {
                // The failure is only written to the console, and the method falls through to the
                // empty result below.
                Console.WriteLine("GetPOReceivingBin for {0} error:{1}", warehouseCode.NullToEmptyString(), e.Message);
            }
            return string.Empty;
        }
        #endregion

        #region Lookup
        /// <summary>
        /// Lists each bin with the quantity already queued in PopulateMaster for this item and
        /// transaction code. QtyOnHand here holds the queued sum, not stock. Only rows with
        /// Processing &gt; 0 count.
        /// </summary>
        public async Task<List<BinLookupMicro>> GetBinFromQtyCollected(string companyCode, string warehouseCode, string itemCode, int tranCode)
        {
            var response = new List<BinLookupMicro>();

            try
            {
                var oQtyCollected = await _dataService.QueryString<BinLookupMicro>(
                    @"select BinLocation as BinID, SUM(Qty) AS QtyOnHand FROM PopulateMaster  
                                                where CompanyCode = ? and Itemcode = ? AND BCTransactionCode =? and WarehouseCode = ? and Processing > 0 
                                                group by BinLocation",
                    new object[]
                        {
                            companyCode, itemCode, tranCode, warehouseCode
                        });


                // When the query returns no rows, or when it fails, the fresh empty list is
                // returned instead.
                if (oQtyCollected.Any())
                {
                    response = oQtyCollected;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in GetBinQtyCollected : {0}", e.Message);
            }
            return response;
        }

        /// <summary>
        /// Lists the lots or serials of an item that still have free stock, meaning QuantityOnHand
        /// minus QuantityAllocated, after deducting what is already queued on this device. The
        /// result is limited to one bin when binCode is given. Example: lot A has 10 free and 4
        /// queued, so it is offered with 6. Lot B has 3 free and 3 queued, so it drops out.
        /// </summary>
        public async Task<Lookup<LotSnLookup>> LotSnLookup(NameValueCollection param)
        {
            // The company code is read from a second key when the usual one is absent.
            var companyCode = param["companyCode"] ?? param["companyCode1"];
            var itemCode = param["itemCode"];
            var warehouseCode = param["warehouseCode"];
            var tranCode = param["tranCode"].NullToZeroInt();
            var binCode = param["binCode"];

            var sSQL = string.Empty;

            var response = new Lookup<LotSnLookup>();

            try
            {
                // The bin filter and its parameter are added together, so the placeholder count
                // always matches the argument array.
                var binCondition = binCode.IsNullOrEmpty() ? string.Empty : " AND BinLocation = ?";
                var sqlParams = binCode.IsNullOrEmpty()
                    ? new object[] { companyCode, warehouseCode, itemCode }
                    : new object[] { companyCode, warehouseCode, itemCode, binCode };

                sSQL = string.Format(@"select LotSerialNo, SUM(QuantityOnHand - QuantityAllocated) AS QtyOnHand FROM ItemLotSerial 
                                                   where CompanyCode = ? and WarehouseCode = ? AND ItemCode = ? {0} GROUP BY LotSerialNo
                                                   HAVING SUM(QuantityOnHand - QuantityAllocated) > 0 ORDER BY LotSerialNo ASC",
                                     binCondition);
                // For serial inventory, rows that sit on a pallet (PalletID set and non-blank) are
                // left out. Both queries keep only lots whose summed free quantity is positive.
                if (tranCode == (int)TranCode.SerialInventory)
                {
                    sSQL = string.Format(@"select LotSerialNo, SUM(QuantityOnHand - QuantityAllocated) AS QtyOnHand FROM ItemLotSerial 
                                                   where CompanyCode = ? and WarehouseCode = ? AND ItemCode = ? {0} AND (ItemLotSerial.PalletID IS NULL OR ItemLotSerial.PalletID = '') GROUP BY LotSerialNo
                                                   HAVING SUM(QuantityOnHand - QuantityAllocated) > 0 ORDER BY LotSerialNo ASC",
                            binCondition);
                }
                // Placeholders are positional, so the values bind in array order: company,
                // warehouse, item, then bin if it was given.
                var oLotSnOnHand = await _dataService.QueryString<LotSnLookup>(sSQL,
                    sqlParams).ConfigureAwait(false);

                var lstLotSnLookup = oLotSnOnHand;

                // When nothing is in stock, RecordList is left unset and the queue is not read at
                // all.
                if (lstLotSnLookup.Any())
                {
                    //deduct qty in queue
                    oLotSnOnHand = await GetLotSerialQtyCollected(companyCode, warehouseCode,
                       itemCode, binCode, tranCode, string.Empty).ConfigureAwait(false);

                    // This reuses oLotSnOnHand for the queued quantities. lstLotSnLookup still
                    // holds the stock list, because it was captured before the variable was
                    // reassigned.
                    var lstLotSnQtyCollected = oLotSnOnHand;
                    if (lstLotSnQtyCollected.Count > 0)
                    {
                        // Each lot's stock is reduced in place by the queued quantity of the
                        // matching lot. Lots with nothing queued keep their stock value.
                        lstLotSnLookup.ForEach(bin =>
                        {
                            if (lstLotSnQtyCollected.Any(fb => fb.LotSerialNo == bin.LotSerialNo))
                            {
                                bin.QtyOnHand = bin.QtyOnHand - lstLotSnQtyCollected.FirstOrDefault(q => q.LotSerialNo == bin.LotSerialNo).QtyOnHand;
                            }
                        });
                    }

                    //Remove all Lot serial Qty Onhand <= 0
                    lstLotSnLookup.RemoveAll(ls => ls.QtyOnHand <= 0);
                    // Lots whose queued quantity used up all their stock were removed just above,
                    // so every record returned has QtyOnHand > 0.
                    response.RecordList = lstLotSnLookup;
                }
            }
            catch (Exception ex)
            {
                // On failure only the error text is set, and RecordList keeps its default.
                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Checks that a scanned lot or serial number exists for the item in the warehouse (and in
        /// the bin, when one is given). On success, BooleanValue reports whether it may be used and
        /// DecimalValue holds the quantity still available.
        /// </summary>
        public async Task<ResponseSet> ValidateLotSerial(NameValueCollection param)
        {
            var companyCode = param["companyCode"];
            var itemCode = param["itemCode"];
            var warehouseCode = param["warehouseCode"];
            var tranCode = param["tranCode"].NullToZeroInt();
            var binCode = param["binCode"];
            var lotSerialNo = param["lotserialno"];
           

            var sSQL = string.Empty;
            var strUseQtyOnHandCondition = " AND QuantityOnHand > 0";

            // The valuation is read before the try block, so a failure in GetItemValuation reaches
            // the caller instead of ErrorDescription. A missing value counts as 0.
            var strValuation = await GetItemValuation(companyCode, itemCode).ConfigureAwait(false);
            var iValuation = strValuation.NullToZeroInt();


            var response = new ResponseSet();

            try
            {
                // The QuantityOnHand > 0 filter stays in the query only when the device has the
                // WH_IGNORE_INV_QTY mod key. Without that key, rows with zero or negative on hand
                // also count as found.
                if(!_deviceService.HasModKey("WH_IGNORE_INV_QTY"))
                    strUseQtyOnHandCondition = string.Empty;


                // Counts the matching rows. The count comes back in the QtyOnHand field of
                // LotSerialQty.
                sSQL = string.Format(@"SELECT COUNT(LotSerialNo) AS QtyOnHand FROM ItemLotSerial
                                            WHERE CompanyCode = ? AND WarehouseCode = ? AND ItemCode = ? 
                                            AND LotSerialNo = ? {0} {1}",
                                    binCode.IsNullOrEmpty() ? string.Empty : " AND BinLocation = ?",
                                     strUseQtyOnHandCondition
                                     );
                // The parameter order follows the placeholders in the SQL: company, warehouse,
                // item, lot/serial, then the optional bin, which is last because its condition is
                // appended after the lot filter.
                var sqlParams = new List<object> { companyCode, warehouseCode, itemCode, lotSerialNo };
                if (!binCode.IsNullOrEmpty())
                    sqlParams.Add(binCode);
                var oLotSnOnHand = await _dataService.QueryString<LotSerialQty>(sSQL, sqlParams.ToArray()).ConfigureAwait(false); 
                // No result row, or a count of zero, means the number does not exist here. The
                // message names a serial or a lot depending on the item's valuation.
                if (oLotSnOnHand == null || oLotSnOnHand.Count() <= 0 || oLotSnOnHand[0].QtyOnHand <= 0)
                {
                    response.ErrorDescription = iValuation == (int)ItemValuation.Serialized ? "Invalid Serial number." : "Invalid Lot number.";
                   
                }
                else
                {
                    if (iValuation == (int) ItemValuation.Serialized)
                    {
                        // Serialized items must also pass the duplicate check. When they fail it,
                        // BooleanValue is false with the text "duplicated", but the available
                        // quantity is still filled in.
                        response.BooleanValue =
                          (await ValidateSN4Duplicates(companyCode, itemCode, lotSerialNo, tranCode, companyCode)
                          .ConfigureAwait(false)).BooleanValue;
                        if (!response.BooleanValue) response.ErrorDescription = "duplicated";
                        response.DecimalValue = (await GetItemQtyAvailable(companyCode, warehouseCode, itemCode, binCode, lotSerialNo, tranCode).ConfigureAwait(false)).DecimalValue;
                    }
                    else
                    {
                        // Lot-numbered and other items need no duplicate check, so they are
                        // accepted once the row exists.
                        response.BooleanValue = true;
                        response.DecimalValue = (await GetItemQtyAvailable(companyCode, warehouseCode, itemCode, binCode, lotSerialNo, tranCode).ConfigureAwait(false)).DecimalValue;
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
        /// Returns in DecimalValue the free stock in one bin, less what this device has already
        /// queued for the same transaction. Example: 12 free minus 5 queued gives 7. The result may
        /// be negative if more was queued than is free.
        /// </summary>
        public async Task<ResponseSet> GetItemQtyAvailable(string companyCode, string warehouseCode, string itemCode, string binCode, string lotSerialNo, int tranCode)
        {
            var response = new ResponseSet();
            var sSQL = string.Empty;
            try
            {
                // useMultiBin is computed and passed on to GetIMQtyCollected, but the queries
                // there and here always filter on BinLocation.
                var useMultiBin = await IsMultiEnabled4Item(companyCode, itemCode, warehouseCode).ConfigureAwait(false);
                var strValuation = await GetItemValuation(companyCode, itemCode).ConfigureAwait(false);
                var iValuation = strValuation.NullToZeroInt();

                var iQtyCollected = await GetIMQtyCollected(companyCode, useMultiBin, warehouseCode, itemCode, binCode, lotSerialNo, tranCode,
                    iValuation);

                object[] sqlParams;
                // Valuations below LotNumbered are summed across the whole bin. Lot-numbered and
                // higher valuations are narrowed to the given lot/serial number.
                if (iValuation < (int)ItemValuation.LotNumbered)
                {
                    sSQL = string.Format(@"select SUM(QuantityOnHand - QuantityAllocated) AS QtyAvail FROM ItemLotSerial
                                                      where CompanyCode = ? and ItemCode = ? AND WarehouseCode = ? AND BinLocation = ?");
                    sqlParams = new object[] { companyCode, itemCode, warehouseCode, binCode };
                }
                else
                {
                    sSQL = string.Format(@"select SUM(QuantityOnHand - QuantityAllocated) AS QtyAvail FROM ItemLotSerial
                                                      where CompanyCode = ? and ItemCode = ? AND WarehouseCode = ? AND BinLocation = ? AND LotSerialNo = ?");
                    sqlParams = new object[] { companyCode, itemCode, warehouseCode, binCode, lotSerialNo };
                }

                // If ExecuteDecimalAsync throws, DecimalValue keeps its default and the error text
                // is set, and the queued amount is not subtracted.
                response.DecimalValue = await _dataService.ExecuteDecimalAsync(sSQL,
                    sqlParams).ConfigureAwait(false);

                response.DecimalValue = response.DecimalValue - iQtyCollected;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }
            return response;
        }
        
        /// <summary>
        /// Get qty count in queue for inventory item itemcode
        /// </summary>
        /// <param name="companyCode"></param>
        /// <param name="warehouseCode"></param>
        /// <param name="itemCode"></param>
        /// <param name="binCode"></param>
        /// <param name="tranCode"></param>
        /// <param name="valuation"></param>
        /// <returns></returns>
        public async Task<decimal> GetIMQtyCollected(string companyCode, bool bUseMultiBin, string warehouseCode, string itemCode, string binCode, string lotSerialNo, int tranCode, int valuation)
        {
            // Starts at zero, so a failed query (the catch block below is empty) reports nothing
            // queued.
            var response = new Decimal();

            var sSQL = string.Empty;

            try
            {
                // Items valued below LotNumbered are matched by bin only. Lot or serial items are
                // also matched by LotSerialNo, so queued amounts of other lots in the same bin are
                // not counted.
                if (valuation < (int)ItemValuation.LotNumbered) //non lot/serial items
                {
                    sSQL = string.Format(@"select sum(Qty) AS QtyCollected FROM PopulateMaster  
                                                WHERE CompanyCode = ? and Itemcode = ? AND BCTransactionCode = ? and WarehouseCode = ? and BinLocation = ? AND Processing > 0");

                    response = await _dataService.ExecuteDecimalAsync(sSQL,
                        new object[]
                        {
                            companyCode, itemCode, tranCode, warehouseCode, binCode
                        }).ConfigureAwait(false);
                }
                else
                {
                    sSQL = string.Format(@"select SUM(Qty) AS QtyCollected from PopulateMaster  
                                                    WHERE CompanyCode = ? and ItemCode = ? AND BCTransactionCode = ? AND WarehouseCode = ? AND BinLocation = ? AND Processing > 0 
                                                    and LotSerialNo = ?");
                    response = await _dataService.ExecuteDecimalAsync(sSQL,
                        new object[]
                        {
                            companyCode, itemCode, tranCode,
                            warehouseCode, binCode, lotSerialNo
                        }).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
            }

            return response;
        }
        #endregion

        #region multi bin
        /// <summary>
        /// Returns true when multi-bin does not apply. That is the case when the warehouse has
        /// multi-bin switched off, or when the product line's MultiBinDisabled column equals 1.
        /// Without a warehouse code, the warehouse check is skipped and treated as enabled.
        /// </summary>
        public async Task<bool> IsMultiBinDisabledForProductLine(string companyCode, string productLine, string warehouseCode)
        {
            var useMultiBin = true;

            if (!warehouseCode.IsNullOrEmpty())
            {
                useMultiBin = await _dataService.IsMultiBinEnabled4Whse(companyCode, warehouseCode).ConfigureAwait(false);
            }

            if (!useMultiBin) // multibin disabled at application level
                return true;

            // A blank product line cannot disable multi-bin, so the answer is false (multi-bin
            // applies).
            if (productLine.IsNullOrEmpty())
                return false;

            try
            {
                var mblenabled = await _dataService.ExecuteIntAsync("select MultiBinDisabled from ProductLine where CompanyCode = ? and ProductLineCode = ?",
                    new object[]
                        {
                            companyCode,
                            productLine
                        }).ConfigureAwait(false);
                // Any value other than 1, including 0 for a missing row, means the product line
                // does not disable multi-bin. If the query throws, the method returns the true
                // left over from the warehouse check.
                useMultiBin = mblenabled == 1;

            }
            catch (Exception e)
            {
            }

            return useMultiBin;
        }

        /// <summary>
        /// This is the inverse of IsMultiBinDisabledForProductLine: true when both the warehouse
        /// and the product line allow multi-bin. The warehouse check is skipped when no warehouse
        /// code is given.
        /// </summary>
        public async Task<bool> IsMultiBinEnabled4ProductLine(string companyCode, string productLine, string warehouseCode)
        {
            var useMultiBin = true;

            if (!warehouseCode.IsNullOrEmpty())
            {
                useMultiBin = await _dataService.IsMultiBinEnabled4Whse(companyCode, warehouseCode).ConfigureAwait(false);
            }

            if (!useMultiBin) // multibin disabled at application level
                return useMultiBin;

            // With no product line to consult, the warehouse answer (true here) stands.
            if (productLine.IsNullOrEmpty())
                return useMultiBin;

            try
            {
                var mblenabled = await _dataService.ExecuteIntAsync("select MultiBinDisabled from ProductLine where CompanyCode = ? and ProductLineCode = ?",
                    new object[]
                        {
                            companyCode,
                            productLine
                        }).ConfigureAwait(false);
                // Only a flag of exactly 1 turns multi-bin off. A failed query leaves the
                // warehouse answer unchanged.
                useMultiBin = mblenabled != 1;

            }
            catch (Exception e)
            {
            }

            return useMultiBin;
        }

        /// <summary>
        /// Resolves the item's product line and defers to IsMultiBinDisabledForProductLine. A
        /// disabled warehouse, a blank item code, an item without a product line, or a failed
        /// lookup all end in a return of true.
        /// </summary>
        public async Task<bool> IsMultiBinDisabledForItem(string companyCode, string itemCode, string warehouseCode)
        {
            var useMultiBin = true;

            if (!warehouseCode.IsNullOrEmpty())
            {
                useMultiBin = await _dataService.IsMultiBinEnabled4Whse(companyCode, warehouseCode).ConfigureAwait(false);
            }

            if (!useMultiBin) // multibin disabled at application level
                return true;

            if (itemCode.IsNullOrEmpty())
                return true;

            try
            {
                var productLine = await _dataService.ExecuteStringAsync("select ProductLine from Item where CompanyCode = ? and ItemCode = ?",
                    new object[]
                        {
                            companyCode,
                            itemCode
                        }).ConfigureAwait(false);

                // The delegated call checks the warehouse again, a second round trip that gives
                // the same warehouse answer as the check above.
                if (!productLine.IsNullOrEmpty())
                {
                    return await IsMultiBinDisabledForProductLine(companyCode, productLine, warehouseCode).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
            }

            return useMultiBin;
        }

        /// <summary>
        /// Item-level form of IsMultiBinEnabled4ProductLine, used by GetItemQtyAvailable. A blank
        /// item code, an item without a product line, or a failed query leave the result at true
        /// once the warehouse allows multi-bin.
        /// </summary>
        public async Task<bool> IsMultiEnabled4Item(string companyCode, string itemCode, string warehouseCode)
        {
            var useMultiBin = true;

            if (!warehouseCode.IsNullOrEmpty())
            {
                useMultiBin = await _dataService.IsMultiBinEnabled4Whse(companyCode, warehouseCode).ConfigureAwait(false);
            }

            if (!useMultiBin) // multibin disabled at application level
                return useMultiBin;

            if (itemCode.IsNullOrEmpty())
                return true;

            try
            {
                var productLine = await _dataService.ExecuteStringAsync("select ProductLine from Item where CompanyCode = ? and ItemCode = ?",
                    new object[]
                        {
                            companyCode,
                            itemCode
                        }).ConfigureAwait(false);

                if (!productLine.IsNullOrEmpty())
                {
                    return await IsMultiBinEnabled4ProductLine(companyCode, productLine, warehouseCode).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
            }

            return useMultiBin;
        }
        #endregion

        /// <summary>
        /// Finds the item whose UDF_DEVICE_ID equals the scanned GS1 device identifier. This lookup
        /// runs only when the device has the WH_FDA mod key and the Item table actually has that
        /// UDF column. Otherwise, or on any failure, it returns an empty string.
        /// </summary>
        public async Task<string> GetItem4DeviceID(string companyCode, string gs1Code)
        {
            var sItemCode = string.Empty;
            var sSQL = string.Empty;
            try
            {
                var udfExists = _deviceService.HasModKey("WH_FDA");

                if (udfExists)
                {
                    // Checking the column first keeps the query below from failing on databases
                    // without this user-defined field.
                    udfExists = await _dataService.UDFFieldExists("UDF_DEVICE_ID", "Item");
                }

                if (udfExists && !gs1Code.IsNullOrEmpty())
                {
                    sSQL = string.Format(@"SELECT ItemCode FROM Item WHERE CompanyCode = ? AND UDF_DEVICE_ID = ?");

                    sItemCode = await _dataService.ExecuteStringAsync(sSQL,
                        new object[]
                        {
                            companyCode, gs1Code
                        }).ConfigureAwait(false);

                }
            }
            catch (Exception e)
            {
            }

            return sItemCode;
        }

        /// <summary>
        /// Identifies the item that a scanned lot/serial number belongs to. On success, StringValue
        /// holds the item code, String2Value the bin, Int32Value is 1 and BooleanValue is true.
        /// When the number is missing, or is ambiguous for serial inventory or adjustment,
        /// BooleanValue is false with a message and Int32Value holds the match count.
        /// </summary>
        public async Task<ResponseSet> LookupItemFromLotSn(string companyCode, string lotsn, string warehouse, string binCode, int tranCode, string orderNo)
        {
            var result = new ResponseSet();
            var sSQL = string.Empty;

            var timer = new Stopwatch();

            timer.Start();
            try
            {
                // First step: count the ItemLotSerial rows carrying this number in the warehouse.
                // A null warehouse is sent as an empty string.
                sSQL = @"SELECT COUNT(*) FROM ItemLotSerial WHERE LotSerialNo = ? AND WarehouseCode = ?";
                var sqlParams = new object[] { lotsn, warehouse.NullToEmptyString() };

                // For vendor returns and outbound transfers that have an order but no warehouse,
                // the count instead spans every warehouse used by that order's lines.
                if (warehouse.IsNullOrEmpty() && !orderNo.IsNullOrEmpty())
                {
                    if ((tranCode == (int)TranCode.POVendorReturn) ||
                        (tranCode == (int)TranCode.TransferWarehouseOutbound))
                    {
                        sSQL = @"SELECT COUNT(*) FROM ItemLotSerial WHERE LotSerialNo = ? AND WarehouseCode IN (SELECT DISTINCT WarehouseCode FROM SalesOrderItem WHERE SalesOrderNo = ?)";
                        // Orders are keyed by order number and company joined with "||", for
                        // example "SO100||C1".
                        sqlParams = new object[] { lotsn, orderNo + "||" + companyCode };
                    }
                }

                result.Int32Value = await _dataService.ExecuteIntAsync(sSQL, sqlParams);

                // With no match, the method returns early and the item query is never run.
                if (result.Int32Value < 1)
                {
                    result.BooleanValue = false;
                    result.ErrorDescription = string.Format("No items were found for '{0}' in warehouse {1}.", lotsn, warehouse);
                    return result;
                }

                // Serial inventory and inventory adjustment need exactly one match. Other
                // transaction codes accept several and take the first row below.
                if (tranCode == (int)TranCode.SerialInventory ||
                    tranCode == (int)TranCode.InventoryAdjustment)
                {
                    if (result.Int32Value > 1)
                    {
                        result.BooleanValue = false;
                        result.ErrorDescription = string.Format("More than 1 item was found for '{0}' in warehouse {1}.", lotsn, warehouse);
                        return result;
                    }
                }

                // Default query: the caller's bin is echoed back as a selected value, so the bin
                // is not used to filter the rows.
                sSQL = @"SELECT ItemCode, ? as BinLocation FROM ItemLotSerial WHERE LotSerialNo = ? AND WarehouseCode = ?";
                sqlParams = new object[] { binCode.UnPadQuotes(), lotsn.UnPadQuotes(), warehouse.NullToEmptyString() };
                // For a PO receipt tied to an order, the match is limited to items on that
                // purchase order. The bin is filtered only when the warehouse uses multi-bin and a
                // bin was scanned. Otherwise the bin comes back blank.
                if (tranCode == (int)TranCode.POReceipt && !orderNo.IsNullOrEmpty())
                {
                    if (await _dataService.IsMultiBinEnabled4Whse(companyCode, warehouse) && !binCode.IsNullOrEmpty())
                    {
                        sSQL = @"SELECT im.ItemCode, im.BinLocation FROM Item im INNER JOIN PurchaseOrderItem po ON im.ItemCode=po.ItemCode AND im.WarehouseCode = po.WarehouseCode WHERE im.LotSerialNo = ? AND im.WarehouseCode = ? AND po.PurchaseOrderNo = ? AND im.BinLocation = ?";
                        sqlParams = new object[] { lotsn.UnPadQuotes(), warehouse.NullToEmptyString(), orderNo.UnPadQuotes() + "||" + companyCode, binCode.UnPadQuotes() };
                    }
                    else
                    {
                        sSQL = @"SELECT im.ItemCode, '' as BinLocation FROM ItemLotSerial im INNER JOIN PurchaseOrderItem po ON im.ItemCode=po.ItemCode AND im.WarehouseCode = po.WarehouseCode WHERE im.LotSerialNo = ? AND im.WarehouseCode = ? AND po.PurchaseOrderNo = ?";
                        sqlParams = new object[] { lotsn.UnPadQuotes(), warehouse.NullToEmptyString(), orderNo.UnPadQuotes() + "||" + companyCode };
                    }
                }
                else if (tranCode == (int)TranCode.TransferWarehouseOutbound ||
                         tranCode == (int)TranCode.POVendorReturn)
                {

                    // Without an order number, these transaction codes keep the default query.
                    if (!orderNo.IsNullOrEmpty())
                    {
                        // A missing warehouse is taken from the first sales order line whose item
                        // carries this lot/serial. The query uses the raw lotsn and orderNo, not
                        // their UnPadQuotes forms.
                        if (warehouse.IsNullOrEmpty())
                        {
                            warehouse = await _dataService.ExecuteStringAsync(
                                @"SELECT TOP 1 so.WarehouseCode FROM SalesOrderItem so INNER JOIN ItemLotSerial im ON so.ItemCode=im.ItemCode AND so.WarehouseCode=im.WarehouseCode WHERE im.LotSerialNo = ? AND so.SalesOrderNo = ?",
                                new object[] { lotsn, orderNo + "||" + companyCode });
                        }

                        // With multi-bin, a scanned bin both filters the row and is echoed back,
                        // and without a scanned bin the row's own bin is returned. Without
                        // multi-bin, or if no warehouse could be resolved, the bin comes back
                        // blank.
                        if (!warehouse.IsNullOrEmpty() && await _dataService.IsMultiBinEnabled4Whse(companyCode, warehouse))
                        {
                            if (!binCode.IsNullOrEmpty())
                            {
                                sSQL = @"SELECT TOP 1 im.ItemCode, ? as WhseBinLocation FROM ItemLotSerial im INNER JOIN SalesOrderItem so ON im.ItemCode=so.ItemCode AND im.WarehouseCode = so.WarehouseCode WHERE im.LotSerialNo = ? AND so.SalesOrderNo = ? AND im.BinLocation = ? ";
                                sqlParams = new object[]
                                {
                                    binCode.UnPadQuotes(),
                                    lotsn.UnPadQuotes(),
                                    orderNo.UnPadQuotes() + "||" + companyCode,
                                    binCode.UnPadQuotes()
                                };
                            }
                            else
                            {
                                sSQL = @"SELECT TOP 1 im.ItemCode, im.BinLocation as WhseBinLocation FROM ItemLotSerial im INNER JOIN SalesOrderItem so ON im.ItemCode=so.ItemCode AND im.WarehouseCode = so.WarehouseCode WHERE im.LotSerialNo = ? AND so.SalesOrderNo = ? ";
                                sqlParams = new object[]
                                {
                                    lotsn.UnPadQuotes(),
                                    orderNo.UnPadQuotes() + "||" + companyCode
                                };
                            }
                        }
                        else
                        {
                            sSQL = @"SELECT im.ItemCode, '' as WhseBinLocation FROM ItemLotSerial im INNER JOIN SalesOrderItem so ON im.ItemCode=so.ItemCode AND im.WarehouseCode = so.WarehouseCode WHERE im.LotSerialNo = ? AND so.SalesOrderNo = ?";
                            sqlParams = new object[]
                            {
                                lotsn.UnPadQuotes(),
                                orderNo.UnPadQuotes() + "||" + companyCode
                            };
                        }
                    }
                }

                // The bin is read from the WhseBinLocation field of the first row. The item code
                // is taken from that same first row even when several rows match.
                var matchedItems = await _dataService.QueryString<ItemInfoSet>(sSQL, sqlParams);

                if (matchedItems.Any())
                {
                    result.BooleanValue = true;
                    result.StringValue = matchedItems[0].ItemCode;
                    result.String2Value = matchedItems[0].WhseBinLocation;

                    // Reset to 1, replacing the earlier match count, which may have been greater
                    // than 1.
                    result.Int32Value = 1;
                }
            }
            catch (Exception e)
            {
                // On an exception, only BooleanValue is set, so there is no error text and
                // Int32Value keeps whatever it last held.
                result.BooleanValue = false;
            }

            timer.Stop();
            return result;
        }

        #region Sales Order

        /// <summary>
        /// Reads the order type of a sales order by its composite ID (order number + "||" +
        /// company). It returns the value upper-cased, or an empty string when there is no row, the
        /// value is null, or the query fails.
        /// </summary>
        public async Task<string> GetSalesOrderType(string salesOrderNo, string companyCode)
        {
            var strOrderType = string.Empty;
            var sSQL = string.Empty;
            try
            {
                sSQL = string.Format(@"SELECT OrderType FROM SalesOrder WHERE ID = ?");

                strOrderType = (await _dataService.ExecuteStringAsync(sSQL,
                                    new object[]
                        {
                            salesOrderNo + "||" + companyCode
                        })).NullToEmptyString();
            }
            catch (Exception e)
            {
            }
            // The upper-casing lets callers compare against upper-case constants regardless of how
            // the type was stored.
            return strOrderType.ToUpper();
        }

        /// <summary>
        /// return iQty for invoice for line order record
        /// </summary>
        /// <param name="itemCode"></param>
        /// <param name="lineKey"></param>
        /// <returns></returns>
        public async Task<decimal> GetQtyShipped4Line(string companyCode, string salesOrderNo, string itemCode, string lineKey)
        {
            // Starts at zero, so no matching invoice lines, a null sum, or a failed query all
            // return 0.
            var iQtyCollected = 0M;
            var timer = new Stopwatch();
            timer.Start();

            var sSQL = string.Empty;
            try
            {
                // The three placeholders are positional, so they take salesOrderNo, itemCode and
                // lineKey in that order, whatever the column names beside them suggest.
                sSQL = @"SELECT SUM(QuantityShipped) as QtyShipped 
                                            FROM InvoiceItem, SalesOrder 
                                            WHERE SalesOrder.SalesOrderNo + '||' ? = InvoiceItem.InvoiceNo AND InvoiceItem.CompanyCode = ?
                                            AND InvoiceItem.OrderLineKey = ?";

                var qtyCollected = await _dataService.ExecuteDecimalAsync(sSQL,
                    new object[]
                        {
                            salesOrderNo, itemCode, lineKey
                        });
                // SUM over no rows can give a null result, and NullToZeroDecimal turns that into
                // 0.
                iQtyCollected = qtyCollected.NullToZeroDecimal();

            }
            catch (Exception e)
            {
            }

            timer.Stop();
            return iQtyCollected;
        }

        #endregion
    }
}
