/*
 * Answers the app's batch-mode requests from the device's local SQLite tables through
 * IDataAsyncService, with no server call. Each public method takes the request's
 * NameValueCollection, often with a JSON body turned into a PopulateMaster line, and returns a
 * ResponseSet or Lookup; exceptions become ErrorDescription. Collected lines live in
 * PopulateMaster with a Processing state: 1 while collected, 2 once proceeded, above 0 until
 * synced, below 0 when rejected. Quantity checks add those unsynced lines to the figures held in
 * the master tables. Master keys have the form "No||Company", while collected lines keep bare
 * numbers, so queries build the key where they join the two.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Native;
using Evtetro.WMS.Sync.Helpers;
using Evtetro.WMS.Sync.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using XLabs.Ioc;
using FreezeItem = Evtetro.WMS.Desktop.DataAccess.FreezeItem;
using ItemLotSerial = Evtetro.WMS.Sync.Model.ItemLotSerial;
using PurchaseOrderItem = Evtetro.WMS.Sync.Model.PurchaseOrderItem;

namespace Evtetro.WMS.Sync.Services
{
    /// <summary>
    /// The members of the offline mapper that its dispatcher and the other pieces call and that no piece holds:
    /// batch mode's answers from the device's local tables (see IDataAsyncService).
    /// </summary>
    public partial class Offline100Mapper
    {
        /// <summary>
        /// The three services are resolved through the XLabs resolver at construction, so they must
        /// be registered before a mapper is created. Every query below goes through _dataService.
        /// </summary>
        public Offline100Mapper()
        {
            _dataService = Resolver.Resolve<IDataAsyncService>();
            _deviceService = Resolver.Resolve<IDeviceService>();
            _currentService = Resolver.Resolve<ICurrentService>();
        }

        #region Sending
        // The user's collected lines of every screen, as the launcher and the login see them.

        /// <summary>
        /// Populate/GetUnPostedTransaction: per transaction code with lines of the user, HeaderCountBC = headers still collected
        /// (Processing 1), HeaderCountCE = headers sent and waiting for the upload (Processing 2).
        /// </summary>
        public async Task<Lookup<UnpostedTransaction>> GetUnPostedTransaction(NameValueCollection param)
        {
            // This request names the user masUserID, while CommonProceed and ProceedTransaction
            // read userID.
            string companyCode = param["companyCode"], userId = param["masUserID"];
            var response = new Lookup<UnpostedTransaction>();
            try
            {
                // Args bind in the order of the ? marks: company and user first build the record
                // ID "company||user||code", then the same two filter the rows. A header is the
                // line's OrderNo, or its BatchNo when OrderNo is empty; lines with neither share
                // the header ''. Example: three Processing 1 lines on order A and one Processing 2
                // line on order B give HeaderCountBC 1 and HeaderCountCE 1. The having clause
                // drops codes whose lines are all proceeded.
                response.RecordList = await _dataService.QueryString<UnpostedTransaction>(@"select ? || '||' || ? || '||' || BCTransactionCode as ID, CompanyCode, BCTransactionCode as TransactionCode,
                    count(distinct case when Processing = 1 then coalesce(nullif(OrderNo, ''), BatchNo, '') end) as HeaderCountBC,
                    count(distinct case when Processing = 2 then coalesce(nullif(OrderNo, ''), BatchNo, '') end) as HeaderCountCE
                    from PopulateMaster where CompanyCode = ? and MasUserID = ? and Processing in (1, 2) group by CompanyCode, BCTransactionCode
                    having HeaderCountBC > 0", companyCode, userId, companyCode, userId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // On failure RecordList stays as constructed, so the caller sees no transactions
                // together with the error.
                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Populate/GetUnPostedTranCount: Int32Value = the user's lines of tranCode (0: all) still collected.
        /// </summary>
        public async Task<ResponseSet> GetUnPostedTranCount(NameValueCollection param)
        {
            var response = new ResponseSet();
            try
            {
                // tranCode is bound twice: as 0 it satisfies (? = 0 or …) and counts every code,
                // otherwise it must equal BCTransactionCode. Lines are counted, not headers, and
                // only those with Processing 1.
                response.Int32Value = await _dataService.ExecuteIntAsync("select count(*) from PopulateMaster where CompanyCode = ? and MasUserID = ? and (? = 0 or BCTransactionCode = ?) and Processing = 1",
                    param["companyCode"], param["masUserID"], param["tranCode"].NullToZeroInt(), param["tranCode"].NullToZeroInt()).ConfigureAwait(false);
                response.BooleanValue = true;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Populate/CommonProceed: sends every line the user collected, each screen's lines as its own Proceed does.
        /// </summary>
        public async Task<ResponseSet> CommonProceed(NameValueCollection param)
        {
            // The user comes from userID here, unlike GetUnPostedTransaction's masUserID.
            string companyCode = param["companyCode"], userId = param["userID"];
            var report = new List<string>();
            var response = new ResponseSet { BooleanValue = true };
            // The list of method and code pairs is read once, before any update, so the loop works
            // on the lines that were pending when it started.
            foreach (var method in await _dataService.QueryString<PopulateMaster>("select distinct MethodName, BCTransactionCode from PopulateMaster where CompanyCode = ? and MasUserID = ? and Processing = 1",
                companyCode, userId).ConfigureAwait(false))
            {
                var result = await ProceedTransaction(companyCode, userId, method.MethodName).ConfigureAwait(false);
                // A single failing method makes the whole answer false. Each method's error text
                // is appended in turn, so several failures all appear.
                response.BooleanValue &= result.BooleanValue;
                response.ErrorDescription += result.ErrorDescription;
                // One report entry for each method and code pair, with the count of lines that
                // ProceedTransaction closed.
                report.Add($"Transaction {method.BCTransactionCode}: {result.Int32Value} line(s) sent.");
            }
            // Int32Value counts the pairs handled, not the lines sent.
            response.Int32Value = report.Count;
            // An empty report means the user had no Processing 1 lines at all.
            response.StringValue = report.Count == 0 ? "There was no data to send." : string.Join("\n", report);
            return response;
        }
        #endregion

        #region Next numbers
        // New lot, serial and pallet numbers: one above the highest number of that prefix the device holds or has collected.

        private async Task<string> NextNumber(string prefix, int length, string sql, params object[] args)
        {
            // Each ID loses its first prefix.Length characters (never more than it has) and the
            // rest is parsed as a long; text that does not parse counts as 0, and no rows at all
            // give 0, so the result is the highest number plus 1. Example: prefix "PL" with IDs
            // "PL00000041" and "PL00000007" gives 41 + 1 = 42. The prefix itself is not checked on
            // each row, so the SQL must select only IDs of that prefix.
            long next = (await _dataService.QueryString<GenericID>(sql, args).ConfigureAwait(false))
                .Select(r => long.TryParse(r.ID.NullToEmptyString().Substring(Math.Min(prefix.Length, r.ID.NullToEmptyString().Length)), out var n) ? n : 0)
                .DefaultIfEmpty(0).Max() + 1;
            // The number is left-padded with zeros to length minus the prefix, and to at least one
            // digit; a longer number is kept whole. Example: "PL", length 10, next 42 gives
            // "PL00000042". With an empty prefix and length 10, "0000000123" on file gives
            // "0000000124".
            return prefix + next.ToString().PadLeft(Math.Max(1, length - prefix.Length), '0');
        }

        /// <summary>
        /// IMRcptItem/GetNextLotSerialNo, POOrder/GetNextMBLotNo and POOrder/GetNextSerial: StringValue = the next lot or serial
        /// number of the item (of any item when none is named), after those on hand and those collected.
        /// </summary>
        public async Task<ResponseSet> GetNextLotSerialNo(NameValueCollection param)
        {
            var response = new ResponseSet();
            try
            {
                // An empty itemCode turns both (? = '' or ItemCode = ?) tests off, so the next
                // number is taken over every item's lots and serials.
                string itemCode = param["itemCode"].NullToEmptyString();
                // The union lists the lots on hand and the Lotsn of lines not yet synced
                // (Processing above 0), so a number just collected is not offered again. The union
                // takes its column name from the first select, so Lotsn values also map to ID.
                // Args repeat company, item, item once for each half.
                response.StringValue = await NextNumber(string.Empty, 10, @"select LotSerialNo as ID from ItemLotSerial where CompanyCode = ? and (? = '' or ItemCode = ?)
                    union select Lotsn from PopulateMaster where CompanyCode = ? and (? = '' or ItemCode = ?) and Processing > 0",
                    param["companyCode"], itemCode, itemCode, param["companyCode"], itemCode, itemCode).ConfigureAwait(false);
                response.BooleanValue = true;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Pallet/GetNextPalletByType: StringValue = the type followed by the next number of that type, as long as the company's pallet numbers.
        /// </summary>
        public async Task<ResponseSet> GetNextPalletByType(NameValueCollection param)
        {
            var response = new ResponseSet();
            try
            {
                // The type is uppercased and is also the number's prefix. SQLite's like compares
                // ASCII letters without case, so "pl" on file still matches "PL".
                string type = param["palletType"].NullToEmptyString().ToUpper();
                // CompanySetup can find no company, and a company can lack a pallet setup; either
                // way pallet numbers are taken as 10 characters long.
                int length = CompanySetup(param["companyCode"])?.PalletSetup?.PalletLength ?? 10;
                // Only pallet IDs that begin with the type are considered. Example: type "PL",
                // PL00000041 on file, length 10 gives "PL00000042".
                response.StringValue = await NextNumber(type, length, "select PalletID as ID from Pallet where CompanyCode = ? and PalletID like ? || '%'",
                    param["companyCode"], type).ConfigureAwait(false);
                response.BooleanValue = true;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Pallet/CreateNewPallet: the pallet is kept (or moved) in the warehouse and bin; StringValue = its number.
        /// </summary>
        public async Task<ResponseSet> CreateNewPallet(NameValueCollection param)
        {
            // The bin and pallet ID are uppercased before any lookup, so the pallet is stored and
            // returned in upper case.
            string companyCode = param["companyCode"], warehouseCode = param["warehouseCode"], binCode = param["binID"].NullToEmptyString().ToUpper();
            string palletID = param["palletId"].NullToEmptyString().ToUpper();
            var response = new ResponseSet();
            try
            {
                // The bin must be a MultiBin row only when the warehouse is multi-bin; in any
                // other warehouse any bin text, the empty one included, is accepted.
                if (await _dataService.IsMultiBinEnabled4Whse(companyCode, warehouseCode).ConfigureAwait(false) &&
                    await _dataService.ExecuteIntAsync("select count(*) from MultiBin where CompanyCode = ? and WarehouseCode = ? and BinLocation = ?", companyCode, warehouseCode, binCode).ConfigureAwait(false) == 0)
                {
                    response.ErrorDescription = $"Bin {binCode} is not valid in warehouse {warehouseCode}.";
                    return response;
                }
                // The first stored row of the pallet is reused, keeping its type and description;
                // for a new pallet a row is built with the ID "PalletID||Company" and the
                // requested type.
                var pallet = (await _dataService.QueryString<Pallet>("select * from Pallet where CompanyCode = ? and PalletID = ?", companyCode, palletID).ConfigureAwait(false)).FirstOrDefault()
                    ?? new Pallet { ID = $"{palletID}||{companyCode}", CompanyCode = companyCode, PalletID = palletID, PalletType = param["palletType"].NullToEmptyString().ToUpper() };
                pallet.WarehouseCode = warehouseCode;
                pallet.BinLocation = binCode;
                // An empty palletDesc keeps the description already on the row.
                pallet.PalletDesc = param["palletDesc"].IsNullOrEmpty() ? pallet.PalletDesc : param["palletDesc"];
                // Deleting and then inserting by ID writes the row the same way whether the pallet
                // existed or is new.
                await _dataService.ExecuteQuery("delete from Pallet where ID = ?", pallet.ID).ConfigureAwait(false);
                await _dataService.ExecuteQuery("insert into Pallet (ID, PalletID, PalletType, PalletDesc, WarehouseCode, CompanyCode, BinLocation) values (?, ?, ?, ?, ?, ?, ?)",
                    pallet.ID, pallet.PalletID, pallet.PalletType, pallet.PalletDesc, pallet.WarehouseCode, pallet.CompanyCode, pallet.BinLocation).ConfigureAwait(false);
                response.BooleanValue = true;
                // Returns the uppercased pallet ID that was stored.
                response.StringValue = palletID;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Delete/UpdateBoxInReview: moves the user's collected line (detailKey), or the lines of a box (frompackageNo), to toPackageNo.
        /// </summary>
        public async Task<ResponseSet> UpdateBoxInReview(NameValueCollection param)
        {
            var response = new ResponseSet();
            try
            {
                // detailKey, when given, picks one collected line by its ID read as text; when it
                // is empty, the whole box frompackageNo is moved.
                string detailKey = param["detailKey"].NullToEmptyString();
                response.Int32Value = await _dataService.ExecuteQuery(@"update PopulateMaster set PackageNo = ? where CompanyCode = ? and MasUserID = ? and Processing = 1
                    and (? <> '' and cast(ID as text) = ? or ? = '' and ifnull(PackageNo, '') = ?)",
                    param["toPackageNo"], param["companyCode"], param["userID"], detailKey, detailKey, detailKey, param["frompackageNo"].NullToEmptyString()).ConfigureAwait(false);
                // Success means at least one line changed; zero rows comes back false with a
                // message.
                response.BooleanValue = response.Int32Value > 0;
                response.ErrorDescription = response.BooleanValue ? null : "No collected line matches.";
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }
            return response;
        }
        #endregion

        #region Receipts
        // Batch mode's answers for receiving (inventory receipts and PO receipts), the item and bin validations and look-ups of the I/M screens and the inquiry, and the collected lines' quantities, proceed and import status.
        // A PO line's received quantity: Sage's, plus what is collected on the device for the line and not synced yet.
        private const string POLineReceivedSql = @"(ifnull(i.QuantityReceived, 0) + (select ifnull(sum(pm.Qty), 0) from PopulateMaster pm
            where pm.CompanyCode = i.CompanyCode and pm.PurchaseOrderNo || '||' || pm.CompanyCode = i.PurchaseOrderNo and pm.LineKey = i.LineKey
            and pm.BCTransactionCode = 31 and pm.Processing > 0))";

        #region Items

        /// <summary>
        /// ItemInquiry, IMRcptItem, IMTrx and IMIssue ValidateItem: the item (by GS1 device id, code or alias) with its quantities
        /// in the warehouse ("from|to" for transfers). Unknown: "Invalid item." for the inquiry (no tranCode), no record otherwise.
        /// </summary>
        public async Task<Lookup<ItemInfoSet>> ValidateItem(NameValueCollection param)
        {
            // The dispatcher's key names are used as they stand; the item can be named by
            // deviceID, itemCode or aliasItemCode.
            string companyCode = param["companyCode"];
            // "from|to" splits into two warehouses for transfers. Without a '|' there is one
            // element, which serves as the only warehouse.
            string[] warehouses = param["warehouseCode"].NullToEmptyString().Split('|');
            var response = new Lookup<ItemInfoSet>();

            try
            {
                // The GS1 device id is tried first, then itemCode, then aliasItemCode; null means
                // none of them names an item.
                string itemCode = await LookupItemCode(companyCode, param["deviceID"], param["itemCode"], param["aliasItemCode"]).ConfigureAwait(false);
                if (itemCode != null)
                {
                    // Quantities and the item's own multi-bin flag come from the first (from)
                    // warehouse.
                    response.RecordList = await ItemInfoOf(companyCode, warehouses[0], itemCode).ConfigureAwait(false);
                    if (warehouses.Length > 1)
                    {
                        // For a transfer, the destination warehouse's flag is set on every record
                        // as MultiBinDisabledTo.
                        bool multiBinTo = await IsMultiEnabled4Item(companyCode, itemCode, warehouses[1]).ConfigureAwait(false);
                        response.RecordList.ForEach(i => i.MultiBinDisabledTo = !multiBinTo);
                    }
                }

                // Only a request without tranCode (the inquiry) gets "Invalid item."; the
                // transaction screens get an empty list and decide for themselves.
                if (!response.RecordList.Any() && param["tranCode"] == null)
                {
                    response.ErrorDescription = "Invalid item.";
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// ItemInquiry/BinItemLookup: the items in a bin, one record per item and pallet holding some.
        /// </summary>
        public async Task<Lookup<ItemInfoSet>> BinItemLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string binCode = param["binCode"];
            var response = new Lookup<ItemInfoSet>();

            try
            {
                // Stock is grouped by item and pallet, with a null pallet read as ''. Lot rows
                // with zero quantity are left out before the sums.
                var rows = await _dataService.QueryString<PalletItemLookup>(@"select ItemCode, ifnull(PalletID, '') as PalletId, sum(QuantityOnHand) as QuantityOnHand
                    from ItemLotSerial where CompanyCode = ? and WarehouseCode = ? and BinLocation = ? and QuantityOnHand <> 0
                    group by ItemCode, ifnull(PalletID, '') order by ItemCode", companyCode, warehouseCode, binCode).ConfigureAwait(false);

                foreach (var row in rows)
                {
                    // ItemInfoOf supplies descriptions, units and flags. Stock whose item has no
                    // Item row still gets a bare record carrying just the company and code.
                    var item = (await ItemInfoOf(companyCode, warehouseCode, row.ItemCode).ConfigureAwait(false)).FirstOrDefault()
                        ?? new ItemInfoSet { CompanyCode = companyCode, ItemCode = row.ItemCode };
                    // ItemInfoOf's quantity covers the whole warehouse; it is replaced here with
                    // this bin and pallet's sum.
                    item.QuantityOnHand = row.QuantityOnHand;
                    // Stock that is on no pallet gets a null Pallet.
                    item.Pallet = row.PalletId.IsNullOrEmpty() ? null : new PalletInfoSet { PalletID = row.PalletId, WarehouseCode = warehouseCode, BinLocation = binCode };
                    response.RecordList.Add(item);
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// IMRcptItem/{co}/ItemLookupPaged: a page of the items in the warehouse whose code or description holds the filter
        /// (with a bin or pallet: only those in it), Quantity = their quantity on hand there.
        /// </summary>
        public async Task<Lookup<ItemLookup>> GetItemLookupPagedAsync(NameValueCollection param)
        {
            var response = new Lookup<ItemLookup>();

            try
            {
                // A null filter becomes "%%", which matches every item code.
                var records = await ItemLookupsOf(param["companyCode"], param["warehouseCode"], param["filter"], param["binCode"], param["palletID"]).ConfigureAwait(false);
                // Negative stock is removed before paging, so TotalCount leaves it out as well.
                if (param["excludeNegQtyOnHand"].NullToBool())
                {
                    records.RemoveAll(r => r.Quantity < 0);
                }

                // The paged result replaces the response; an exception thrown above leaves the
                // empty one.
                response = PageOf(records, param);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// IMRcptItem/ItemLookup: the items in the warehouse with their quantity on hand there.
        /// </summary>
        public async Task<Lookup<ItemLookup>> GetItemLookupAsync(NameValueCollection param)
        {
            var response = new Lookup<ItemLookup>();

            try
            {
                // No filter, bin or pallet: every item stocked in the warehouse, including those
                // with zero on hand.
                response.RecordList = await ItemLookupsOf(param["companyCode"], param["warehouseCode"], null, null, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// The item's valuation code as Item.Valuation holds it ("1" standard … "5" lot, "6" serial); null for an unknown item.
        /// </summary>
        public async Task<string> GetItemValuation(string companyCode, string itemCode)
        {
            try
            {
                // ExecuteStringAsync gives null when the item has no row. An exception is only
                // written to the console, so the caller also gets null.
                return await _dataService.ExecuteStringAsync("select Valuation from Item where CompanyCode = ? and ItemCode = ?", companyCode, itemCode).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Console.WriteLine("GetItemValuation for {0} error:{1}", itemCode, e.Message);
            }

            return null;
        }

        // The item code that the GS1 device id, or else the first of the codes (an item code, or an alias of one item only), stands for.
        private async Task<string> LookupItemCode(string companyCode, string deviceID, params string[] codes)
        {
            // A device id that finds no item becomes null, so that the codes below are still
            // tried.
            string itemCode = deviceID.IsNullOrEmpty() ? null : (await GetItem4DeviceID(companyCode, deviceID).ConfigureAwait(false)).NullToEmptyString().EmptyStringToNull();
            // Codes are tried in the order given and empty ones are skipped. Once an item is
            // found, ?? short-circuits and no further query runs.
            foreach (var code in codes.Where(c => !c.IsNullOrEmpty()))
            {
                // The first branch matches the code as an item; the second matches it as an alias,
                // and the having clause keeps an alias only when it points to one item. Example:
                // alias "BOX12" of items A and B yields no row, so the next code is tried. limit 1
                // keeps a single row.
                itemCode = itemCode ?? await _dataService.ExecuteStringAsync(@"select ItemCode from Item where CompanyCode = ? and ItemCode = ?
                    union all select max(ItemCode) from AliasItem where CompanyCode = ? and AliasItemNo = ? group by AliasItemNo having count(distinct ItemCode) = 1
                    limit 1", companyCode, code, companyCode, code).ConfigureAwait(false);
            }

            return itemCode;
        }

        // The item with its quantities in the warehouse (none when the company has no such item).
        private async Task<List<ItemInfoSet>> ItemInfoOf(string companyCode, string warehouseCode, string itemCode)
        {
            // The warehouse is bound twice, for the quantity subquery and the ItemWarehouse join,
            // then come the company and item. The left join still returns an item with no
            // ItemWarehouse row, with null warehouse fields. QuantityOnHand is summed from
            // ItemLotSerial, not read from ItemWarehouse.
            var items = await _dataService.QueryString<ItemInfoSet>(@"select it.ID, it.CompanyCode, it.ItemCode, it.ItemCodeDesc, it.Valuation, it.ProductType, it.ProductLine,
                    it.StandardUnitOfMeasure, it.SalesUnitOfMeasure, it.SalesUMConvFctr, it.PurchaseUnitOfMeasure, it.PurchaseUMConvFctr, it.InActiveItem,
                    it.StandardUnitCost, it.StandardUnitPrice, it.LastSoldDate, it.LastReceiptDate, it.InventoryCycle as Cycle,
                    it.TrackLotSerialExpirationDates, it.RequireExpirationDate, it.CalculateExpDateBasedOn, it.NumberUntilExpiration,
                    iw.BinLocation as WhseBinLocation, iw.BinLocation as PrimaryBin, iw.QuantityOnPurchaseOrder as QuantityOnPO, iw.QuantityOnSalesOrder as QuantityOnSO,
                    iw.QuantityOnBackOrder as QuantityOnBO, iw.QuantityInShipping, iw.ReorderPointQty, iw.AverageCost as AverageUnitCost, iw.LastPhysicalCountDate as LastPhysCountDate,
                    (select ifnull(sum(s.QuantityOnHand), 0) from ItemLotSerial s where s.CompanyCode = it.CompanyCode and s.ItemCode = it.ItemCode and s.WarehouseCode = ?) as QuantityOnHand
                from Item it left join ItemWarehouse iw on iw.CompanyCode = it.CompanyCode and iw.ItemCode = it.ItemCode and iw.WarehouseCode = ?
                where it.CompanyCode = ? and it.ItemCode = ?", warehouseCode, warehouseCode, companyCode, itemCode).ConfigureAwait(false);

            foreach (var item in items)
            {
                // Each record's multi-bin flag is the inverse of IsMultiEnabled4Item for this
                // warehouse.
                item.MultiBinDisabled = !await IsMultiEnabled4Item(companyCode, item.ItemCode, warehouseCode).ConfigureAwait(false);
            }

            return items;
        }

        // The company's items (in the warehouse when one is given) whose code or description holds the filter; Quantity = on hand
        // in the warehouse (and bin, pallet). With a bin or pallet only the items that are in it.
        private async Task<List<ItemLookup>> ItemLookupsOf(string companyCode, string warehouseCode, string filter, string binCode, string palletID)
        {
            // The NullToEmptyString calls give empty strings, which turn off the matching (? = ''
            // or …) tests: no warehouse, bin or pallet restriction. like "%{filter}%" is a
            // contains test, and a null filter gives "%%".
            string wh = warehouseCode.NullToEmptyString(), bin = binCode.NullToEmptyString(), pallet = palletID.NullToEmptyString(), like = $"%{filter}%";
            // Args follow the ? marks in order: the warehouse echoed as a column, then company,
            // warehouse twice, bin twice and pallet twice for the stock subquery, then company and
            // like twice for the item filter, then warehouse, company and warehouse for the
            // ItemWarehouse test. Quantity is 0 for an item with no matching stock rows.
            var records = await _dataService.QueryString<ItemLookup>(@"select it.ID, it.ItemCode, it.ItemCodeDesc as ItemDescription, it.CompanyCode, it.Valuation, ? as WarehouseCode,
                    it.StandardUnitOfMeasure as UOM, it.InActiveItem as InactiveItem, ifnull(q.Quantity, 0) as Quantity
                from Item it left join (select ItemCode, sum(QuantityOnHand) as Quantity from ItemLotSerial where CompanyCode = ? and (? = '' or WarehouseCode = ?)
                    and (? = '' or BinLocation = ?) and (? = '' or ifnull(PalletID, '') = ?) group by ItemCode) q on q.ItemCode = it.ItemCode
                where it.CompanyCode = ? and (it.ItemCode like ? or ifnull(it.ItemCodeDesc, '') like ?)
                    and (? = '' or it.ItemCode in (select ItemCode from ItemWarehouse where CompanyCode = ? and WarehouseCode = ?))
                order by it.ItemCode",
                wh, companyCode, wh, wh, bin, bin, pallet, pallet, companyCode, like, like, wh, companyCode, wh).ConfigureAwait(false);

            // With a bin or pallet, items with zero there are dropped, so only items present in it
            // remain; negative quantities stay.
            if (bin != string.Empty || pallet != string.Empty)
            {
                records.RemoveAll(r => r.Quantity == 0);
            }

            return records;
        }

        // One page of a paged look-up: currentPage from 0, pageSize below 1 = all.
        private static Lookup<T> PageOf<T>(List<T> records, NameValueCollection param) where T : new()
        {
            // A negative page is clamped to 0.
            int page = Math.Max(0, param["currentPage"].NullToZeroInt());
            int size = param["pageSize"].NullToZeroInt();
            // TotalCount counts every record before paging. Example: 25 records, currentPage 2,
            // pageSize 10 gives records 20 to 24 and TotalCount 25.
            return new Lookup<T>
            {
                RecordList = size < 1 ? records : records.Skip(page * size).Take(size).ToList(),
                TotalCount = records.Count,
                CurrentPage = page,
            };
        }

        #endregion

        #region Bins

        /// <summary>
        /// IMRcptBin/BinLookup and InquiryBinLookup: the warehouse's bins with the quantity they hold, without the on-the-way bins
        /// (unless excludeOTWBins=false) and, with excludePutAwayBin, without the bins closed to put-away.
        /// </summary>
        public async Task<Lookup<BinLookupMicro>> BinLookup(NameValueCollection param)
        {
            var response = new Lookup<BinLookupMicro>();

            try
            {
                // A null binID turns the bin test off, so every bin of the warehouse is listed.
                response.RecordList = await ReceivingBins(param, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// IMRcptBin/ValidateBin and ValidateInquiryBin: BooleanValue = binID is one of the bins BinLookup lists.
        /// </summary>
        public async Task<ResponseSet> ValidateBin(NameValueCollection param)
        {
            var response = new ResponseSet();

            try
            {
                // An empty binID is passed as '' and not null, so it matches only a bin whose code
                // is empty.
                response.BooleanValue = (await ReceivingBins(param, param["binID"].NullToEmptyString()).ConfigureAwait(false)).Any();
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        // The bins of BinLookup (just binID's when one is given).
        private Task<List<BinLookupMicro>> ReceivingBins(NameValueCollection param, string binID)
        {
            // On-the-way bins are excluded unless excludeOTWBins is literally "false" in any case;
            // a missing parameter excludes them.
            bool excludeOTW = !param["excludeOTWBins"].NullToEmptyString().Equals("false", StringComparison.OrdinalIgnoreCase);
            bool excludePutAway = param["excludePutAwayBin"].NullToBool();
            // The two flags are bound as booleans, which sqlite-net stores as 1 and 0, so (? = 0
            // or …) applies a filter only when its flag is true. On-the-way bins are those with
            // LocationType 'W'. QtyOnHand sums every item's stock in the bin.
            return _dataService.QueryString<BinLookupMicro>(@"select b.BinLocation as ID, b.CompanyCode, b.BinLocation as BinID, b.BinLocationDesc as Details,
                    (select ifnull(sum(s.QuantityOnHand), 0) from ItemLotSerial s where s.CompanyCode = b.CompanyCode and s.WarehouseCode = b.WarehouseCode and s.BinLocation = b.BinLocation) as QtyOnHand
                from MultiBin b where b.CompanyCode = ? and b.WarehouseCode = ? and (? is null or b.BinLocation = ?)
                    and (? = 0 or ifnull(b.LocationType, '') <> 'W') and (? = 0 or ifnull(b.DisablePutAway, '') <> 'Y')
                order by b.BinLocation", param["companyCode"], param["warehouseCode"], binID, binID, excludeOTW, excludePutAway);
        }

        /// <summary>
        /// ItemInquiry/BinLookup: the bins (and pallets) holding the item (lotSerialNo: that lot or serial), with quantities;
        /// bins holding none only with showZeroQtyBins=true.
        /// </summary>
        public async Task<Lookup<BinQtyAllocated>> SYMENEX_BinLookup(NameValueCollection param)
        {
            // companyCode1 takes precedence over companyCode when both are sent.
            string companyCode = param["companyCode1"] ?? param["companyCode"];
            string lotSerialNo = param["lotSerialNo"].NullToEmptyString();
            var response = new Lookup<BinQtyAllocated>();

            try
            {
                // showZeroQtyBins binds as 1 or 0: 1 makes (? or …) true for every row, 0 keeps
                // only rows with stock. Rows group by bin and pallet (null as ''). The left join
                // keeps stock in bins that have no MultiBin row, with an empty description.
                response.RecordList = await _dataService.QueryString<BinQtyAllocated>(@"select s.BinLocation as BinID, ifnull(s.PalletID, '') as PalletID,
                        sum(s.QuantityOnHand) as QtyOnHand, sum(s.QuantityAllocated) as QtyAllocated, ifnull(b.BinLocationDesc, '') as BinDescription
                    from ItemLotSerial s left join MultiBin b on b.CompanyCode = s.CompanyCode and b.WarehouseCode = s.WarehouseCode and b.BinLocation = s.BinLocation
                    where s.CompanyCode = ? and s.WarehouseCode = ? and s.ItemCode = ? and (? = '' or s.LotSerialNo = ?) and (? or s.QuantityOnHand <> 0)
                    group by s.BinLocation, ifnull(s.PalletID, '') order by s.BinLocation",
                    companyCode, param["warehouseCode"], param["itemCode"], lotSerialNo, lotSerialNo, param["showZeroQtyBins"].NullToBool()).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// ItemInquiry/ValidateBin: "Invalid Bin." unless binID is a bin of the warehouse; else one record with what the bin holds
        /// of the item (and lot/serial, pallet when given).
        /// </summary>
        public async Task<Lookup<BinQtyAllocated>> SYMENEX_ValidateBin(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string binID = param["binID"];
            string itemCode = param["itemCode"].NullToEmptyString(), lotSerialNo = param["lotSerialNo"].NullToEmptyString(), palletID = param["palletID"].NullToEmptyString();
            var response = new Lookup<BinQtyAllocated>();

            try
            {
                // ifnull turns a missing description into '', so a null result can only mean that
                // the bin has no row.
                string binDescription = await _dataService.ExecuteStringAsync("select ifnull(BinLocationDesc, '') from MultiBin where CompanyCode = ? and WarehouseCode = ? and BinLocation = ?",
                    companyCode, warehouseCode, binID).ConfigureAwait(false);
                if (binDescription == null)
                {
                    response.ErrorDescription = "Invalid Bin.";
                    return response;
                }

                // An aggregate with no group by always returns exactly one row, and ifnull makes
                // its sums 0 when nothing matches. The bin, pallet and description are echoed as
                // columns. Empty item, lot and pallet values turn their tests off.
                response.RecordList = await _dataService.QueryString<BinQtyAllocated>(@"select ? as BinID, ? as PalletID, ? as BinDescription,
                        ifnull(sum(QuantityOnHand), 0) as QtyOnHand, ifnull(sum(QuantityAllocated), 0) as QtyAllocated
                    from ItemLotSerial where CompanyCode = ? and WarehouseCode = ? and BinLocation = ? and (? = '' or ItemCode = ?)
                        and (? = '' or LotSerialNo = ?) and (? = '' or ifnull(PalletID, '') = ?)",
                    binID, palletID, binDescription, companyCode, warehouseCode, binID, itemCode, itemCode, lotSerialNo, lotSerialNo, palletID, palletID).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// ItemInquiry/ValidateBin with a pallet: the bin validated for the item on that pallet (what it holds of it there).
        /// </summary>
        public Task<Lookup<BinQtyAllocated>> ItemValidateBin(NameValueCollection param)
        {
            // The pallet filter rides in param["palletID"], so the same query answers both calls.
            return SYMENEX_ValidateBin(param);
        }

        #endregion

        #region Collected lines

        /// <summary>
        /// What is collected (and not synced) of the item by the method's transactions; orderNo narrows to one order
        /// (its sales or purchase order, or for transfers the warehouse moved to).
        /// </summary>
        public async Task<decimal> GetQtyCollected4Item(string orderNo, string itemCode, string companyCode, string methodName, ExtensionMethods.TransactionCode tranCode)
        {
            try
            {
                // orderNo is compared with three columns at once: a sales order, a purchase order
                // or a transfer's destination warehouse. An empty orderNo counts every line of the
                // item, method and code not yet synced. The sum of no lines reads as 0.
                return await _dataService.ExecuteDecimalAsync(@"select sum(Qty) from PopulateMaster where CompanyCode = ? and ItemCode = ? and MethodName = ?
                    and BCTransactionCode = ? and Processing > 0 and (? = '' or ? in (OrderNo, PurchaseOrderNo, ToWarehouseCode))",
                    companyCode, itemCode, methodName, (int)tranCode, orderNo.NullToEmptyString(), orderNo.NullToEmptyString()).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Console.WriteLine("GetQtyCollected4Item for {0} error:{1}", itemCode, e.Message);
            }

            // Errors are only written to the console, so a failed query looks like nothing
            // collected.
            return 0;
        }

        /// <summary>
        /// What is collected (and not synced) of each lot/serial of the item in the warehouse (and bin, order when given)
        /// by the transactions of tranCode: LotSerialNo with QtyOnHand = the quantity collected.
        /// </summary>
        public async Task<List<LotSnLookup>> GetLotSerialQtyCollected(string companyCode, string warehouseCode, string itemCode, string binCode, int tranCode, string orderNo)
        {
            try
            {
                // Lines without a lot are skipped. QtyOnHand carries the collected quantity. Empty
                // bin and order turn their tests off. The method name plays no part, unlike
                // GetQtyCollected4Item.
                return await _dataService.QueryString<LotSnLookup>(@"select Lotsn as LotSerialNo, sum(Qty) as QtyOnHand from PopulateMaster
                    where CompanyCode = ? and WarehouseCode = ? and ItemCode = ? and BCTransactionCode = ? and Processing > 0
                        and (? = '' or BinLocation = ?) and (? = '' or OrderNo = ?) and ifnull(Lotsn, '') <> ''
                    group by Lotsn", companyCode, warehouseCode, itemCode, tranCode,
                    binCode.NullToEmptyString(), binCode.NullToEmptyString(), orderNo.NullToEmptyString(), orderNo.NullToEmptyString()).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Console.WriteLine("GetLotSerialQtyCollected for {0} error:{1}", itemCode, e.Message);
            }

            return new List<LotSnLookup>();
        }

        /// <summary>
        /// The Proceed*Tran calls: closes the user's collected lines of the method (Processing 1 -> 2, to be synced).
        /// </summary>
        public Task<ResponseSet> ProceedTransaction(NameValueCollection param, string methodName)
        {
            // The user is taken from userID.
            return ProceedTransaction(param["companyCode"], param["userID"], methodName);
        }

        /// <summary>
        /// Closes the user's collected lines of the method (Processing 1 -> 2): BooleanValue = done, Int32Value = lines closed.
        /// </summary>
        public async Task<ResponseSet> ProceedTransaction(string companyCode, string userId, string methodName)
        {
            var response = new ResponseSet();

            try
            {
                // Only Processing 1 lines move to 2. Int32Value is the number of rows changed, so
                // a second call for the same method reports 0 and is still a success.
                response.Int32Value = await _dataService.ExecuteQuery("update PopulateMaster set Processing = 2 where CompanyCode = ? and MasUserID = ? and MethodName = ? and Processing = 1",
                    companyCode, userId, methodName).ConfigureAwait(false);
                response.BooleanValue = true;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Utilities/GetUserTranImportStatus: of the user's lines of tranCode, Int32Value = those not imported yet (collected
        /// or closed, waiting for the sync), Int64Value = those rejected (Processing below 0).
        /// </summary>
        public async Task<ResponseSet> GetUserTranImportStatus(NameValueCollection param)
        {
            var response = new ResponseSet();

            try
            {
                // The text ends with "Processing " so that each call can append its own
                // comparison.
                const string sql = "select count(*) from PopulateMaster where CompanyCode = ? and MasUserID = ? and BCTransactionCode = ? and Processing ";
                // NameValueCollection looks keys up without case by default, so "userId" also
                // finds a "userID" parameter. The same args array serves both queries.
                object[] args = { param["companyCode"], param["userId"], param["tranCode"].NullToZeroInt() };
                // Above 0 covers both collected (1) and proceeded (2) lines.
                response.Int32Value = await _dataService.ExecuteIntAsync(sql + "> 0", args).ConfigureAwait(false);
                // Below 0 counts the rejected lines.
                response.Int64Value = await _dataService.ExecuteLongAsync(sql + "< 0", args).ConfigureAwait(false);
                response.BooleanValue = true;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Utilities/GetUserImportStatus: Int32Value = the user's headers (transaction and order or batch) waiting for import,
        /// Int64Value = the user's lines rejected (Processing below 0).
        /// </summary>
        public async Task<ResponseSet> GetUserImportStatus(NameValueCollection param)
        {
            var response = new ResponseSet();

            try
            {
                // Each header is the code plus the line's first non-empty value of OrderNo,
                // PurchaseOrderNo and BatchNo. Example: lines (11, batch B7), (11, batch B7) and
                // (31, PO5) give "11|B7" and "31|PO5", so 2.
                response.Int32Value = await _dataService.ExecuteIntAsync(@"select count(distinct BCTransactionCode || '|' || coalesce(nullif(OrderNo, ''), nullif(PurchaseOrderNo, ''), BatchNo, ''))
                    from PopulateMaster where CompanyCode = ? and MasUserID = ? and Processing > 0", param["companyCode"], param["userId"]).ConfigureAwait(false);
                // Rejected lines are counted one by one, not by header.
                response.Int64Value = await _dataService.ExecuteLongAsync("select count(*) from PopulateMaster where CompanyCode = ? and MasUserID = ? and Processing < 0",
                    param["companyCode"], param["userId"]).ConfigureAwait(false);
                response.BooleanValue = true;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        #endregion

        #region Inventory receipts

        /// <summary>
        /// IMRcptItem/ValidateIMBatch: BooleanValue = an I/M batch (transfers, issues, receipts, adjustments) with lines collected
        /// on the device; StringValue its owner (Int32Value -999: a batch of that user), String2Value its comment.
        /// </summary>
        public async Task<ResponseSet> ValidateIMBatch(NameValueCollection param)
        {
            var response = new ResponseSet();

            try
            {
                // Ordering by ID with limit 1 takes the batch's earliest unsynced line; its user
                // and comment stand for the batch. Rejected lines do not count.
                var batch = await _dataService.QueryStringNonList<PopulateMaster>(@"select MasUserID, BatchComment from PopulateMaster
                    where CompanyCode = ? and BatchNo = ? and BCTransactionCode in (11, 12, 14, 19) and Processing > 0 order by ID limit 1",
                    param["companyCode"], param["batchNo"]).ConfigureAwait(false);
                // Null means no line of those codes has this batch number.
                if (batch != null)
                {
                    response.BooleanValue = true;
                    // A null MasUserID becomes '', which then sets Int32Value to 0.
                    response.StringValue = batch.MasUserID.NullToEmptyString();
                    response.String2Value = batch.BatchComment.NullToEmptyString();
                    // The -999 flag is set only when the batch has a recorded owner.
                    response.Int32Value = response.StringValue.IsNullOrEmpty() ? 0 : -999;
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Populate/PostPopulateRcptTransaction: keeps an inventory receipt line; DecimalValue = what is collected of the item.
        /// </summary>
        public async Task<ResponseSet> PostPopulateRcptTransaction(NameValueCollection param, object content)
        {
            string companyCode = param["companyCode"];
            // Serializing and deserializing turns any body (a JObject or a typed object) into a
            // PopulateMaster by matching property names. This step runs outside the try, so a body
            // that will not convert throws to the caller and does not fill ErrorDescription.
            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            // A company in the body takes precedence over the query's companyCode.
            populateLine.CompanyCode = populateLine.CompanyCode ?? companyCode;
            populateLine.PopulateItemType = "PopulateRcptItem";
            populateLine.MethodName = "PostPopulateRcptTransaction";
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.InventoryReceipts;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            // The line's Comment copies its BatchComment.
            populateLine.Comment = populateLine.BatchComment;
            populateLine.Processing = 1;
            // Only a null Valuation is looked up here; an empty string stays, unlike the PO
            // receipt path, which also replaces empty ones.
            populateLine.Valuation = populateLine.Valuation ?? await GetItemValuation(populateLine.CompanyCode, populateLine.ItemCode);
            ResponseSet response = new ResponseSet();

            try
            {
                // SaveItem inserts only when the line's ID is 0; a body that carries the ID of a
                // stored line updates that line.
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
                response.Int32Value = rows;
                // Read immediately after the save that set it.
                response.ID = _dataService.LastRowId;
                // The new line is already stored, so it is included. An empty OrderNo counts every
                // inventory receipt of the item.
                response.DecimalValue = await GetQtyCollected4Item(populateLine.OrderNo, populateLine.ItemCode, populateLine.CompanyCode, populateLine.MethodName, ExtensionMethods.TransactionCode.InventoryReceipts).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        #endregion

        #region PO receipts

        /// <summary>
        /// Populate/PostPopulatePOTransaction: keeps a PO receipt line (Qty in the PO line's unit of measure);
        /// DecimalValue = the line's quantity received so far, this line included.
        /// </summary>
        public async Task<ResponseSet> PostPopulatePOTransaction(NameValueCollection param, object content)
        {
            string companyCode = param["companyCode"];
            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            populateLine.CompanyCode = populateLine.CompanyCode ?? companyCode;
            // PurchaseOrderNo and OrderNo fill each other, so the PO number sits in both columns;
            // the PO queries read PurchaseOrderNo and the review matches OrderNo.
            populateLine.PurchaseOrderNo = populateLine.PurchaseOrderNo.IsNullOrEmpty() ? populateLine.OrderNo : populateLine.PurchaseOrderNo;
            // Runs after the previous step, so at least one of the two columns was already set.
            populateLine.OrderNo = populateLine.OrderNo.IsNullOrEmpty() ? populateLine.PurchaseOrderNo : populateLine.OrderNo;
            populateLine.PopulateItemType = "PopulatePOItem";
            populateLine.MethodName = "PostPopulatePOTransaction";
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.PurchaseOrder;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Comment = populateLine.BatchComment;
            populateLine.Processing = 1;
            // Both null and empty valuations are looked up from the Item row.
            populateLine.Valuation = populateLine.Valuation.IsNullOrEmpty() ? await GetItemValuation(populateLine.CompanyCode, populateLine.ItemCode) : populateLine.Valuation;
            ResponseSet response = new ResponseSet();

            try
            {
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
                response.Int32Value = rows;
                response.ID = _dataService.LastRowId;
                // Both figures are read after SaveItem, so the line just stored can be included in
                // them.
                response.DecimalValue = await GetPOQtyReceived(populateLine.CompanyCode, populateLine.PurchaseOrderNo, populateLine.ItemCode, populateLine.LineKey).ConfigureAwait(false)
                                        + await GetPOQtyCollected(populateLine.CompanyCode, populateLine.PurchaseOrderNo, populateLine.ItemCode, populateLine.LineKey).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Populate/PostObteTorPopulatePOTransaction: a PO receipt line that carries the vendor lot (UDF_2) and the expiration
        /// date (UDF_1), kept as PostPopulatePOTransaction keeps it (the expiration date from UDF_1 when not given).
        /// </summary>
        public async Task<ResponseSet> PostObteTorPopulatePOTransaction(NameValueCollection param, object content)
        {
            // The body is converted here first so that UDF_1 can be read;
            // PostPopulatePOTransaction converts it again from this PopulateMaster.
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(JsonConvert.SerializeObject(content));
            // An explicit expiration date wins. UDF_1 is parsed with the current culture, and text
            // that is not a date leaves the date unset.
            if (populateLine.ExpirationDate == null && DateTime.TryParse(populateLine.UDF_1, out DateTime expirationDate))
            {
                populateLine.ExpirationDate = expirationDate;
            }

            // All other handling, UDF_2 included, is PostPopulatePOTransaction's.
            return await PostPopulatePOTransaction(param, populateLine).ConfigureAwait(false);
        }

        /// <summary>
        /// POOrder/GetLines4POItem: the purchase order's lines of the item (by GS1 device id, code or alias);
        /// "Purchase Order … not found.", "Item … not found." or "Item … is not on Purchase Order …." otherwise.
        /// </summary>
        public async Task<Lookup<POItemLines>> GetLines4POItem(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string purchaseOrderNo = param["purchaseOrderNo"];
            string itemCode = param["itemCode"];
            string aliasItemCode = param["aliasItemCode"];
            var response = new Lookup<POItemLines>();

            try
            {
                // The PurchaseOrder header is found by its bare number, while its lines are keyed
                // "No||Company" (see PurchaseOrderLines).
                if (await _dataService.ExecuteIntAsync("select count(*) from PurchaseOrder where CompanyCode = ? and PurchaseOrderNo = ?", companyCode, purchaseOrderNo).ConfigureAwait(false) == 0)
                {
                    response.ErrorDescription = $"Purchase Order {purchaseOrderNo} not found.";
                    return response;
                }

                // Null when neither the device id, the code nor the alias names an item.
                string resolved = await LookupItemCode(companyCode, param["deviceID"], itemCode, aliasItemCode).ConfigureAwait(false);
                // The raw code stands in when nothing resolved, so misc item codes ("/…"), which
                // have no Item row, can still match a line when allowMiscItems is set.
                response.RecordList = await PurchaseOrderLines(companyCode, purchaseOrderNo, resolved ?? itemCode.NullToEmptyString(), param["allowMiscItems"].NullToBool()).ConfigureAwait(false);
                if (!response.RecordList.Any())
                {
                    // The message depends on whether the code named an item at all or only missed
                    // this purchase order.
                    response.ErrorDescription = resolved == null ? $"Item {itemCode} not found." : $"Item {resolved} is not on Purchase Order {purchaseOrderNo}.";
                }
                else if (resolved != null)
                {
                    // The alias row is looked up under either code sent, since an alias can arrive
                    // in itemCode as well as in aliasItemCode. limit 1 keeps one row.
                    var alias = await _dataService.QueryStringNonList<Evtetro.WMS.Sync.Model.AliasItem>("select * from AliasItem where CompanyCode = ? and ItemCode = ? and AliasItemNo in (?, ?) limit 1",
                        companyCode, resolved, itemCode.NullToEmptyString(), aliasItemCode.NullToEmptyString()).ConfigureAwait(false);
                    if (alias != null)
                    {
                        // Every line of the item gets the alias's units and description.
                        response.RecordList.ForEach(l => { l.AliasQty = alias.UDF_Alias_Qty; l.AliasDescription = alias.AliasItemDesc; });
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
        /// POOrder/PostLines4POItem (scan each): the lines of the scanned item as GetLines4POItem; when one line takes the scan
        /// as it is (no lot/serial, no bin to ask, not over-received) the scan is kept on it: BooleanValue, DecimalValue = received so far.
        /// </summary>
        public async Task<ResponseRecordList<POItemLines>> PostLines4POItem(NameValueCollection param, object content)
        {
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(JsonConvert.SerializeObject(content));
            var response = new ResponseRecordList<POItemLines>();

            try
            {
                // The body's fields map onto the look-up's parameters: UDF_10 carries the alias,
                // MD_Dist_S1 the GS1 device id, and UDF_9 "1" allows misc items.
                var lines = await GetLines4POItem(new NameValueCollection
                {
                    { "companyCode", populateLine.CompanyCode ?? param["companyCode"] },
                    { "purchaseOrderNo", populateLine.PurchaseOrderNo ?? populateLine.OrderNo },
                    { "itemCode", populateLine.ItemCode },
                    { "aliasItemCode", populateLine.UDF_10 },
                    { "deviceID", populateLine.MD_Dist_S1 },
                    { "allowMiscItems", (populateLine.UDF_9 == "1").ToString() },
                }).ConfigureAwait(false);
                response.RecordList = lines.RecordList;
                response.ErrorDescription = lines.ErrorDescription;

                // Only a single matching line is collected automatically; with none or several,
                // the list goes back and the app asks the user.
                if (lines.RecordList.Count == 1)
                {
                    POItemLines line = lines.RecordList[0];
                    // One scan of an alias counts its units. Example: Qty 1 of an alias with
                    // AliasQty 12 collects 12; AliasQty 0 counts as 1.
                    decimal qty = populateLine.Qty * (line.AliasQty > 0 ? line.AliasQty : 1);
                    // The scan is kept only for an item below lot-numbered valuation (an empty
                    // valuation counts as 0), with a bin when the warehouse is multi-bin, and
                    // within the quantity still open. QuantityReceived already includes collected
                    // lines. Example: ordered 24, received 20, scan 12 leaves 4 open, so the scan
                    // is refused unless AllowOverReceive is set. A refused scan returns the line
                    // with BooleanValue false.
                    if (line.Valuation.NullToZeroInt() < (int)ItemValuation.LotNumbered && (!line.UseMultiBin || !populateLine.BinLocation.IsNullOrEmpty())
                        && (populateLine.AllowOverReceive || line.QuantityOrdered - line.QuantityReceived >= qty))
                    {
                        populateLine.ItemCode = line.ItemCode;
                        populateLine.ItemCodeDesc = line.ItemCodeDesc;
                        populateLine.LineKey = line.LineKey;
                        populateLine.WarehouseCode = line.WarehouseCode;
                        populateLine.Valuation = line.Valuation;
                        // The line's own unit is used when it has one, otherwise the item's
                        // standard unit.
                        populateLine.UOM = line.POLineUnitOfMeasure ?? line.StandardUnitOfMeasure;
                        populateLine.Qty = qty;
                        // Saved through the ordinary PO receipt path, so DecimalValue is that
                        // path's received total.
                        ResponseSet saved = await PostPopulatePOTransaction(param, populateLine).ConfigureAwait(false);
                        response.BooleanValue = saved.BooleanValue;
                        response.DecimalValue = saved.DecimalValue;
                        response.ErrorDescription = saved.ErrorDescription;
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
        /// POOrder/POItemLookup: all the purchase order's lines (misc items with allowMiscItems), received quantities included.
        /// </summary>
        public async Task<Lookup<POItemLines>> POItemLookup(NameValueCollection param)
        {
            var response = new Lookup<POItemLines>();

            try
            {
                // A null item code turns off the (? is null …) test, so every line of the order
                // comes back.
                response.RecordList = await PurchaseOrderLines(param["companyCode"], param["purchaseOrderNo"], null, param["allowMiscItems"].NullToBool()).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// POOrder/PurchaseOrderLookup: a page of the company's open purchase orders whose number or vendor name holds the filter.
        /// </summary>
        public async Task<Lookup<POLookup>> GetPurchaseOrderLookup(NameValueCollection param)
        {
            var response = new Lookup<POLookup>();

            try
            {
                // OpenPurchaseOrders returns every match; PageOf cuts the page and sets
                // TotalCount.
                response = PageOf(await OpenPurchaseOrders(param["companyCode"], param["filter"], null, null).ConfigureAwait(false), param);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// POOrder/ShortPOLookup: the open purchase orders the user has lines collected on.
        /// </summary>
        public async Task<Lookup<POLookup>> ShortPOLookup(NameValueCollection param)
        {
            var response = new Lookup<POLookup>();

            try
            {
                // companyCode4 takes precedence. masUserID goes in as '' when missing, which is
                // not null, so the user filter always applies.
                response.RecordList = await OpenPurchaseOrders(param["companyCode4"] ?? param["companyCode"], null, null, param["masUserID"].NullToEmptyString()).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// POOrder/GetPurchaseOrders4Item: the open purchase orders with the item (code or alias) still to receive;
        /// the totals are the item's.
        /// </summary>
        public async Task<Lookup<POLookup>> GetPurchaseOrders4Item(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            var response = new Lookup<POLookup>();

            try
            {
                // When nothing resolves, the raw code is matched against the lines as it is.
                string itemCode = await LookupItemCode(companyCode, param["deviceID"], param["itemCode"], param["aliasItemCode"]).ConfigureAwait(false) ?? param["itemCode"].NullToEmptyString();
                response.RecordList = await OpenPurchaseOrders(companyCode, null, itemCode, null).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// POOrder/ItemPOLookup: the items still to receive on the company's purchase orders (in the warehouse when given),
        /// Quantity = what is left to receive of them.
        /// </summary>
        public async Task<Lookup<ItemLookup>> ItemPOLookup(NameValueCollection param)
        {
            string warehouseCode = param["warehouseCode"].NullToEmptyString();
            var response = new Lookup<ItemLookup>();

            try
            {
                // POLineReceivedSql is pasted in twice and refers to the line as "i", so the
                // PurchaseOrderItem alias must stay i. Per item and warehouse, Quantity sums
                // ordered minus received, collected lines included. Example: ordered 10, received
                // 4, collected 3 gives 3. Only lines with something left count; misc items ("/…")
                // are left out.
                response.RecordList = await _dataService.QueryString<ItemLookup>($@"select i.ItemCode, ifnull(it.ItemCodeDesc, i.ItemCodeDesc) as ItemDescription, i.CompanyCode,
                        it.Valuation, i.WarehouseCode, it.StandardUnitOfMeasure as UOM, it.InActiveItem as InactiveItem,
                        sum(ifnull(i.QuantityOrdered, 0) - {POLineReceivedSql}) as Quantity
                    from PurchaseOrderItem i left join Item it on it.CompanyCode = i.CompanyCode and it.ItemCode = i.ItemCode
                    where i.CompanyCode = ? and (? = '' or i.WarehouseCode = ?) and i.ItemCode not like '/%' and {POLineReceivedSql} < ifnull(i.QuantityOrdered, 0)
                    group by i.ItemCode, i.WarehouseCode order by i.ItemCode", param["companyCode"], warehouseCode, warehouseCode).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        // The purchase order's lines (itemCode: that item's only), comment lines left out and misc items ("/…") unless allowed;
        // QuantityReceived counts what is collected on the device.
        private async Task<List<POItemLines>> PurchaseOrderLines(string companyCode, string purchaseOrderNo, string itemCode, bool allowMiscItems)
        {
            // The bare number becomes the "No||Company" key of PurchaseOrderItem. Comment lines
            // '/C' are always dropped, other '/' codes only when allowMiscItems binds as 0. The
            // line's conversion factor is the item's purchase or sales factor when the line's unit
            // is that unit and not the standard one; otherwise it is 1. Example: line unit CS,
            // purchase unit CS with factor 12, standard unit EA gives 12. UseMultiBin comes from
            // the warehouse, joined on ERPCode.
            var lines = await _dataService.QueryString<POItemLines>($@"select i.ItemCode, ifnull(it.ItemCodeDesc, i.ItemCodeDesc) as ItemCodeDesc, coalesce(it.Valuation, i.Valuation, '') as Valuation,
                    it.ProductType, ifnull(it.ProductLine, i.ProductLine) as ProductLine, it.StandardUnitOfMeasure, it.SalesUnitOfMeasure, it.SalesUMConvFctr,
                    it.PurchaseUnitOfMeasure, it.PurchaseUMConvFctr, it.InActiveItem, it.TrackLotSerialExpirationDates, it.RequireExpirationDate, it.CalculateExpDateBasedOn,
                    it.NumberUntilExpiration, i.LineKey, ifnull(i.QuantityOrdered, 0) as QuantityOrdered, {POLineReceivedSql} as QuantityReceived,
                    i.WarehouseCode, i.JobNo, i.VendorAliasItemNo, i.D404_QuantityOTW, i.UnitOfMeasure as POLineUnitOfMeasure,
                    case when i.UnitOfMeasure = it.PurchaseUnitOfMeasure and i.UnitOfMeasure <> it.StandardUnitOfMeasure then it.PurchaseUMConvFctr
                         when i.UnitOfMeasure = it.SalesUnitOfMeasure and i.UnitOfMeasure <> it.StandardUnitOfMeasure then it.SalesUMConvFctr else 1 end as POLineUMConvFctr,
                    iw.BinLocation as WhseBinLocation, iw.BinLocation as PrimaryBin, iw.QuantityOnHand, iw.QuantityOnSalesOrder as QuantityOnSO, iw.QuantityOnBackOrder as QuantityOnBO,
                    ifnull(w.IsMultiBin, 0) as UseMultiBin, ifnull(w.IsMultiBin, 0) = 0 as MultiBinDisabled
                from PurchaseOrderItem i
                    left join Item it on it.CompanyCode = i.CompanyCode and it.ItemCode = i.ItemCode
                    left join ItemWarehouse iw on iw.CompanyCode = i.CompanyCode and iw.ItemCode = i.ItemCode and iw.WarehouseCode = i.WarehouseCode
                    left join Warehouse w on w.CompanyCode = i.CompanyCode and w.ERPCode = i.WarehouseCode
                where i.CompanyCode = ? and i.PurchaseOrderNo = ? and (? is null or i.ItemCode = ?) and i.ItemCode <> '/C' and (? or i.ItemCode not like '/%')
                order by i.LineKey", companyCode, purchaseOrderNo + "||" + companyCode, itemCode, itemCode, allowMiscItems).ConfigureAwait(false);

            // Over-received lines show 0 outstanding, not a negative. Example: ordered 10,
            // received 12 gives 0.
            lines.ForEach(l => l.OutstandingQuantity = Math.Max(0, l.QuantityOrdered - l.QuantityReceived));
            return lines;
        }

        // The company's purchase orders with a line still to receive (received counting what is collected on the device):
        // filter on the number or vendor name, itemCode: that item's lines only, userId: the orders the user has lines collected on.
        private Task<List<POLookup>> OpenPurchaseOrders(string companyCode, string filter, string itemCode, string userId)
        {
            // A null filter gives "%%", which matches every order.
            string like = $"%{filter}%";
            // Totals sum only the lines that pass the where clause, so with itemCode they are that
            // item's. The having clause keeps an order while at least one of its lines is still
            // open. userId limits to orders on which that user has Processing 1 lines of code 31,
            // and a null userId turns that test off.
            return _dataService.QueryString<POLookup>($@"select po.PurchaseOrderNo, po.PurchaseOrderDate, po.VendorNo, po.PurchaseName, po.WareHouseCode as WarehouseCode,
                    sum(ifnull(i.QuantityOrdered, 0)) as TotalQtyOrd, sum({POLineReceivedSql}) as TotalQtyRcvd
                from PurchaseOrder po join PurchaseOrderItem i on i.CompanyCode = po.CompanyCode and i.PurchaseOrderNo = po.PurchaseOrderNo || '||' || po.CompanyCode
                where po.CompanyCode = ? and (po.PurchaseOrderNo like ? or ifnull(po.PurchaseName, '') like ?) and (? is null or i.ItemCode = ?)
                    and (? is null or po.PurchaseOrderNo in (select PurchaseOrderNo from PopulateMaster where CompanyCode = po.CompanyCode and MasUserID = ?
                        and BCTransactionCode = 31 and Processing = 1))
                group by po.PurchaseOrderNo
                having sum(case when {POLineReceivedSql} < ifnull(i.QuantityOrdered, 0) then 1 else 0 end) > 0
                order by po.PurchaseOrderNo", companyCode, like, like, itemCode, itemCode, userId, userId);
        }

        #endregion
    
        #endregion

        #region Inventory
        // Batch mode's answers for inventory transfers, physical count (freeze file, count lines) and item aliases.
        #region Transfers

        public async Task<ResponseSet> ValidateBinFrom(NameValueCollection param)
        {
            // Checks a bin to move stock from. DecimalValue is what can still be moved of the item
            // there, and Int32Value is how many of its lot rows lie on a pallet.
            string companyCode = param["companyCode"];
            string warehouseFrom = param["warehouseFrom"];
            string itemCode = param["itemCode"];
            string binFrom = param["binFrom"];
            string lotSerNo = param["lotSerNo"];
            int tranCode = param["tranCode"].NullToZeroInt();
            // Both figures start at 0, so a refused bin answers 0 and 0.
            var response = new ResponseSet { Int32Value = 0, DecimalValue = 0 };

            try
            {
                // The bin must be a MultiBin row of the warehouse, whether or not the warehouse is
                // multi-bin.
                if (await _dataService.ExecuteIntAsync("select count(*) from MultiBin where CompanyCode = ? and WarehouseCode = ? and BinLocation = ?",
                        companyCode, warehouseFrom, binFrom).ConfigureAwait(false) == 0)
                {
                    response.ErrorDescription = $"Bin {binFrom} is not valid in warehouse {warehouseFrom}.";
                    return response;
                }

                // With no item, only the bin is checked.
                if (itemCode.IsNullOrEmpty())
                {
                    response.BooleanValue = true;
                    return response;
                }

                // The lot filters and their argument are added together, so the ? marks and the
                // args stay paired; without a lot, every lot counts.
                string lotFilter = lotSerNo.IsNullOrEmpty() ? string.Empty : " and LotSerialNo = ?";
                string collectedLotFilter = lotSerNo.IsNullOrEmpty() ? string.Empty : " and Lotsn = ?";
                var args = new List<object> { companyCode, warehouseFrom, itemCode, binFrom };
                if (!lotSerNo.IsNullOrEmpty())
                    args.Add(lotSerNo);

                // Only lot rows with positive stock count.
                var rows = await _dataService.QueryString<ItemLotSerial>(
                    $"select * from ItemLotSerial where CompanyCode = ? and WarehouseCode = ? and ItemCode = ? and BinLocation = ? and QuantityOnHand > 0{lotFilter}",
                    args.ToArray()).ConfigureAwait(false);
                // With the WH_IGNORE_INV_QTY module key, an empty bin passes and the movable
                // quantity can go below 0.
                if (!rows.Any() && !_deviceService.HasModKey("WH_IGNORE_INV_QTY"))
                {
                    response.ErrorDescription = $"Item {itemCode} is not in bin {binFrom}.";
                    return response;
                }

                // What can be moved: on hand less allocated, less what is collected to move from the bin already.
                args.Insert(3, tranCode);
                // Inserting at index 3 puts tranCode between the item and the bin, matching the
                // order "BCTransactionCode = ? and BinLocation = ?"; args become company,
                // warehouse, item, tranCode, bin and then the lot. Lines of every user count.
                decimal collected = await _dataService.ExecuteDecimalAsync(
                    $"select sum(Qty) from PopulateMaster where CompanyCode = ? and WarehouseCode = ? and ItemCode = ? and BCTransactionCode = ? and BinLocation = ? and Processing > 0{collectedLotFilter}",
                    args.ToArray()).ConfigureAwait(false);

                response.BooleanValue = true;
                // Example: on hand 10, allocated 2 and 3 already collected from the bin give 5.
                response.DecimalValue = rows.Sum(r => (decimal)(r.QuantityOnHand - r.QuantityAllocated)) - collected;
                // Counts lot rows that lie on a pallet, not distinct pallets.
                response.Int32Value = rows.Count(r => !r.PalletID.IsNullOrEmpty());
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Scan-each for transfers: looks the scanned code up in the from warehouse and collects
        /// the line at once for items below lot-numbered valuation.
        /// </summary>
        public async Task<ResponseRecordList<ItemInfoSet>> PostTrxScanEachItem(NameValueCollection param, object content)
        {
            var response = new ResponseRecordList<ItemInfoSet>();

            try
            {
                // Unlike the receipt paths, the conversion runs inside the try, so a bad body
                // comes back as ErrorDescription.
                PopulateMaster line = JsonConvert.DeserializeObject<PopulateMaster>(JsonConvert.SerializeObject(content));
                line.CompanyCode = line.CompanyCode ?? param["companyCode"];

                // UDF_10 carries the alias and MD_Dist_S1 the GS1 device id, beside the item code.
                response.RecordList = await LookupItemInfo4Whse(line.CompanyCode, line.ItemCode, line.UDF_10, line.MD_Dist_S1, line.WarehouseCode).ConfigureAwait(false);

                // Lot and serial items (and unknown ones) go the usual way: the app asks for the lot/serial.
                if (!response.RecordList.Any() || response.RecordList[0].Valuation.NullToZeroInt() >= (int)ItemValuation.LotNumbered)
                    return response;

                // The stored line takes the resolved item code, even when an alias or device id
                // was scanned.
                ItemInfoSet item = response.RecordList[0];
                line.ItemCode = item.ItemCode;
                line.ItemCodeDesc = item.ItemCodeDesc;
                line.UOM = item.StandardUnitOfMeasure;
                line.Valuation = item.Valuation;
                // AliasQty is 1 unless the scanned code is an alias of the item. Example: Qty 2 of
                // an alias worth 6 becomes 12.
                line.Qty *= item.AliasQty;

                // MD_Line_N1: the user may move more than is on hand.
                if (line.MD_Line_N1 == 0 && !_deviceService.HasModKey("WH_IGNORE_INV_QTY"))
                {
                    // Available is the warehouse on hand less every user's unsynced transfer lines
                    // from that warehouse, across all bins. Example: on hand 20 with 15 already
                    // collected leaves 5, so a scan of 6 is refused.
                    decimal available = item.QuantityOnHand - await _dataService.ExecuteDecimalAsync(
                        "select sum(Qty) from PopulateMaster where CompanyCode = ? and WarehouseCode = ? and ItemCode = ? and BCTransactionCode = ? and Processing > 0",
                        line.CompanyCode, line.WarehouseCode, line.ItemCode, (int)ExtensionMethods.TransactionCode.InventoryTransfers).ConfigureAwait(false);
                    if (line.Qty > available)
                    {
                        response.ErrorDescription = $"Quantity {line.Qty} is more than the {available} available in warehouse {line.WarehouseCode}.";
                        return response;
                    }
                }

                // The line is saved through the ordinary transfer path, which fills the answer's
                // figures.
                ResponseSet posted = await PostPopulateTrxTransaction(param, line).ConfigureAwait(false);
                response.BooleanValue = posted.BooleanValue;
                response.DecimalValue = posted.DecimalValue;
                response.ErrorDescription = posted.ErrorDescription;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Moves every pallet in the bin that holds the item, with all it holds, as transfer lines.
        /// Int32Value counts the lines saved and BooleanValue turns false if any line fails.
        /// </summary>
        public async Task<ResponseSet> TransferAllocatedPallets(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string binLocation = param["binLocation"];
            // Starts as success, so a bin with no such pallet answers true with 0 lines.
            var response = new ResponseSet { BooleanValue = true, Int32Value = 0 };

            try
            {
                // Whatever is on the bin's pallets that hold the item moves with them to the bin to.
                var lines = await _dataService.QueryString<PopulateMaster>(
                    @"select il.ItemCode, i.ItemCodeDesc, ifnull(i.Valuation, '1') as Valuation, i.StandardUnitOfMeasure as UOM, il.LotSerialNo as Lotsn, il.PalletID, sum(il.QuantityOnHand) as Qty
                      from ItemLotSerial il left join Item i on i.CompanyCode = il.CompanyCode and i.ItemCode = il.ItemCode
                      where il.CompanyCode = ? and il.WarehouseCode = ? and il.BinLocation = ? and il.QuantityOnHand > 0
                        and il.PalletID in (select PalletID from ItemLotSerial where CompanyCode = ? and WarehouseCode = ? and BinLocation = ? and ItemCode = ? and ifnull(PalletID, '') <> '')
                      group by il.PalletID, il.ItemCode, il.LotSerialNo",
                    companyCode, warehouseCode, binLocation, companyCode, warehouseCode, binLocation, param["itemCode"]).ConfigureAwait(false);

                // Each row is one pallet, item and lot with its summed quantity, and a missing
                // Valuation counts as '1'. A failed line does not stop the loop, and lines already
                // saved stay.
                foreach (PopulateMaster line in lines)
                {
                    line.CompanyCode = companyCode;
                    line.MasUserID = param["masUserID"];
                    line.DeviceID = param["deviceID"];
                    line.WarehouseCode = warehouseCode;
                    // The destination warehouse comes from warehouseToCode and the bin to from
                    // altBinLocation.
                    line.ToWarehouseCode = param["warehouseToCode"];
                    line.BinLocation = binLocation;
                    line.AltBinLocation = param["altBinLocation"];

                    // Each line goes through the pallet transfer path.
                    ResponseSet posted = await PostPopulatePltTransferTransaction(param, line).ConfigureAwait(false);
                    if (posted.BooleanValue)
                    {
                        response.Int32Value++;
                    }
                    else
                    {
                        // Error texts of failed lines are appended one after another.
                        response.BooleanValue = false;
                        response.ErrorDescription += posted.ErrorDescription;
                    }
                }
            }
            catch (Exception ex)
            {
                response.BooleanValue = false;
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        #endregion

        #region Physical count

        /// <summary>
        /// Finds the item by code, alias or device id with its warehouse quantity, then checks that
        /// it is in the warehouse's freeze file unless skipFreeze is set.
        /// </summary>
        public async Task<Lookup<ItemInfoSet>> ValidateItemInFreeze(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string itemCode = param["itemCode"];
            string binCode = param["binCode"];
            var response = new Lookup<ItemInfoSet>();

            try
            {
                // The first of the item code, the alias and the device's item that resolves wins.
                response.RecordList = await LookupItemInfo4Whse(companyCode, itemCode, param["aliasItemCode"], param["deviceID"], warehouseCode).ConfigureAwait(false);
                if (!response.RecordList.Any())
                {
                    // The message names the code as sent, because nothing resolved.
                    response.ErrorDescription = $"Item {itemCode} not found.";
                    return response;
                }

                // The app offers to add an item outside the freeze when the error names the "Freeze".
                if (!param["skipFreeze"].NullToBool())
                {
                    // A bin adds its filter and argument together, so the count looks at that bin
                    // only.
                    string binFilter = binCode.IsNullOrEmpty() ? string.Empty : " and BinLocation = ?";
                    var args = new List<object> { companyCode, warehouseCode, response.RecordList[0].ItemCode };
                    if (!binCode.IsNullOrEmpty())
                        args.Add(binCode);

                    // The freeze file can hold several rows for an item (bins, lots); any one of
                    // them is enough. The record stays in the answer even when the error is set.
                    if (await _dataService.ExecuteIntAsync($"select count(*) from FreezeItem where CompanyCode = ? and WarehouseCode = ? and ItemCode = ?{binFilter}",
                            args.ToArray()).ConfigureAwait(false) == 0)
                    {
                        response.ErrorDescription = $"Item {response.RecordList[0].ItemCode} is not in the Freeze File of warehouse {warehouseCode}.";
                    }
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        public async Task<Lookup<FreezeItem>> GetItemsInFreeze(NameValueCollection param)
        {
            // pageSize -1 asks for every item, with no filter.
            return await GetFreezeItemLookupPagedAsync(param["companyCode"], string.Empty, "ItemCode", param["warehouseCode"], 0, -1).ConfigureAwait(false);
        }

        /// <summary>
        /// The items of the warehouse's freeze file, one row an item; filterText narrows filterField (contains),
        /// currentPage counts from 0 and a pageSize below 1 answers all.
        /// </summary>
        public async Task<Lookup<FreezeItem>> GetFreezeItemLookupPagedAsync(string companyCode, string filterText, string filterField, string warehouseCode, int currentPage, int pageSize)
        {
            // CurrentPage is echoed even when the query fails.
            var response = new Lookup<FreezeItem> { CurrentPage = currentPage };

            try
            {
                // A column name cannot be a ? parameter, so filterField is matched against a fixed
                // list, without case, and anything else falls back to ItemCode.
                string column = new[] { "ItemCode", "ItemCodeDesc", "BinLocation", "LotSerialNo" }
                    .FirstOrDefault(c => c.Equals(filterField, StringComparison.OrdinalIgnoreCase)) ?? "ItemCode";
                // An empty filter turns the contains test off.
                string where = $"where CompanyCode = ? and WarehouseCode = ? and (? = '' or {column} like '%' || ? || '%')";
                object[] args = { companyCode, warehouseCode, filterText.NullToEmptyString(), filterText.NullToEmptyString() };

                // TotalCount counts distinct items, matching the one row for each item below.
                response.TotalCount = await _dataService.ExecuteIntAsync($"select count(distinct ItemCode) from FreezeItem {where}", args).ConfigureAwait(false);
                // In SQLite, limit -1 means no limit, so a pageSize below 1 returns every item
                // from offset 0. Example: currentPage 2, pageSize 20 gives limit 20 offset 40. The
                // quantities sum the item's rows across bins and lots; the other columns come from
                // one of those rows.
                response.RecordList = await _dataService.QueryString<FreezeItem>(
                    $@"select CompanyCode, WarehouseCode, ItemCode, ItemCodeDesc, Valuation, StandardUnitOfMeasure, PurchaseUnitOfMeasure, ImageFile, ImageUrl,
                              sum(QuantityOnHand) as QuantityOnHand, sum(QuantityCounted) as QuantityCounted
                       from FreezeItem {where} group by ItemCode order by ItemCode limit ? offset ?",
                    args.Concat(new object[] { pageSize < 1 ? -1 : pageSize, pageSize < 1 ? 0 : currentPage * pageSize }).ToArray()).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Scan-each for physical count. byBin checks the freeze file for the line's bin only;
        /// otherwise any bin counts.
        /// </summary>
        public async Task<ResponseRecordList<ItemInfoSet>> PostPhysCountScanEachItem(NameValueCollection param, object content, bool byBin)
        {
            var response = new ResponseRecordList<ItemInfoSet>();

            try
            {
                // UDF_1 = "Y": the freeze file is optional; UDF_2 = the code scanned (alias).
                PopulateMaster line = JsonConvert.DeserializeObject<PopulateMaster>(JsonConvert.SerializeObject(content));
                // skipFreeze is sent as the text of a bool. The freeze check is per bin only when
                // byBin is set.
                var item = await ValidateItemInFreeze(new NameValueCollection
                {
                    { "companyCode", line.CompanyCode ?? param["companyCode"] },
                    { "warehouseCode", line.WarehouseCode },
                    { "itemCode", line.ItemCode },
                    { "aliasItemCode", line.UDF_2 },
                    { "deviceID", line.MD_Dist_S1 },
                    { "skipFreeze", (line.UDF_1 == "Y").ToString() },
                    { "binCode", byBin ? line.BinLocation : string.Empty },
                }).ConfigureAwait(false);
                // The look-up's records and error are passed on even when nothing is saved.
                response.RecordList = item.RecordList;
                response.ErrorDescription = item.ErrorDescription;

                // Errors and lot/serial items go back to the app, which then asks as without scan-each.
                if (!item.RecordList.Any() || !item.ErrorDescription.IsNullOrEmpty() || item.RecordList[0].Valuation.NullToZeroInt() >= (int)ItemValuation.LotNumbered)
                    return response;

                // The stored line takes the resolved item code, even when an alias was scanned.
                line.ItemCode = item.RecordList[0].ItemCode;
                line.ItemCodeDesc = item.RecordList[0].ItemCodeDesc;
                line.UOM = item.RecordList[0].StandardUnitOfMeasure;
                line.Valuation = item.RecordList[0].Valuation;
                // Example: Qty 1 of an alias worth 24 counts 24.
                line.Qty *= item.RecordList[0].AliasQty;

                // Saved as an ordinary count line.
                ResponseSet posted = await PostPopulatePhysCountTransaction(param, line).ConfigureAwait(false);
                response.BooleanValue = posted.BooleanValue;
                response.DecimalValue = posted.DecimalValue;
                response.ErrorDescription = posted.ErrorDescription;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Both count paths save the same way; only MethodName and PopulateItemType differ, so
        /// ProceedTransaction closes item counts and pallet counts separately.
        /// </summary>
        public Task<ResponseSet> PostPopulatePhysCountTransaction(NameValueCollection param, object content)
        {
            return SavePhysCountLine(param, content, "PostPopulatePhysCountTransaction", "PopulateItem");
        }

        /// <summary>
        /// Pallet counts share the physical count code, so they add into the same counted totals.
        /// </summary>
        public Task<ResponseSet> PostPopulatePalletCountTransaction(NameValueCollection param, object content)
        {
            return SavePhysCountLine(param, content, "PostPopulatePalletCountTransaction", "PopulatePalletItem");
        }

        /// <summary>
        /// Keeps a counted line (physical count, transaction 15); DecimalValue = what is counted of the item in the bin.
        /// </summary>
        private async Task<ResponseSet> SavePhysCountLine(NameValueCollection param, object content, string methodName, string populateItemType)
        {
            // The conversion runs outside the try, so a body that will not convert throws to the
            // caller.
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(JsonConvert.SerializeObject(content));
            populateLine.CompanyCode = populateLine.CompanyCode ?? param["companyCode"];
            populateLine.PopulateItemType = populateItemType;
            populateLine.MethodName = methodName;
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.PhysicalCount;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Processing = 1;
            ResponseSet response = new ResponseSet();

            try
            {
                // Only a null Valuation is looked up; an unknown item leaves it null.
                populateLine.Valuation = populateLine.Valuation ?? await _dataService.ExecuteStringAsync("select Valuation from Item where CompanyCode = ? and ItemCode = ?",
                    populateLine.CompanyCode, populateLine.ItemCode).ConfigureAwait(false);
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
                response.Int32Value = rows;
                response.ID = _dataService.LastRowId;
                // Sums every user's unsynced count lines of the item in the same bin, a missing
                // bin comparing as ''. Example: two lines of 4 and 6 in bin A1 give 10.
                response.DecimalValue = await _dataService.ExecuteDecimalAsync(
                    "select sum(Qty) from PopulateMaster where CompanyCode = ? and WarehouseCode = ? and ItemCode = ? and ifnull(BinLocation, '') = ? and BCTransactionCode = ? and Processing > 0",
                    populateLine.CompanyCode, populateLine.WarehouseCode, populateLine.ItemCode, populateLine.BinLocation.NullToEmptyString(), populateLine.BCTransactionCode).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Puts what the pallet holds into the freeze file of its warehouse (body: the pallet's PalletID, WarehouseCode, CompanyCode).
        /// </summary>
        public async Task<ResponseSet> PostFreezePallet(NameValueCollection param, object content)
        {
            // Only PalletID, WarehouseCode and CompanyCode are read from the body.
            PopulateMaster pallet = JsonConvert.DeserializeObject<PopulateMaster>(JsonConvert.SerializeObject(content));
            string companyCode = pallet.CompanyCode ?? param["companyCode"];
            var response = new ResponseSet();

            try
            {
                // One freeze row for each lot row of the pallet with nonzero stock, with an ID
                // built from warehouse, bin, item, lot and company (empty for a null bin or lot).
                // insert or replace overwrites a row that clashes on a unique key, so freezing the
                // same pallet again writes the same IDs. QuantityCounted starts at 0 and a missing
                // Valuation counts as '1'.
                response.Int32Value = await _dataService.ExecuteQuery(
                    @"insert or replace into FreezeItem (ID, CompanyCode, WarehouseCode, BinLocation, ItemCode, LotSerialNo, ItemCodeDesc, Valuation, StandardUnitOfMeasure, PurchaseUnitOfMeasure, ImageFile, QuantityOnHand, QuantityCounted)
                      select il.WarehouseCode || '||' || ifnull(il.BinLocation, '') || '||' || il.ItemCode || '||' || ifnull(il.LotSerialNo, '') || '||' || il.CompanyCode,
                             il.CompanyCode, il.WarehouseCode, il.BinLocation, il.ItemCode, il.LotSerialNo, i.ItemCodeDesc, ifnull(i.Valuation, '1'), i.StandardUnitOfMeasure, i.PurchaseUnitOfMeasure, i.ImageFile, il.QuantityOnHand, 0
                      from ItemLotSerial il left join Item i on i.CompanyCode = il.CompanyCode and i.ItemCode = il.ItemCode
                      where il.CompanyCode = ? and il.WarehouseCode = ? and il.PalletID = ? and il.QuantityOnHand <> 0",
                    companyCode, pallet.WarehouseCode, pallet.PalletID).ConfigureAwait(false);
                // Success means at least one row was written; an empty pallet is an error.
                response.BooleanValue = response.Int32Value > 0;
                if (!response.BooleanValue)
                    response.ErrorDescription = $"Pallet {pallet.PalletID} holds no items in warehouse {pallet.WarehouseCode}.";
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// A count card number is valid until a counted line uses it (lines keep the card number as OrderNo).
        /// </summary>
        public async Task<ResponseSet> ValidateCountCardNumber(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string countCardNumber = param["countCardNumber"];
            var response = new ResponseSet();

            try
            {
                // A blank number is refused before any query. Otherwise any user's unsynced line
                // of the physical count or count card code with this number as OrderNo makes it
                // used; rejected lines do not.
                if (countCardNumber.IsNullOrEmpty())
                {
                    response.ErrorDescription = "The count card number cannot be blank.";
                }
                else if (await _dataService.ExecuteIntAsync("select count(*) from PopulateMaster where CompanyCode = ? and OrderNo = ? and BCTransactionCode in (?, ?) and Processing > 0",
                             companyCode, countCardNumber, (int)ExtensionMethods.TransactionCode.PhysicalCount, (int)ExtensionMethods.TransactionCode.CountCard).ConfigureAwait(false) > 0)
                {
                    // The card stays used until its lines are synced or deleted.
                    response.ErrorDescription = $"Count card {countCardNumber} has been used already.";
                }
                else
                {
                    // No line uses the card.
                    response.BooleanValue = true;
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// A barcode (lot/serial or GS1 serial) counted twice in the warehouse is a duplicate.
        /// </summary>
        public async Task<ResponseSet> TorviRixValidateBarcode4Duplicates(NameValueCollection param)
        {
            string barcode = param["barcode"];
            var response = new ResponseSet();

            try
            {
                // Looks across the whole warehouse and all users, at unsynced count lines only.
                // The barcode may match either the lot/serial or the GS1 serial column.
                int counted = await _dataService.ExecuteIntAsync(
                    "select count(*) from PopulateMaster where CompanyCode = ? and WarehouseCode = ? and BCTransactionCode = ? and Processing > 0 and (Lotsn = ? or MD_Dist_S1 = ?)",
                    param["companyCode"], param["warehouseCode"], (int)ExtensionMethods.TransactionCode.PhysicalCount, barcode, barcode).ConfigureAwait(false);
                // Valid means not counted yet; a duplicate also gets a message.
                response.BooleanValue = counted == 0;
                if (!response.BooleanValue)
                    response.ErrorDescription = $"Barcode {barcode} has been counted already.";
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// A serial number is a duplicate when a line the user collected for the transaction holds it already; a new one
        /// (receipts) also when it is on hand for the item or collected in any transaction.
        /// </summary>
        public async Task<ResponseSet> ValidateSN4Duplicates(string companyCode, string itemCode, string serialNo, int tranCode, string warehouseCode)
        {
            // Receipts, inventory or PO, bring serials in, so these codes get the wider check
            // below.
            bool newSerial = tranCode == (int)SytDoc.LotSerTrxType.IMRcpt || tranCode == (int)SydDocCategory.POPORcpt;
            var response = new ResponseSet();

            try
            {
                // Lines of every user count here. A new serial binds 1 into (… or ? = 1), which
                // matches lines of any transaction; otherwise only lines of tranCode count.
                int found = await _dataService.ExecuteIntAsync(
                    "select count(*) from PopulateMaster where CompanyCode = ? and ItemCode = ? and Lotsn = ? and Processing > 0 and (BCTransactionCode = ? or ? = 1)",
                    companyCode, itemCode, serialNo, tranCode, newSerial ? 1 : 0).ConfigureAwait(false);
                // Other transactions take a serial from stock, so stock is checked only for
                // receipts.
                if (newSerial)
                {
                    // A serial still on hand with a positive quantity is a duplicate for a
                    // receipt.
                    found += await _dataService.ExecuteIntAsync("select count(*) from ItemLotSerial where CompanyCode = ? and ItemCode = ? and LotSerialNo = ? and QuantityOnHand > 0",
                        companyCode, itemCode, serialNo).ConfigureAwait(false);
                }

                response.BooleanValue = found == 0;
                if (!response.BooleanValue)
                {
                    // Count messages win over receipt messages when a code is both.
                    response.ErrorDescription = tranCode == (int)SytDoc.LotSerTrxType.PhysCount ? $"Serial number {serialNo} has been counted already."
                        : newSerial ? $"Serial number {serialNo} already exists for item {itemCode}."
                        : $"Serial number {serialNo} has been collected already.";
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        #endregion

        #region Aliases

        /// <summary>
        /// BooleanValue true means the alias is free to add. A taken alias names its item in
        /// StringValue and leaves ErrorDescription empty.
        /// </summary>
        public async Task<ResponseSet> ValidateAlias(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string itemAlias = param["itemAlias"];
            var response = new ResponseSet();

            try
            {
                // On file, or collected as a new alias (Utilities, transaction 16) and not sent yet.
                string itemCode = await _dataService.ExecuteStringAsync(
                    @"select ItemCode from AliasItem where CompanyCode = ? and AliasItemNo = ?
                      union all select ItemCode from PopulateMaster where CompanyCode = ? and AliasItem = ? and BCTransactionCode = ? and Processing > 0 limit 1",
                    companyCode, itemAlias, companyCode, itemAlias, (int)ExtensionMethods.TransactionCode.AliasItem).ConfigureAwait(false);
                // The union checks aliases on file and aliases collected but not synced; null
                // means neither holds it.
                response.BooleanValue = itemCode == null;
                if (!response.BooleanValue)
                    response.StringValue = $"Alias {itemAlias} already exists for item {itemCode}.";
            }
            catch (Exception ex)
            {
                // On failure the message goes to both fields, since the app reads StringValue
                // here.
                response.StringValue = response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Looks the item up by its code only.
        /// </summary>
        public async Task<Lookup<ItemInfoSet>> AliasValidateItem(NameValueCollection param)
        {
            var response = new Lookup<ItemInfoSet>();

            try
            {
                // An empty warehouse reports the Item row's total quantity and leaves no alias or
                // device id to try.
                response.RecordList = await LookupItemInfo4Whse(param["companyCode"], param["itemCode"], null, null, string.Empty).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// The rows of an alias, one for each item it stands for, with Quantity set to the alias's
        /// units.
        /// </summary>
        public async Task<Lookup<ItemLookup>> GetItems4Alias(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string orderNo = param["salesOrderNo"];
            var response = new Lookup<ItemLookup>();

            try
            {
                // With an order: only its items (a purchase order's for PO receiving).
                string orderFilter = orderNo.IsNullOrEmpty() ? string.Empty
                    : param["tranCode"].NullToZeroInt() == (int)ExtensionMethods.TransactionCode.PurchaseOrder
                        ? " and a.ItemCode in (select ItemCode from PurchaseOrderItem where PurchaseOrderNo = ?)"
                        : " and a.ItemCode in (select ItemCode from SalesOrderItem where SalesOrderNo = ?)";
                // The order's argument is added only with its filter, after the company and the
                // alias.
                var args = new List<object> { companyCode, param["itemAlias"] };
                // Both SalesOrderItem and PurchaseOrderItem key their lines "No||Company", so the
                // same key serves either filter.
                if (!orderNo.IsNullOrEmpty())
                    args.Add($"{orderNo}||{companyCode}");

                // The left join keeps aliases of items that have no Item row, with empty item
                // fields.
                response.RecordList = await _dataService.QueryString<ItemLookup>(
                    $@"select a.CompanyCode, a.ItemCode, i.ItemCodeDesc as ItemDescription, i.Valuation, i.StandardUnitOfMeasure as UOM,
                              a.AliasItemNo, a.AliasItemDesc, a.UDF_Alias_Qty as Quantity
                       from AliasItem a left join Item i on i.CompanyCode = a.CompanyCode and i.ItemCode = a.ItemCode
                       where a.CompanyCode = ? and a.AliasItemNo = ?{orderFilter} order by a.ItemCode",
                    args.ToArray()).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Every item of the company for the alias screen's picker.
        /// </summary>
        public async Task<Lookup<ItemLookupMicro>> AliasItemLookup(NameValueCollection param)
        {
            var response = new Lookup<ItemLookupMicro>();

            try
            {
                // The description is returned as Details.
                response.RecordList = await _dataService.QueryString<ItemLookupMicro>("select ItemCode, ItemCodeDesc as Details from Item where CompanyCode = ? order by ItemCode",
                    param["companyCode"]).ConfigureAwait(false);
                // Index is the 0-based position in ItemCode order.
                for (int i = 0; i < response.RecordList.Count; i++)
                    response.RecordList[i].Index = i;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// The item a code stands for: the item of that code, else the (first) item it is an alias of, else the code itself.
        /// </summary>
        public async Task<string> GetItem4Alias(string aliasItemCode, string companyCode)
        {
            try
            {
                // The coalesce tries the code as an item, then the first item (by code) it is an
                // alias of, then the code itself. Example: "CASE6", alias of items B and A, gives
                // A.
                return await _dataService.ExecuteStringAsync(
                    @"select coalesce((select ItemCode from Item where CompanyCode = ? and ItemCode = ?),
                                      (select ItemCode from AliasItem where CompanyCode = ? and AliasItemNo = ? order by ItemCode limit 1), ?)",
                    companyCode, aliasItemCode, companyCode, aliasItemCode, aliasItemCode).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // On failure the code is returned unchanged, as for an unknown code.
                return aliasItemCode;
            }
        }

        /// <summary>
        /// The units of the item an alias stands for (1 when the code is no alias of the item).
        /// </summary>
        public async Task<decimal> GetAlias4UOMItem(string companyCode, string itemCode, string aliasItemCode)
        {
            try
            {
                // No matching alias row sums to 0, so the item's own code gives 1.
                decimal qty = await _dataService.ExecuteDecimalAsync("select UDF_Alias_Qty from AliasItem where CompanyCode = ? and ItemCode = ? and AliasItemNo = ?",
                    companyCode, itemCode, aliasItemCode).ConfigureAwait(false);
                // A zero or negative alias quantity also counts as 1.
                return qty > 0 ? qty : 1;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// The items with their aliases (one row an alias; an item without any has one row): of the sales order, or all.
        /// </summary>
        public async Task<Lookup<ItemWithAlias>> GetItemsWithAlias(NameValueCollection param)
        {
            // Lists items with their aliases, for one sales order or for every item.
            string companyCode = param["companyCode"];
            string salesOrderNo = param["salesOrderNo"];
            var response = new Lookup<ItemWithAlias>();

            try
            {
                // The order filter and its argument are added together.
                string orderFilter = salesOrderNo.IsNullOrEmpty() ? string.Empty : " and i.ItemCode in (select ItemCode from SalesOrderItem where SalesOrderNo = ?)";
                var args = new List<object> { companyCode };
                if (!salesOrderNo.IsNullOrEmpty())
                    args.Add($"{salesOrderNo}||{companyCode}");

                // The left join gives one row for each alias and one row with empty alias fields
                // for an item that has none. A missing alias quantity reads as 1 and a missing
                // valuation as '1'.
                response.RecordList = await _dataService.QueryString<ItemWithAlias>(
                    $@"select i.CompanyCode, i.ItemCode, i.ItemCodeDesc, ifnull(i.Valuation, '1') as Valuation, a.AliasItemNo, a.AliasItemDesc, a.Type, ifnull(a.UDF_Alias_Qty, 1) as UDF_Alias_Qty
                       from Item i left join AliasItem a on a.CompanyCode = i.CompanyCode and a.ItemCode = i.ItemCode
                       where i.CompanyCode = ?{orderFilter} order by i.ItemCode",
                    args.ToArray()).ConfigureAwait(false);
                // The ID is "Item||Alias||Company", with an empty alias part for items that have
                // none, so each row's ID is distinct.
                response.RecordList.ForEach(r => r.ID = $"{r.ItemCode}||{r.AliasItemNo.NullToEmptyString()}||{r.CompanyCode}");
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// The pre-fetch of all the company's items with their aliases (the app asks it with companyCode1).
        /// </summary>
        public async Task<Lookup<ItemWithAlias>> GetAllItemsWithAlias(NameValueCollection param)
        {
            // Only the company is passed on, so any salesOrderNo is dropped and every item comes
            // back.
            return await GetItemsWithAlias(new NameValueCollection { { "companyCode", param["companyCode1"] ?? param["companyCode"] } }).ConfigureAwait(false);
        }

        /// <summary>
        /// StringValue = the item whose UDF_DEVICE_ID is the GS1 device id.
        /// </summary>
        public async Task<ResponseSet> GetItemByDeviceID(NameValueCollection param)
        {
            // Names the item whose GS1 device id matches.
            string deviceID = param["deviceID"];
            var response = new ResponseSet();

            try
            {
                // A missing item reads as '', which the next line treats as not found.
                response.StringValue = (await GetItem4DeviceID(param["companyCode"], deviceID).ConfigureAwait(false)).NullToEmptyString();
                response.BooleanValue = !response.StringValue.IsNullOrEmpty();
                if (!response.BooleanValue)
                    response.ErrorDescription = $"No item has the device id {deviceID}.";
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        #endregion

        /// <summary>
        /// The item (by code, alias or GS1 device id) with its quantity and bin in the warehouse (without one: the item's total).
        /// </summary>
        private async Task<List<ItemInfoSet>> LookupItemInfo4Whse(string companyCode, string itemCode, string aliasItemCode, string deviceID, string warehouseCode)
        {
            // The codes are tried in order: item code, alias, then the item of the GS1 device id.
            var codes = new List<string> { itemCode, aliasItemCode };
            if (!deviceID.IsNullOrEmpty())
                codes.Add(await GetItem4DeviceID(companyCode, deviceID).ConfigureAwait(false));

            // Empty codes are skipped; the first code whose resolved item has a row wins.
            foreach (string code in codes.Where(c => !c.IsNullOrEmpty()))
            {
                // GetItem4Alias maps the code to an item, or returns the code itself.
                string found = await GetItem4Alias(code, companyCode).ConfigureAwait(false);
                // The warehouse is bound twice: '' picks Item's total quantity, any other value
                // picks that warehouse's ItemWarehouse quantity, or 0 with no row.
                var recs = await _dataService.QueryString<ItemInfoSet>(
                    @"select i.CompanyCode, i.ItemCode, i.ItemCodeDesc, ifnull(i.Valuation, '1') as Valuation, i.StandardUnitOfMeasure, i.SalesUnitOfMeasure, i.PurchaseUnitOfMeasure,
                             i.ProductLine, i.InActiveItem, iw.BinLocation as WhseBinLocation, iw.BinLocation as PrimaryBin, iw.LastPhysicalCountDate as LastPhysCountDate,
                             case when ? = '' then i.QuantityOnHand else ifnull(iw.QuantityOnHand, 0) end as QuantityOnHand
                      from Item i left join ItemWarehouse iw on iw.CompanyCode = i.CompanyCode and iw.ItemCode = i.ItemCode and iw.WarehouseCode = ?
                      where i.CompanyCode = ? and i.ItemCode = ?",
                    warehouseCode.NullToEmptyString(), warehouseCode.NullToEmptyString(), companyCode, found).ConfigureAwait(false);

                if (recs.Any())
                {
                    ItemInfoSet rec = recs[0];
                    // The alias units are looked up with the code as scanned. Example: "CASE6",
                    // alias of item WID worth 6, gives AliasQty 6 and ScannedAliasItemNo "CASE6";
                    // scanning "WID" gives 1 and ''.
                    rec.AliasQty = await GetAlias4UOMItem(companyCode, rec.ItemCode, code).ConfigureAwait(false);
                    rec.ScannedAliasItemNo = code == rec.ItemCode ? string.Empty : code;
                    rec.MultiBinDisabled = !await IsMultiEnabled4Item(companyCode, rec.ItemCode, warehouseCode).ConfigureAwait(false);
                    return recs;
                }
            }

            // No code found an item.
            return new List<ItemInfoSet>();
        }
    
        #endregion

        #region SalesOrders
        // Batch mode's sales order answers (shipping, invoicing, quick picking) from the local tables. SalesOrder.ID, SalesOrderItem.SalesOrderNo and OrderTierDist.SalesOrderNo are "No||Company"; PopulateMaster.OrderNo is the bare number.
        #region Sales order

        public async Task<Lookup<SOInfoSet>> ValidateSalesOrder(NameValueCollection param)
        {
            // Checks the sales order for a shipping screen, returning its warehouse, the user
            // already working on it, and its items' aliases.
            string companyCode = param["companyCode"];
            string salesOrderNo = param["salesOrderNo"];
            string masUserID = param["masUserID"];
            // Without tranCode the check is for shipping.
            int tranCode = param["tranCode"].NullToZeroInt((int)SydDocCategory.ARShpSOE);
            var response = new Lookup<SOInfoSet>();

            try
            {
                // Looked up by the "No||Company" ID.
                var so = (await _dataService.QueryString<Evtetro.WMS.Sync.Model.SalesOrder>("select * from SalesOrder where ID = ?",
                    $"{salesOrderNo}||{companyCode}").ConfigureAwait(false)).FirstOrDefault();

                // The checks run in order, and the first one that fails sets the error. An order
                // on hold ('H') is refused only when ignoreSOOnHold is set, and a new one ('N')
                // only with disallowNewSO. "Fully shipped" means no inventory line has
                // QuantityShipped below QuantityOrdered in the order's own figures; collected
                // lines do not count there.
                if (so == null)
                    response.ErrorDescription = $"Sales Order {salesOrderNo} not found.";
                else if (so.OrderStatus == "H" && param["ignoreSOOnHold"].NullToBool())
                    response.ErrorDescription = $"Sales Order {salesOrderNo} is on hold.";
                else if (so.OrderStatus == "N" && param["disallowNewSO"].NullToBool())
                    response.ErrorDescription = $"Sales Order {salesOrderNo} is a new order and cannot be processed yet.";
                else if (await _dataService.ExecuteIntAsync("select count(*) from SalesOrderItem where SalesOrderNo = ? and ItemCode not like '/%' and QuantityShipped < QuantityOrdered",
                             so.ID).ConfigureAwait(false) == 0)
                    response.ErrorDescription = $"Sales Order {salesOrderNo} is fully shipped.";
                else
                {
                    // The order's open collected lines, another user's first.
                    var open = (await _dataService.QueryString<PopulateMaster>(@"select MasUserID, BatchNo, ShipperID from PopulateMaster
                            where CompanyCode = ? and OrderNo = ? and BCTransactionCode = ? and Processing > 0 order by case when MasUserID = ? then 1 else 0 end, ID limit 1",
                        companyCode, salesOrderNo, tranCode, masUserID).ConfigureAwait(false)).FirstOrDefault();

                    // Other users' lines sort first, so UsedByDiffUser is true as soon as anyone
                    // else has an unsynced line on the order for this transaction. Users compare
                    // without case. The inner join lists only aliases whose item has a row.
                    response.RecordList.Add(new SOInfoSet
                    {
                        SalesOrder = new Evtetro.WMS.Desktop.DataAccess.SalesOrder { SalesOrderNo = salesOrderNo, WareHouseCode = so.WareHouseCode, CustomerNo = so.CustomerNo },
                        SOWarehouseCode = so.WareHouseCode,
                        InUseUser = open?.MasUserID.NullToEmptyString() ?? string.Empty,
                        UsedByDiffUser = open != null && !string.Equals(open.MasUserID, masUserID, StringComparison.OrdinalIgnoreCase),
                        BatchNo = open?.BatchNo,
                        ShipperId = open?.ShipperID,
                        ItemsWithAliases = await _dataService.QueryString<ItemWithAlias>(@"select AliasItem.*, Item.Valuation, Item.ItemCodeDesc from AliasItem
                                inner join Item on Item.CompanyCode = AliasItem.CompanyCode and Item.ItemCode = AliasItem.ItemCode
                                where AliasItem.CompanyCode = ? and AliasItem.ItemCode in (select ItemCode from SalesOrderItem where SalesOrderNo = ?)",
                            companyCode, so.ID).ConfigureAwait(false),
                    });
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        // Draneren: the order as ValidateSalesOrder answers it, and the staging bin must be a bin of the order's warehouse.
        public async Task<Lookup<SOInfoSet>> DranerenValidateSalesOrder(NameValueCollection param)
        {
            // A check of the staging bin on top of ValidateSalesOrder.
            string stagingBin = param["stagingBin"];
            var response = await ValidateSalesOrder(param).ConfigureAwait(false);

            try
            {
                // The staging bin is checked against the order's warehouse; an empty one is not
                // checked, and the order's own errors pass through as they are.
                if (response.RecordList.Any() && !stagingBin.IsNullOrEmpty()
                    && await _dataService.ExecuteIntAsync("select count(*) from MultiBin where CompanyCode = ? and WarehouseCode = ? and BinLocation = ?",
                        param["companyCode"], response.RecordList[0].SOWarehouseCode, stagingBin).ConfigureAwait(false) == 0)
                {
                    response.ErrorDescription = $"Staging bin {stagingBin} is not valid in warehouse {response.RecordList[0].SOWarehouseCode}.";
                    // The record is dropped, so the app sees only the error.
                    response.RecordList.Clear();
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// A page of the open sales orders whose number or customer holds the filter, with their
        /// totals and started batch.
        /// </summary>
        public async Task<Lookup<SOLookup>> SalesOrderLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            // A missing filter gives "%%", which matches every order.
            string filter = $"%{param["filter"]}%";
            int tranCode = param["tranCode"].NullToZeroInt((int)SydDocCategory.ARShpSOE);
            int currentPage = param["currentPage"].NullToZeroInt();
            // Without a page size, every order is returned.
            int pageSize = param["pageSize"].NullToZeroInt(-1);
            // Example: "'000', '001'" gives 000 and 001; an empty value gives no warehouse filter.
            var warehouses = param["warehouses"].NullToEmptyString().Split(',').Select(w => w.Trim('\'', ' ')).Where(w => w.Length > 0).ToList();
            var response = new Lookup<SOLookup>();

            try
            {
                // The open orders: an inventory line not fully shipped.
                var orders = await _dataService.QueryString<SOLookup>(@"select replace(SalesOrderNo, '||' || CompanyCode, '') as SalesOrderNo, WareHouseCode as WarehouseCode from SalesOrder
                        where CompanyCode = ? and (SalesOrderNo like ? or CustomerNo like ?)
                        and exists (select 1 from SalesOrderItem where SalesOrderItem.SalesOrderNo = SalesOrder.ID and SalesOrderItem.ItemCode not like '/%'
                                    and SalesOrderItem.QuantityShipped < SalesOrderItem.QuantityOrdered)
                        order by SalesOrderNo",
                    companyCode, filter, filter).ConfigureAwait(false);
                // Filtered in memory, without case; an empty list keeps every order.
                orders.RemoveAll(o => warehouses.Any() && !warehouses.Contains(o.WarehouseCode, StringComparer.OrdinalIgnoreCase));

                // TotalCount counts after the warehouse filter, before paging.
                response.TotalCount = orders.Count;
                response.CurrentPage = currentPage;
                // Totals and batch are looked up only for the orders on this page.
                foreach (var order in pageSize < 1 ? orders : orders.Skip(currentPage * pageSize).Take(pageSize))
                {
                    var record = await GetSalesOrderQuantities(companyCode, order.SalesOrderNo, tranCode).ConfigureAwait(false);
                    // The order's started batch for the transaction.
                    record.BatchNo = await GetSOStartedBatch(companyCode, order.SalesOrderNo, tranCode).ConfigureAwait(false);
                    response.RecordList.Add(record);
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// The order's header with its totals: ordered, and shipped counting what is collected for the transaction and not yet sent.
        /// </summary>
        public async Task<SOLookup> GetSalesOrderQuantities(string companyCode, string salesOrderNo, int tranCode)
        {
            // This bare record is returned when the order is missing or the query fails.
            var response = new SOLookup { SalesOrderNo = salesOrderNo };

            try
            {
                // Args are the order number echoed, the bare number for PopulateMaster.OrderNo,
                // the code, and the "No||Company" key. TotalQtyShp adds unsynced lines of the
                // transaction to the order's shipped quantity. Example: ordered 10, shipped 3,
                // collected 4 gives 10 ordered and 7 shipped.
                response = (await _dataService.QueryString<SOLookup>(@"select ? as SalesOrderNo, CustomerNo, WareHouseCode as WarehouseCode, CurrentInvoiceNo as InvoiceNo, ShipExpireDate,
                        (select count(*) from SalesOrderItem i where i.SalesOrderNo = SalesOrder.ID) as LinesCount,
                        (select ifnull(sum(QuantityOrdered), 0) from SalesOrderItem i where i.SalesOrderNo = SalesOrder.ID) as TotalQtyOrd,
                        (select ifnull(sum(QuantityShipped), 0) from SalesOrderItem i where i.SalesOrderNo = SalesOrder.ID)
                        + (select ifnull(sum(Qty), 0) from PopulateMaster p where p.CompanyCode = SalesOrder.CompanyCode and p.OrderNo = ? and p.BCTransactionCode = ? and p.Processing > 0) as TotalQtyShp
                        from SalesOrder where ID = ?",
                    salesOrderNo, salesOrderNo, tranCode, $"{salesOrderNo}||{companyCode}").ConfigureAwait(false)).FirstOrDefault() ?? response;
            }
            catch
            {
                // ignore
            }

            // Errors are swallowed, and the caller gets the bare record.
            return response;
        }

        /// <summary>
        /// The next box number for the user on the order.
        /// </summary>
        public async Task<ResponseSet> GetNextBox(NameValueCollection param)
        {
            var response = new ResponseSet();

            try
            {
                // cast(… as integer) reads leading digits ("0007" as 7) and text as 0. Only the
                // user's unsynced shipping lines count, whatever tranCode was sent. No box yet
                // reads as 0.
                int lastBox = await _dataService.ExecuteIntAsync(@"select max(cast(PackageNo as integer)) from PopulateMaster
                        where CompanyCode = ? and OrderNo = ? and MasUserID = ? and BCTransactionCode = ? and Processing > 0",
                    param["companyCode"], param["salesOrderNo"], param["masUserID"], (int)SydDocCategory.ARShpSOE).ConfigureAwait(false);
                response.BooleanValue = true;
                // Four digits. Example: highest box 7 gives "0008"; none gives "0001".
                response.StringValue = (lastBox + 1).ToString("0000");
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        #endregion

        #region Order lines

        /// <summary>
        /// The order lines of one item (code or alias), with on hand, allocated and shipped
        /// quantities that include collected lines.
        /// </summary>
        public async Task<Lookup<SOItemLines>> GetLines4SOItem(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string salesOrderNo = param["salesOrderNo"];
            string itemCode = param["itemCode"];
            string warehouseCode = param["warehouseCode"];
            int tranCode = param["tranCode"].NullToZeroInt((int)SydDocCategory.ARShpSOE);
            var response = new Lookup<SOItemLines>();

            try
            {
                if (await _dataService.ExecuteIntAsync("select count(*) from SalesOrder where ID = ?", $"{salesOrderNo}||{companyCode}").ConfigureAwait(false) == 0)
                {
                    response.ErrorDescription = $"Sales Order {salesOrderNo} not found.";
                    return response;
                }

                // The item code is tried first, then the alias parameter. Either counts only when
                // it names exactly one item.
                var item = await SOResolveItem(companyCode, itemCode).ConfigureAwait(false) ?? await SOResolveItem(companyCode, param["aliasItemCode"]).ConfigureAwait(false);
                if (item == null)
                {
                    response.ErrorDescription = $"Item {itemCode} not found.";
                    return response;
                }

                // The inner join leaves out lines whose item has no Item row. Stock is summed from
                // ItemLotSerial in each line's own warehouse. The line's conversion factor reads
                // as 1 when it is 0 or less.
                var lines = await _dataService.QueryString<SOItemLines>(@"select Item.ItemCode, Item.ItemCodeDesc, Item.Valuation, Item.ProductType, Item.StandardUnitOfMeasure,
                        Item.PurchaseUnitOfMeasure, Item.PurchaseUMConvFctr, o.LineKey, o.SalesKitLineKey, o.WarehouseCode, o.QuantityOrdered, o.QuantityShipped,
                        o.QuantityBackordered as QuantityBackOrdered, o.QuantityPerBill, o.UnitOfMeasure as SalesUnitOfMeasure,
                        case when o.UnitOfMeasureConvFactor > 0 then o.UnitOfMeasureConvFactor else 1 end as SalesUMConvFctr, ItemWarehouse.BinLocation as WhseBinLocation,
                        (select ifnull(sum(QuantityOnHand), 0) from ItemLotSerial s where s.CompanyCode = Item.CompanyCode and s.ItemCode = Item.ItemCode and s.WarehouseCode = o.WarehouseCode) as QuantityOnHand,
                        (select ifnull(sum(QuantityAllocated), 0) from ItemLotSerial s where s.CompanyCode = Item.CompanyCode and s.ItemCode = Item.ItemCode and s.WarehouseCode = o.WarehouseCode) as QuantityAllocated
                        from SalesOrderItem o inner join Item on Item.CompanyCode = o.CompanyCode and Item.ItemCode = o.ItemCode
                        left join ItemWarehouse on ItemWarehouse.CompanyCode = o.CompanyCode and ItemWarehouse.ItemCode = o.ItemCode and ItemWarehouse.WarehouseCode = o.WarehouseCode
                        where o.CompanyCode = ? and o.SalesOrderNo = ? and o.ItemCode = ? order by o.LineKey",
                    companyCode, $"{salesOrderNo}||{companyCode}", item.ItemCode).ConfigureAwait(false);

                // The order exists, but no line carries the item.
                if (!lines.Any())
                {
                    response.ErrorDescription = $"Item {item.ItemCode} is not on Sales Order {salesOrderNo}.";
                    return response;
                }
                // When a warehouse is given, at least one line must ship from it; the message
                // names the first line's warehouse.
                if (!warehouseCode.IsNullOrEmpty() && !lines.Any(l => string.Equals(l.WarehouseCode, warehouseCode, StringComparison.OrdinalIgnoreCase)))
                {
                    response.ErrorDescription = $"Sales Order {salesOrderNo} ships {item.ItemCode} from warehouse {lines[0].WarehouseCode}, not {warehouseCode}.";
                    return response;
                }

                // Only the lines in the given warehouse, or all of them when none is given.
                foreach (var line in lines.Where(l => warehouseCode.IsNullOrEmpty() || string.Equals(l.WarehouseCode, warehouseCode, StringComparison.OrdinalIgnoreCase)))
                {
                    line.CompanyCode = companyCode;
                    // QuantityShipped becomes the order's figure plus unposted invoices plus
                    // unsynced collected lines of the transaction.
                    line.QuantityShipped = await SOLineQtyShipped(companyCode, salesOrderNo, line.ItemCode, line.LineKey, line.QuantityShipped, tranCode).ConfigureAwait(false);
                    // Available is warehouse-wide: on hand less allocated.
                    line.QuantityAvailable = line.QuantityOnHand - line.QuantityAllocated;
                    line.MultiBinDisabled = !await IsMultiEnabled4Item(companyCode, line.ItemCode, line.WarehouseCode).ConfigureAwait(false);
                    // The alias units and description are set only when an alias was resolved; an
                    // item code leaves them at their defaults.
                    line.AliasQty = item.UDF_Alias_Qty;
                    line.AliasDescription = item.AliasItemDesc;
                    // The allocated distribution is fetched only on request.
                    if (param["shipAllocated"].NullToBool())
                        line.ShippedAllocations = await GetDist4ShipAllocatedLine(companyCode, line, salesOrderNo).ConfigureAwait(false);
                    response.RecordList.Add(line);
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Takes the shipping request body in place of query parameters.
        /// </summary>
        public async Task<Lookup<SOItemLines>> PostGetLines4SOItem(NameValueCollection param, object content)
        {
            var request = JsonConvert.DeserializeObject<RequestLookupShipping>(JsonConvert.SerializeObject(content));
            // A copy of the query's parameters, so that tranCode and others carry over while Set
            // overwrites the fields taken from the body.
            var lineParams = new NameValueCollection(param);
            lineParams.Set("companyCode", request.CompanyCode ?? param["companyCode"]);
            lineParams.Set("salesOrderNo", request.OrderNo);
            lineParams.Set("itemCode", request.ItemCode);
            lineParams.Set("aliasItemCode", request.AliasItemCode);
            lineParams.Set("warehouseCode", request.WarehouseCode);
            lineParams.Set("binCode", request.BinLocation);
            // The bool goes in as text.
            lineParams.Set("shipAllocated", request.HasShipAllocated.ToString());

            return await GetLines4SOItem(lineParams).ConfigureAwait(false);
        }

        // The order's lines left to ship; binCode (bin first) keeps the lines of items on hand in that bin.
        public async Task<Lookup<UnresolvedLine>> GetUnresolvedLines(NameValueCollection param)
        {
            // The order's inventory lines with quantity left to ship, optionally only those whose
            // item has stock in a bin, optionally sorted on an Item column.
            string companyCode = param["companyCode"];
            string salesOrderNo = param["salesOrderNo"];
            string sortColumn = param["sortColumn"];
            string binCode = param["binCode"];
            int tranCode = param["tranCode"].NullToZeroInt((int)SydDocCategory.ARShpSOE);
            var response = new Lookup<UnresolvedLine>();

            try
            {
                string soKey = $"{salesOrderNo}||{companyCode}";
                if (await _dataService.ExecuteIntAsync("select count(*) from SalesOrder where ID = ?", soKey).ConfigureAwait(false) == 0)
                {
                    response.ErrorDescription = $"Sales Order {salesOrderNo} not found.";
                    return response;
                }

                // sortColumn goes into the SQL text as it stands, so it is used only when it names
                // an existing Item column.
                bool sortByItem = !sortColumn.IsNullOrEmpty() && await _dataService.UDFFieldExists(sortColumn, "Item").ConfigureAwait(false);
                // A bin keeps the lines whose item has positive stock there in the line's
                // warehouse; an empty bin turns the test off. The sort column comes first, then
                // LineKey.
                var lines = await _dataService.QueryString<UnresolvedLine>($@"select o.LineKey, o.SalesKitLineKey, o.ItemCode, o.ItemCodeDesc as ItemDescription,
                        ifnull(Item.Valuation, o.Valuation) as Valuation, o.UnitOfMeasure, o.QuantityOrdered as QtyOrdered, o.QuantityShipped as QtyShipped,
                        o.QuantityBackordered as QtyBackordered
                        from SalesOrderItem o left join Item on Item.CompanyCode = o.CompanyCode and Item.ItemCode = o.ItemCode
                        where o.CompanyCode = ? and o.SalesOrderNo = ? and o.ItemCode not like '/%'
                        and (? = '' or exists (select 1 from ItemLotSerial s where s.CompanyCode = o.CompanyCode and s.ItemCode = o.ItemCode
                                               and s.WarehouseCode = o.WarehouseCode and s.BinLocation = ? and s.QuantityOnHand > 0))
                        order by {(sortByItem ? "Item." + sortColumn + ", " : string.Empty)}o.LineKey",
                    companyCode, soKey, binCode.NullToEmptyString(), binCode.NullToEmptyString()).ConfigureAwait(false);

                // The shipped quantity is recomputed with invoices and collected lines before the
                // remainder is taken.
                foreach (var line in lines)
                {
                    line.QtyShipped = await SOLineQtyShipped(companyCode, salesOrderNo, line.ItemCode, line.LineKey, line.QtyShipped, tranCode).ConfigureAwait(false);
                    // Example: ordered 5, shipped 2, collected 3 leaves 0.
                    line.QtyLeft2Ship = line.QtyOrdered - line.QtyShipped;
                }
                // Lines with nothing left are dropped.
                response.RecordList = lines.Where(l => l.QtyLeft2Ship > 0).ToList();
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Takes the body in place of query parameters; the rest of param carries over.
        /// </summary>
        public async Task<Lookup<UnresolvedLine>> PostGetSOUnresolvedLines(NameValueCollection param, object content)
        {
            var request = JsonConvert.DeserializeObject<RequestLookupShipping>(JsonConvert.SerializeObject(content));
            var lineParams = new NameValueCollection(param);
            lineParams.Set("companyCode", request.CompanyCode ?? param["companyCode"]);
            lineParams.Set("salesOrderNo", request.OrderNo);
            lineParams.Set("sortColumn", request.SortColumn);
            lineParams.Set("binCode", request.BinLocation);

            return await GetUnresolvedLines(lineParams).ConfigureAwait(false);
        }

        #endregion

        #region Bins and lots

        /// <summary>
        /// Checks a bin for shipping; with an item, the bin must also have some of it free.
        /// </summary>
        public async Task<ResponseSet> SOValidateBin(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string binCode = param["binCode"];
            string itemCode = param["itemCode"];
            var response = new ResponseSet();

            try
            {
                // The bin must be a MultiBin row of the warehouse.
                if (await _dataService.ExecuteIntAsync("select count(*) from MultiBin where CompanyCode = ? and WarehouseCode = ? and BinLocation = ?",
                        companyCode, warehouseCode, binCode).ConfigureAwait(false) == 0)
                {
                    response.ErrorDescription = $"Bin {binCode} is not valid in warehouse {warehouseCode}.";
                }
                else if (itemCode.IsNullOrEmpty())
                {
                    // With no item, the bin check alone decides.
                    response.BooleanValue = true;
                }
                else
                {
                    // The free quantity is in standard units and can take a lot and the order.
                    response.DecimalValue = await SOQtyFree(companyCode, param["tranCode"].NullToZeroInt((int)SydDocCategory.ARShpSOE), itemCode, warehouseCode,
                        binCode, param["lotSerNo"], param["salesOrderNo"]).ConfigureAwait(false);
                    // Valid only when something is free.
                    response.BooleanValue = response.DecimalValue > 0;
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// The bins holding the item, or the lot when one is given, with QtyInScanning set to what
        /// is collected there.
        /// </summary>
        public async Task<Lookup<BinQtyAllocated>> SOBinLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"];
            string itemCode = param["itemCode"];
            string lotSerNo = param["lotSerNo"].NullToEmptyString();
            int tranCode = param["tranCode"].NullToZeroInt((int)SydDocCategory.ARShpSOE);
            var response = new Lookup<BinQtyAllocated>();

            try
            {
                // Only lot rows with positive stock count. The description comes from MultiBin, or
                // stays null.
                var bins = await _dataService.QueryString<BinQtyAllocated>(@"select s.BinLocation as BinID, sum(s.QuantityOnHand) as QtyOnHand, sum(s.QuantityAllocated) as QtyAllocated,
                        (select BinLocationDesc from MultiBin b where b.CompanyCode = s.CompanyCode and b.WarehouseCode = s.WarehouseCode and b.BinLocation = s.BinLocation) as BinDescription
                        from ItemLotSerial s where s.CompanyCode = ? and s.WarehouseCode = ? and s.ItemCode = ? and (? = '' or s.LotSerialNo = ?) and s.QuantityOnHand > 0
                        group by s.BinLocation order by s.BinLocation",
                    companyCode, warehouseCode, itemCode, lotSerNo, lotSerNo).ConfigureAwait(false);

                // One query for each bin, for the item's collected quantity there in standard
                // units.
                foreach (var bin in bins)
                    bin.QtyInScanning = await SOQtyCollected(companyCode, tranCode, itemCode, warehouseCode, bin.BinID, lotSerNo).ConfigureAwait(false);
                response.RecordList = bins;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        // DecimalValue = what can still be taken of the lot/serial (in the bin).
        public async Task<ResponseSet> SOValidateLotSerial(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string itemCode = param["itemCode"];
            string warehouseCode = param["warehouseCode"];
            string binCode = param["binCode"].NullToEmptyString();
            string lotSerialNo = param["lotSerialNo"];
            var response = new ResponseSet();

            try
            {
                // An empty lot fails at once without a query. An empty bin means any bin of the
                // warehouse.
                if (lotSerialNo.IsNullOrEmpty() || await _dataService.ExecuteIntAsync(@"select count(*) from ItemLotSerial where CompanyCode = ? and ItemCode = ? and WarehouseCode = ?
                        and (? = '' or BinLocation = ?) and LotSerialNo = ? and QuantityOnHand > 0",
                        companyCode, itemCode, warehouseCode, binCode, binCode, lotSerialNo).ConfigureAwait(false) == 0)
                {
                    // The bin appears in the message only when one was given.
                    response.ErrorDescription = $"Lot/serial {lotSerialNo} of item {itemCode} is not on hand{(binCode.IsNullOrEmpty() ? string.Empty : " in bin " + binCode)}.";
                }
                else
                {
                    // What is free of the lot, less what is collected of it.
                    response.DecimalValue = await SOQtyFree(companyCode, param["tranCode"].NullToZeroInt((int)SydDocCategory.ARShpSOE), itemCode, warehouseCode,
                        binCode, lotSerialNo, param["salesOrderNo"]).ConfigureAwait(false);
                    response.BooleanValue = response.DecimalValue > 0;
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// The lots/serials of the item allocated to the order (QtyAllocated, and QtyOnHand for lots not otherwise listed).
        /// </summary>
        public async Task<List<LotSnLookup>> GetLotSnQtyAllocated4SO(string companyCode, string warehouseCode, string salesOrderNo, string binLocation, string itemCode)
        {
            return await GetLotSnQtyAllocated(companyCode, warehouseCode, salesOrderNo, binLocation, itemCode, "=").ConfigureAwait(false);
        }

        /// <summary>
        /// The lots/serials of the item allocated to the other orders (QtyOnHand = the quantity allocated).
        /// </summary>
        public async Task<List<LotSnLookup>> GetLotSnQtyAllocated4DiffSO(string companyCode, string warehouseCode, string salesOrderNo, string binLocation, string itemCode)
        {
            return await GetLotSnQtyAllocated(companyCode, warehouseCode, salesOrderNo, binLocation, itemCode, "<>").ConfigureAwait(false);
        }

        /// <summary>
        /// orderMatch is "=" for this order or "&lt;&gt;" for every other order; it goes into the
        /// SQL text, so only those two callers pass it.
        /// </summary>
        private async Task<List<LotSnLookup>> GetLotSnQtyAllocated(string companyCode, string warehouseCode, string salesOrderNo, string binLocation, string itemCode, string orderMatch)
        {
            try
            {
                // Both columns carry the same allocated sum, and lots summing to 0 or less are
                // dropped. An empty bin means any bin.
                return await _dataService.QueryString<LotSnLookup>($@"select LotSerialNo, sum(QuantityOrdered) as QtyAllocated, sum(QuantityOrdered) as QtyOnHand from OrderTierDist
                        where CompanyCode = ? and WarehouseCode = ? and ItemCode = ? and SalesOrderNo {orderMatch} ? and (? = '' or BinLocation = ?)
                        and ifnull(LotSerialNo, '') <> '' group by LotSerialNo having sum(QuantityOrdered) > 0",
                    companyCode, warehouseCode, itemCode, $"{salesOrderNo}||{companyCode}", binLocation.NullToEmptyString(), binLocation.NullToEmptyString()).ConfigureAwait(false);
            }
            catch
            {
                // Errors give an empty list.
                return new List<LotSnLookup>();
            }
        }

        #endregion

        #region Collecting

        /// <summary>
        /// The shipping code is ARShpSOE; the body's line is checked and saved by
        /// PostPopulateSOLine.
        /// </summary>
        public async Task<ResponseSet> PostPopulateShippingTransaction(NameValueCollection param, object content)
        {
            return await PostPopulateSOLine(param, content, (int)SydDocCategory.ARShpSOE, "PostPopulateShippingTransaction").ConfigureAwait(false);
        }

        /// <summary>
        /// Wave picking collects under the picking code, and its lines are checked against stock
        /// and the order like shipping.
        /// </summary>
        public async Task<ResponseSet> PostPopulateWavePickTransaction(NameValueCollection param, object content)
        {
            return await PostPopulateSOLine(param, content, (int)ExtensionMethods.TransactionCode.Picking, "PostPopulateWavePickTransaction").ConfigureAwait(false);
        }

        /// <summary>
        /// WavePick/StagingLocationLookup: the staging bins (location type S) of the warehouse.
        /// </summary>
        public async Task<Lookup<StagLocationLookup>> StagingLocationLookup(NameValueCollection param)
        {
            var response = new Lookup<StagLocationLookup>();
            try
            {
                // An empty warehouse lists every warehouse's staging bins.
                response.RecordList = await _dataService.QueryString<StagLocationLookup>("select BinLocation as Location, BinLocationDesc as Description from MultiBin where CompanyCode = ? and (? = '' or WarehouseCode = ?) and LocationType = 'S' order by BinLocation",
                    param["companyCode"], param["warehouseCode"].NullToEmptyString(), param["warehouseCode"].NullToEmptyString()).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Invoicing uses its own code, so its collected lines are counted apart from shipping's.
        /// </summary>
        public async Task<ResponseSet> PostPopulateInvoicingTransaction(NameValueCollection param, object content)
        {
            return await PostPopulateSOLine(param, content, (int)SydDocCategory.ARInvSOE, "PostPopulateInvoicingTransaction").ConfigureAwait(false);
        }

        // A line for an item not on the order, above what the bin holds or above the order (unless over-shipping is allowed) is refused.
        // DecimalValue = the line's quantity shipped, with what is collected; Int32Value = the user's lines collected for the transaction.
        private async Task<ResponseSet> PostPopulateSOLine(NameValueCollection param, object content, int tranCode, string methodName)
        {
            // The conversion runs outside the try, so a body that will not convert throws to the
            // caller.
            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            populateLine.CompanyCode = populateLine.CompanyCode ?? param["companyCode"];
            populateLine.PopulateItemType = "PopulateShippingItem";
            populateLine.MethodName = methodName;
            populateLine.BCTransactionCode = tranCode;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Comment = populateLine.BatchComment;
            populateLine.Processing = 1;
            string companyCode = populateLine.CompanyCode;
            var response = new ResponseSet();

            try
            {
                // The line is matched by LineKey; without one, the first line of the item by
                // LineKey. Args: company, key, LineKey twice, item.
                var line = (await _dataService.QueryString<SOItemLines>(@"select LineKey, WarehouseCode, QuantityOrdered, QuantityShipped from SalesOrderItem
                        where CompanyCode = ? and SalesOrderNo = ? and (LineKey = ? or (ifnull(?, '') = '' and ItemCode = ?)) order by LineKey limit 1",
                    companyCode, $"{populateLine.OrderNo}||{companyCode}", populateLine.LineKey, populateLine.LineKey, populateLine.ItemCode).ConfigureAwait(false)).FirstOrDefault();
                // The item's units and conversion factors.
                var item = (await _dataService.QueryString<SOItemLines>(@"select ItemCode, Valuation, StandardUnitOfMeasure, SalesUnitOfMeasure, SalesUMConvFctr, PurchaseUnitOfMeasure, PurchaseUMConvFctr
                        from Item where CompanyCode = ? and ItemCode = ?", companyCode, populateLine.ItemCode).ConfigureAwait(false)).FirstOrDefault();
                // An unknown item, or an item not on the order, is refused with the same message.
                if (line == null || item == null)
                {
                    response.ErrorDescription = $"Item {populateLine.ItemCode} is not on Sales Order {populateLine.OrderNo}.";
                    return response;
                }

                // The stored line carries the matched LineKey, also when it was picked by item.
                populateLine.LineKey = line.LineKey;
                // A blank warehouse takes the order line's warehouse.
                populateLine.WarehouseCode = populateLine.WarehouseCode.IsNullOrEmpty() ? line.WarehouseCode : populateLine.WarehouseCode;
                populateLine.Valuation = populateLine.Valuation ?? item.Valuation;
                string uom = populateLine.UOM.NullToEmptyString();
                // The line's unit is matched, without case, against the standard unit (1), then
                // the purchase and the sales unit; anything else counts as 1.
                decimal factor = uom.Equals(item.StandardUnitOfMeasure.NullToEmptyString(), StringComparison.OrdinalIgnoreCase) ? 1
                    : uom.Equals(item.PurchaseUnitOfMeasure.NullToEmptyString(), StringComparison.OrdinalIgnoreCase) ? item.PurchaseUMConvFctr
                    : uom.Equals(item.SalesUnitOfMeasure.NullToEmptyString(), StringComparison.OrdinalIgnoreCase) ? item.SalesUMConvFctr : 1;
                // Standard units, rounded to 4 decimals; a factor of 0 or less counts as 1.
                // Example: 2 CS at 12 gives 24.
                decimal units = Math.Round(populateLine.Qty * (factor > 0 ? factor : 1), 4);
                // Free stock in standard units, where this order's own allocation counts as free.
                decimal free = await SOQtyFree(companyCode, tranCode, item.ItemCode, populateLine.WarehouseCode, populateLine.BinLocation, populateLine.Lotsn, populateLine.OrderNo).ConfigureAwait(false);
                // Adds the new Qty in the line's unit to what is already shipped and collected.
                // Example: shipped 3 + collected 4 + new 2 gives 9.
                decimal total = await SOLineQtyShipped(companyCode, populateLine.OrderNo, item.ItemCode, line.LineKey, line.QuantityShipped, tranCode).ConfigureAwait(false) + populateLine.Qty;

                // Stock is checked before the order quantity, and AllowExceedQtyOnhand skips the
                // stock check.
                if (units > free && !populateLine.AllowExceedQtyOnhand)
                {
                    response.ErrorDescription = $"Quantity {units} of {item.ItemCode} is more than the {free} available{(populateLine.BinLocation.IsNullOrEmpty() ? string.Empty : " in bin " + populateLine.BinLocation)}.";
                }
                else if (total > line.QuantityOrdered && !populateLine.AllowOverShip)
                {
                    response.ErrorDescription = $"Quantity {total} of {item.ItemCode} is more than the {line.QuantityOrdered} ordered on Sales Order {populateLine.OrderNo}.";
                }
                else
                {
                    // Saved only when both checks pass.
                    int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                    response.BooleanValue = rows > 0;
                    response.ID = _dataService.LastRowId;
                    // DecimalValue is the line's shipped total with this line included.
                    response.DecimalValue = total;
                    // The user's unsynced lines of this transaction.
                    response.Int32Value = await _dataService.ExecuteIntAsync("select count(*) from PopulateMaster where CompanyCode = ? and MasUserID = ? and BCTransactionCode = ? and Processing > 0",
                        companyCode, populateLine.MasUserID, tranCode).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        #endregion

        #region Print

        // Batch mode reaches no print director: the labels are not printed, and the answer says which and why.
        public Task<ResponseSet> PrintLabel(string path, string json, string printDataType)
        {
            var response = new ResponseSet();

            try
            {
                // A null or "null" JSON gives an empty object.
                var data = JsonConvert.DeserializeObject<JObject>(json) ?? new JObject();
                // The first of item, pallet, sales order and purchase order present names the
                // labels' subject.
                string subject = (string)data["ItemCode"] ?? (string)data["PalletNo"] ?? (string)data["SalesOrder"] ?? (string)data["PurchaseOrder"];
                // Example: LabelsQty 3, type "ItemPrintData", ItemCode "A1" gives "3 Item label(s)
                // for A1 not printed: …". A missing count reads 0. BooleanValue stays false.
                response.ErrorDescription = $"{(int?)data["LabelsQty"] ?? 0} {printDataType.Replace("PrintData", string.Empty)} label(s){(subject.IsNullOrEmpty() ? string.Empty : " for " + subject)} not printed: "
                    + $"in batch mode there is no connection to the print server ({path}).";
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            // Nothing awaits, so the result is already complete.
            return Task.FromResult(response);
        }

        #endregion

        #region Quantities

        // An item code, or an alias that stands for one item only (with its quantity and description).
        private async Task<ItemWithAlias> SOResolveItem(string companyCode, string code)
        {
            // An empty code resolves to nothing.
            if (code.IsNullOrEmpty())
                return null;

            // An item code wins over an alias with the same text.
            var found = await _dataService.QueryString<ItemWithAlias>("select ItemCode from Item where CompanyCode = ? and ItemCode = ?", companyCode, code).ConfigureAwait(false);
            // Alias rows carry their units and description.
            if (!found.Any())
                found = await _dataService.QueryString<ItemWithAlias>("select ItemCode, AliasItemNo, AliasItemDesc, UDF_Alias_Qty from AliasItem where CompanyCode = ? and AliasItemNo = ?",
                    companyCode, code).ConfigureAwait(false);

            // Exactly one row counts; an alias of two items gives null.
            return found.Count == 1 ? found[0] : null;
        }

        // What the order line has shipped: on the order, on invoices not yet posted, and collected for the transaction and not yet sent.
        private async Task<decimal> SOLineQtyShipped(string companyCode, string salesOrderNo, string itemCode, string lineKey, decimal qtyShipped, int tranCode)
        {
            // Adds the order's shipped quantity, GetQtyShipped4Line's invoice lines, and unsynced
            // lines of the transaction (bare OrderNo and LineKey). Example: 3 + 2 + 1 gives 6.
            return qtyShipped
                + await GetQtyShipped4Line(companyCode, salesOrderNo, itemCode, lineKey).ConfigureAwait(false)
                + await _dataService.ExecuteDecimalAsync("select sum(Qty) from PopulateMaster where CompanyCode = ? and OrderNo = ? and LineKey = ? and BCTransactionCode = ? and Processing > 0",
                    companyCode, salesOrderNo, lineKey, tranCode).ConfigureAwait(false);
        }

        // The item's units collected for the transaction and not yet sent, in the warehouse (bin, lot/serial).
        private async Task<decimal> SOQtyCollected(string companyCode, int tranCode, string itemCode, string warehouseCode, string binCode, string lotSerialNo)
        {
            // Each line is turned into standard units by its unit: same as the standard (null
            // reading as '') is 1, otherwise the purchase or sales factor, else 1. Example: 2 CS
            // at 12 plus 5 EA gives 29. Empty bin and lot turn their tests off, and an empty sum
            // reads as 0.
            return await _dataService.ExecuteDecimalAsync(@"select sum(p.Qty * case when ifnull(p.UOM, '') = ifnull(i.StandardUnitOfMeasure, '') then 1
                        when p.UOM = i.PurchaseUnitOfMeasure then i.PurchaseUMConvFctr when p.UOM = i.SalesUnitOfMeasure then i.SalesUMConvFctr else 1 end)
                    from PopulateMaster p left join Item i on i.CompanyCode = p.CompanyCode and i.ItemCode = p.ItemCode
                    where p.CompanyCode = ? and p.ItemCode = ? and p.WarehouseCode = ? and p.BCTransactionCode = ? and p.Processing > 0
                    and (? = '' or p.BinLocation = ?) and (? = '' or p.Lotsn = ?)",
                companyCode, itemCode, warehouseCode, tranCode, binCode.NullToEmptyString(), binCode.NullToEmptyString(), lotSerialNo.NullToEmptyString(), lotSerialNo.NullToEmptyString()).ConfigureAwait(false);
        }

        // On hand less allocated in the warehouse (bin, lot/serial), plus what is allocated there to the order itself, less what is collected to take from it.
        private async Task<decimal> SOQtyFree(string companyCode, int tranCode, string itemCode, string warehouseCode, string binCode, string lotSerialNo, string salesOrderNo)
        {
            // Empty strings turn the bin and lot tests off in all three queries.
            string bin = binCode.NullToEmptyString(), lot = lotSerialNo.NullToEmptyString();
            // On hand less allocated, summed over the matching lot rows.
            decimal available = await _dataService.ExecuteDecimalAsync(@"select sum(QuantityOnHand - QuantityAllocated) from ItemLotSerial
                    where CompanyCode = ? and ItemCode = ? and WarehouseCode = ? and (? = '' or BinLocation = ?) and (? = '' or LotSerialNo = ?)",
                companyCode, itemCode, warehouseCode, bin, bin, lot, lot).ConfigureAwait(false);
            // This order's own allocations, in standard units via each line's factor, count back
            // as free for it.
            decimal allocatedToOrder = await _dataService.ExecuteDecimalAsync(@"select sum(QuantityOrdered * case when UnitOfMeasureConvFactor > 0 then UnitOfMeasureConvFactor else 1 end)
                    from OrderTierDist where SalesOrderNo = ? and ItemCode = ? and WarehouseCode = ? and (? = '' or BinLocation = ?) and (? = '' or LotSerialNo = ?)",
                $"{salesOrderNo}||{companyCode}", itemCode, warehouseCode, bin, bin, lot, lot).ConfigureAwait(false);

            // Example: on hand 50, allocated 20 (8 of it to this order), collected 5 gives 30 + 8
            // − 5 = 33.
            return available + allocatedToOrder - await SOQtyCollected(companyCode, tranCode, itemCode, warehouseCode, bin, lot).ConfigureAwait(false);
        }

        #endregion
    
        #endregion

        #region Pallets
        // Pallets in batch mode (Pallet rows for the pallets, ItemLotSerial rows for what they hold, OrderTierDist for what is allocated from them), and the job cost look-ups, whose masters are not kept on the device.
        #region Pallet

        public async Task<Lookup<PalletLookup>> PalletLookupAsync(NameValueCollection param)
        {
            // Lists pallets in a warehouse named directly or through a purchase order.
            string companyCode = param["companyCode"];
            // An empty orderNo leaves the warehouse empty and lists every warehouse.
            string orderNo = param["orderNo"].NullToEmptyString();
            Lookup<PalletLookup> response = new Lookup<PalletLookup>();

            try
            {
                // orderNo is a quoted warehouse ('000') or the purchase order whose warehouse the pallets are in.
                string warehouseCode = orderNo.StartsWith("'") ? orderNo.Trim('\'')
                    : (await _dataService.ExecuteStringAsync("select WarehouseCode from PurchaseOrder where CompanyCode = ? and PurchaseOrderNo = ?", companyCode, orderNo).ConfigureAwait(false)).NullToEmptyString();

                // A pallet can have several rows, so the rows group by PalletID and max picks one
                // value of each column. IsTopLevel is true when no row links it to a parent. An
                // empty warehouse (an unknown purchase order included) lists every pallet.
                response.RecordList = await _dataService.QueryString<PalletLookup>(@"select PalletID, max(PalletType) as PalletType, max(PalletDesc) as PalletDescription, max(WarehouseCode) as WarehouseCode,
                        max(BinLocation) as BinLocation, max(ifnull(ToPalletIDLink, '')) = '' as IsTopLevel
                    from Pallet where CompanyCode = ? and (? = '' or WarehouseCode = ?) group by PalletID order by PalletID"
                    , companyCode
                    , warehouseCode
                    , warehouseCode).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// The pallet types in use, plus the company's setup type.
        /// </summary>
        public async Task<Lookup<PalletInfoSet>> PalletTypeLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            Lookup<PalletInfoSet> response = new Lookup<PalletInfoSet>();

            try
            {
                // The types of the pallets on file, and the company's pallet type from its pallet setup.
                var types = await _dataService.QueryString<PalletInfoSet>("select distinct PalletType from Pallet where CompanyCode = ? and ifnull(PalletType, '') <> '' order by PalletType", companyCode).ConfigureAwait(false);
                // No company or no pallet setup gives no extra type.
                string setupType = CompanySetup(companyCode)?.PalletSetup?.PalletType;
                // Added first, and only when no type on file matches it without case.
                if (!setupType.IsNullOrEmpty() && !types.Any(t => string.Equals(t.PalletType, setupType, StringComparison.OrdinalIgnoreCase)))
                {
                    types.Insert(0, new PalletInfoSet { PalletType = setupType });
                }

                response.RecordList = types;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        public async Task<Lookup<PalletInfoSet>> ValidatePalletType(NameValueCollection param)
        {
            string palletType = param["palletType"].NullToEmptyString();
            // The list comes from PalletTypeLookup, so a type is valid when it is on file or is
            // the setup type.
            Lookup<PalletInfoSet> response = await PalletTypeLookup(param).ConfigureAwait(false);
            // Compared without case.
            response.RecordList = response.RecordList.Where(t => string.Equals(t.PalletType, palletType, StringComparison.OrdinalIgnoreCase)).ToList();
            // A failed look-up keeps its own error and is not replaced.
            if (response.ErrorDescription.IsNullOrEmpty() && !response.RecordList.Any())
            {
                response.ErrorDescription = $"Pallet type {palletType} is not valid.";
            }

            return response;
        }

        /// <summary>
        /// Pallet/ValidatePallet: the pallet on file, or none for a new pallet number.
        /// </summary>
        public async Task<Lookup<PalletInfoSet>> ValidatePalletKind(NameValueCollection param)
        {
            // No warehouse or bin restriction.
            return await ValidatePallet(param["companyCode"], string.Empty, string.Empty, param["palletID"]).ConfigureAwait(false);
        }

        /// <summary>
        /// The pallet (in the warehouse and bin when they are named) with what it holds; none when there is no such pallet.
        /// </summary>
        public async Task<Lookup<PalletInfoSet>> ValidatePallet(string companyCode, string warehouseCode, string binCode, string palletID)
        {
            Lookup<PalletInfoSet> response = new Lookup<PalletInfoSet>();

            try
            {
                // collate nocase matches the ID without case; empty warehouse and bin turn their
                // tests off. Args follow the ? marks: pallet, warehouse twice, bin twice.
                response.RecordList = await GetPalletInfos(companyCode, "and PalletID = ? collate nocase and (? = '' or WarehouseCode = ?) and (? = '' or BinLocation = ?)", string.Empty
                    , palletID.NullToEmptyString()
                    , warehouseCode.NullToEmptyString()
                    , warehouseCode.NullToEmptyString()
                    , binCode.NullToEmptyString()
                    , binCode.NullToEmptyString()).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        public async Task<Lookup<PalletInfoSet>> PalletLookupPaged(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"].NullToEmptyString();
            string filter = $"%{param["filter"].NullToEmptyString()}%";
            int currentPage = param["currentPage"].NullToZeroInt();
            // A missing pageSize means all; a present one is converted as it stands.
            int pageSize = param["pageSize"] == null ? -1 : param["pageSize"].ToInt();
            Lookup<PalletInfoSet> response = new Lookup<PalletInfoSet> { CurrentPage = currentPage };

            try
            {
                // The top-level pallets of the warehouse whose id contains the filter, one page of them (pageSize < 1: all).
                const string where = "and WarehouseCode = ? and ifnull(ToPalletIDLink, '') = '' and PalletID like ?";
                // Counted with the same where clause as the page, so TotalCount counts every
                // pallet that matches. The warehouse has no empty escape here.
                response.TotalCount = await _dataService.ExecuteIntAsync($"select count(distinct PalletID) from Pallet where CompanyCode = ? {where}", companyCode, warehouseCode, filter).ConfigureAwait(false);
                // Example: currentPage 1, pageSize 25 gives "limit 25 offset 25". Only integers go
                // into the text.
                response.RecordList = await GetPalletInfos(companyCode, where, pageSize > 0 ? $"limit {pageSize} offset {currentPage * pageSize}" : string.Empty, warehouseCode, filter).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// The pallets linked directly under palletID in the warehouse.
        /// </summary>
        public async Task<Lookup<PalletInfoSet>> GetNestedPalletLookup(NameValueCollection param)
        {
            Lookup<PalletInfoSet> response = new Lookup<PalletInfoSet>();

            try
            {
                // Children are the rows whose ToPalletIDLink is the pallet.
                response.RecordList = await GetPalletInfos(param["companyCode"], "and WarehouseCode = ? and ToPalletIDLink = ?", string.Empty
                    , param["warehouseCode"].NullToEmptyString()
                    , param["palletID"].NullToEmptyString()).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// ItemInquiry/ValidatePallet: the pallet in the warehouse; NOITEMS when it holds nothing itself (the app then shows its nested pallets).
        /// </summary>
        public async Task<Lookup<PalletInfoSet>> ValidatePalletAsync(NameValueCollection param)
        {
            Lookup<PalletInfoSet> response = await ValidatePallet(param["companyCode"], param["warehouseCode"], string.Empty, param["palletID"]).ConfigureAwait(false);
            // The pallet exists but holds no stock of its own; the NOITEMS prefix in the error
            // sends the app to its nested pallets. The record stays in the answer.
            if (response.RecordList.Any() && response.RecordList[0].TotalQty == 0)
            {
                response.ErrorDescription = $"NOITEMS: pallet {response.RecordList[0].PalletID} holds no items.";
            }

            return response;
        }

        /// <summary>
        /// ItemInquiry/PalletItemLookup: without palletID the pallets holding the item (Lookup&lt;PalletInfoSet&gt;),
        /// with it the items on the pallet, a row per bin and lot/serial (Lookup&lt;ItemInfoSet&gt;).
        /// </summary>
        public async Task<object> InquiryPalletItemLookup(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string warehouseCode = param["warehouseCode"].NullToEmptyString();
            string palletID = param["palletID"].NullToEmptyString();
            Lookup<PalletInfoSet> pallets = new Lookup<PalletInfoSet>();
            Lookup<ItemInfoSet> items = new Lookup<ItemInfoSet>();

            try
            {
                // The shape of the answer depends on whether palletID is given.
                if (palletID.IsNullOrEmpty())
                {
                    // Pallets with nonzero stock of the item in the warehouse; company and
                    // warehouse are bound again for the subquery.
                    pallets.RecordList = await GetPalletInfos(companyCode, "and PalletID in (select PalletID from ItemLotSerial where CompanyCode = ? and WarehouseCode = ? and ItemCode = ? and QuantityOnHand <> 0)", string.Empty
                        , companyCode
                        , warehouseCode
                        , param["itemCode"].NullToEmptyString()).ConfigureAwait(false);
                    // Returned as pallets, even when the list is empty.
                    return pallets;
                }

                // The pallet is found in any warehouse, ignoring case; only its items are filtered
                // by warehouse.
                var pallet = (await GetPalletInfos(companyCode, "and PalletID = ? collate nocase", string.Empty, palletID).ConfigureAwait(false)).FirstOrDefault();
                if (pallet != null)
                {
                    // One record for each item, bin and lot row, each pointing back to the pallet.
                    items.RecordList = pallet.PalletItems.Where(i => warehouseCode.IsNullOrEmpty() || i.WarehouseCode == warehouseCode).Select(i => new ItemInfoSet
                    {
                        CompanyCode = companyCode,
                        ItemCode = i.ItemCode,
                        ItemCodeDesc = i.ItemCodeDesc,
                        Valuation = i.Valuation,
                        StandardUnitOfMeasure = i.StandardUOM,
                        QuantityOnHand = i.QuantityOnHand,
                        LotSerialNo = i.LotSerialNo,
                        WhseBinLocation = i.BinLocation,
                        LastReceiptDate = i.LastReceiptDate,
                        Pallet = pallet,
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Both shapes carry the error, so whichever is returned shows it.
                pallets.ErrorDescription = items.ErrorDescription = ex.Message;
            }

            // The same choice as above decides which lookup is returned.
            return palletID.IsNullOrEmpty() ? (object)pallets : items;
        }

        #endregion

        #region Shipping from pallets

        /// <summary>
        /// The pallets in the sales order's warehouses that can be shipped on it: top-level ones only unless notTopLevelOnly,
        /// only those allocated to the order when allocatedOnly, only those holding nothing but the order's items when limitBySO.
        /// Their item rows carry the quantity allocated to this order (QuantityAllocated) and to others (QuantityAllocatedOther).
        /// </summary>
        public async Task<Lookup<PalletLookup>> ShippingPalletLookup(string companyCode, string salesOrderNo, string palletID, bool allocatedOnly, bool limitBySO, bool notTopLevelOnly)
        {
            // The key matches SalesOrderItem and OrderTierDist rows.
            string soKey = $"{salesOrderNo}||{companyCode}";
            palletID = palletID.NullToEmptyString();
            Lookup<PalletLookup> response = new Lookup<PalletLookup>();

            try
            {
                // The order's item codes, for IsOnSalesOrder and limitBySO.
                var soItems = (await _dataService.QueryString<PalletItemLookup>("select distinct ItemCode from SalesOrderItem where CompanyCode = ? and SalesOrderNo = ?", companyCode, soKey).ConfigureAwait(false))
                    .Select(i => i.ItemCode).ToList();
                // This order's allocations from pallets, summed by pallet, item, bin and lot, with
                // null bin and lot read as ''.
                var allocated = await _dataService.QueryString<PalletItemLookup>(@"select PalletID as PalletId, ItemCode, ifnull(BinLocation, '') as BinLocation, ifnull(LotSerialNo, '') as LotSerialNo, sum(QuantityOrdered) as QuantityAllocated
                    from OrderTierDist where CompanyCode = ? and SalesOrderNo = ? and ifnull(PalletID, '') <> '' group by PalletID, ItemCode, BinLocation, LotSerialNo"
                    , companyCode
                    , soKey).ConfigureAwait(false);
                // An empty palletID turns the ID test off. notTopLevelOnly binds 1 to admit nested
                // pallets. Pallets must be in a warehouse of the order's lines.
                var pallets = await GetPalletInfos(companyCode, @"and (? = '' or PalletID = ? collate nocase) and (? or ifnull(ToPalletIDLink, '') = '')
                    and WarehouseCode in (select WarehouseCode from SalesOrderItem where CompanyCode = ? and SalesOrderNo = ?)", string.Empty
                    , palletID
                    , palletID
                    , notTopLevelOnly
                    , companyCode
                    , soKey).ConfigureAwait(false);

                foreach (var pallet in pallets)
                {
                    // Each item row's allocation is split into this order's and everybody else's.
                    pallet.PalletItems.ForEach(i =>
                    {
                        // Matched on pallet, item, bin and lot, null bin and lot reading as ''.
                        decimal mine = allocated.Where(a => a.PalletId == pallet.PalletID && a.ItemCode == i.ItemCode && a.BinLocation == i.BinLocation.NullToEmptyString() && a.LotSerialNo == i.LotSerialNo.NullToEmptyString())
                            .Sum(a => a.QuantityAllocated);
                        // Example: 10 allocated in total, 4 of it to this order, gives
                        // QuantityAllocated 4 and QuantityAllocatedOther 6.
                        i.QuantityAllocatedOther = i.QuantityAllocated - mine;
                        i.QuantityAllocated = mine;
                        i.IsOnSalesOrder = soItems.Contains(i.ItemCode);
                        i.SalesOrderNo = salesOrderNo;
                    });

                    // Allocated on the order if any item row has some of this order's allocation.
                    bool allocatedOnSO = pallet.PalletItems.Any(i => i.QuantityAllocated > 0);
                    // Empty pallets are skipped. allocatedOnly keeps only pallets with this
                    // order's allocation; limitBySO keeps only pallets whose items are all on the
                    // order.
                    if (pallet.PalletItems.Any() && (allocatedOnSO || !allocatedOnly) && (!limitBySO || pallet.PalletItems.All(i => i.IsOnSalesOrder)))
                    {
                        response.RecordList.Add(new PalletLookup
                        {
                            PalletID = pallet.PalletID,
                            PalletType = pallet.PalletType,
                            PalletDescription = pallet.PalletDesc,
                            IsTopLevel = pallet.ToPalletIDLink.IsNullOrEmpty(),
                            AllocatedOnSO = allocatedOnSO,
                            BinLocation = pallet.BinLocation,
                            WarehouseCode = pallet.WarehouseCode,
                            Items = pallet.PalletItems,
                        });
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
        /// The order lines to ship the pallet's item on: its allocations from the pallet (bin, lot/serial) when allocated,
        /// else the order's open lines of the item, to be taken from the pallet's bin and lot/serial.
        /// </summary>
        public async Task<Lookup<SOItemLinesDist>> GetPalletSOLines(bool allocated, string companyCode, string salesOrderNo, string itemCode, string palletID, string binLocation, string lotSerialNo)
        {
            // The key matches SalesOrderItem and OrderTierDist rows.
            string soKey = $"{salesOrderNo}||{companyCode}";
            binLocation = binLocation.NullToEmptyString();
            lotSerialNo = lotSerialNo.NullToEmptyString();
            Lookup<SOItemLinesDist> response = new Lookup<SOItemLinesDist>();

            try
            {
                // The branch decides where the lines come from.
                if (allocated)
                {
                    // The allocations from this pallet, narrowed by bin and lot when given.
                    // QuantityShipped reads 0.
                    response.RecordList = await _dataService.QueryString<SOItemLinesDist>(@"select d.LineKey, d.ItemCode, ifnull(l.Valuation, i.Valuation) as Valuation, d.WarehouseCode, d.BinLocation, d.LotSerialNo,
                            i.StandardUnitOfMeasure, l.UnitOfMeasureConvFactor as SalesUMConvFctr, d.QuantityOrdered, 0 as QuantityShipped
                        from OrderTierDist d left join SalesOrderItem l on l.CompanyCode = d.CompanyCode and l.SalesOrderNo = d.SalesOrderNo and l.LineKey = d.LineKey
                            left join Item i on i.CompanyCode = d.CompanyCode and i.ItemCode = d.ItemCode
                        where d.CompanyCode = ? and d.SalesOrderNo = ? and d.ItemCode = ? and d.PalletID = ? and (? = '' or d.BinLocation = ?) and (? = '' or d.LotSerialNo = ?) order by d.LineKey"
                        , companyCode, soKey, itemCode, palletID, binLocation, binLocation, lotSerialNo, lotSerialNo).ConfigureAwait(false);
                }
                else
                {
                    // Open lines of the item, each carrying the pallet's bin and lot as given; an
                    // empty bin or lot becomes ''.
                    response.RecordList = await _dataService.QueryString<SOItemLinesDist>(@"select l.LineKey, l.ItemCode, ifnull(l.Valuation, i.Valuation) as Valuation, l.WarehouseCode, ? as BinLocation, ? as LotSerialNo,
                            i.StandardUnitOfMeasure, l.UnitOfMeasureConvFactor as SalesUMConvFctr, l.QuantityOrdered, l.QuantityShipped
                        from SalesOrderItem l left join Item i on i.CompanyCode = l.CompanyCode and i.ItemCode = l.ItemCode
                        where l.CompanyCode = ? and l.SalesOrderNo = ? and l.ItemCode = ? and l.QuantityOrdered > l.QuantityShipped order by l.LineKey"
                        , binLocation, lotSerialNo, companyCode, soKey, itemCode).ConfigureAwait(false);
                }

                // The message follows the branch taken.
                if (!response.RecordList.Any())
                {
                    response.ErrorDescription = allocated ? $"Item {itemCode} is not allocated from pallet {palletID} on Sales Order {salesOrderNo}."
                                                          : $"Item {itemCode} has no open line on Sales Order {salesOrderNo}.";
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Collects a shipping line taken from a pallet: as much of psi.Qty as the pallet still holds of the item (bin, lot/serial)
        /// and, unless over-shipping is allowed, as the order line still has open. DecimalValue = the quantity collected.
        /// </summary>
        public async Task<ResponseSet> PostPopulatePalletShippingTransaction(string companyCode, PopulateShippingItem psi)
        {
            // The conversion runs outside the try, so a body that will not convert throws to the
            // caller.
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(JsonConvert.SerializeObject(psi));
            populateLine.CompanyCode = populateLine.CompanyCode ?? companyCode;
            populateLine.PopulateItemType = "PopulateShippingItem";
            populateLine.MethodName = "PostPopulatePalletShippingTransaction";
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.Shipping;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Processing = 1;
            // Null bin and lot read as '', matching the ifnull comparisons below.
            string binLocation = populateLine.BinLocation.NullToEmptyString();
            string lotSerialNo = populateLine.Lotsn.NullToEmptyString();
            ResponseSet response = new ResponseSet();

            try
            {
                // The pallet's stock of the item at this bin and lot, less every user's unsynced
                // lines of codes 21 and 22 taken from it.
                decimal palletLeft = await _dataService.ExecuteDecimalAsync(@"select (select ifnull(sum(QuantityOnHand), 0) from ItemLotSerial
                        where CompanyCode = ? and WarehouseCode = ? and ItemCode = ? and PalletID = ? and ifnull(BinLocation, '') = ? and ifnull(LotSerialNo, '') = ?)
                    - (select ifnull(sum(Qty), 0) from PopulateMaster where CompanyCode = ? and BCTransactionCode in (21, 22) and Processing > 0
                        and WarehouseCode = ? and ItemCode = ? and PalletID = ? and ifnull(BinLocation, '') = ? and ifnull(Lotsn, '') = ?)"
                    , populateLine.CompanyCode, populateLine.WarehouseCode, populateLine.ItemCode, populateLine.PalletID, binLocation, lotSerialNo
                    , populateLine.CompanyCode, populateLine.WarehouseCode, populateLine.ItemCode, populateLine.PalletID, binLocation, lotSerialNo).ConfigureAwait(false);
                // The line's open quantity (ordered − shipped), less unsynced lines of the
                // transaction on it. OrderNo is bare in PopulateMaster and keyed "No||Company" in
                // SalesOrderItem.
                decimal lineLeft = await _dataService.ExecuteDecimalAsync(@"select (select ifnull(sum(QuantityOrdered - QuantityShipped), 0) from SalesOrderItem where CompanyCode = ? and SalesOrderNo = ? and LineKey = ?)
                    - (select ifnull(sum(Qty), 0) from PopulateMaster where CompanyCode = ? and OrderNo = ? and LineKey = ? and BCTransactionCode = ? and Processing > 0)"
                    , populateLine.CompanyCode, $"{populateLine.OrderNo}||{populateLine.CompanyCode}", populateLine.LineKey
                    , populateLine.CompanyCode, populateLine.OrderNo, populateLine.LineKey, populateLine.BCTransactionCode).ConfigureAwait(false);

                // Example: Qty 10, 6 left on the pallet and 4 open on the line give 4, or 6 with
                // AllowOverShip.
                decimal qty = Math.Min(populateLine.Qty, palletLeft);
                if (!populateLine.AllowOverShip)
                {
                    // Over-shipping lifts only the line limit; the pallet limit always applies.
                    qty = Math.Min(qty, lineLeft);
                }

                // Nothing to take: the reason goes in StringValue, with BooleanValue false and no
                // ErrorDescription.
                if (qty <= 0)
                {
                    // The pallet reason wins when both limits are at 0.
                    response.StringValue = palletLeft <= 0
                        ? $"Pallet {populateLine.PalletID} holds no more of item {populateLine.ItemCode}{(binLocation.IsNullOrEmpty() ? "" : " in bin " + binLocation)}{(lotSerialNo.IsNullOrEmpty() ? "" : " of lot/serial " + lotSerialNo)}."
                        : $"Line {populateLine.LineKey} of Sales Order {populateLine.OrderNo} has nothing left to ship of item {populateLine.ItemCode}.";
                    return response;
                }

                // The stored quantity may be less than was asked for.
                populateLine.Qty = qty;
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
                response.Int32Value = rows;
                response.ID = _dataService.LastRowId;
                // The caller reads DecimalValue to learn what was actually taken.
                response.DecimalValue = qty;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        #endregion

        /// <summary>
        /// The pallets of the company matching the condition on Pallet rows (a pallet may have a row per item it holds),
        /// with what they hold from ItemLotSerial: a row per item, bin and lot/serial, and the totals.
        /// </summary>
        private async Task<List<PalletInfoSet>> GetPalletInfos(string companyCode, string where, string limit, params object[] args)
        {
            // where is appended after "CompanyCode = ?", so its ? marks take args after
            // companyCode; limit comes after the order by. Rows group by PalletID, and max picks
            // one value of each column. HasNestedPallets is true when any row links to this
            // pallet.
            var pallets = await _dataService.QueryString<PalletInfoSet>($@"select PalletID, max(PalletType) as PalletType, max(PalletDesc) as PalletDesc, max(ToPalletIDLink) as ToPalletIDLink,
                    max(WarehouseCode) as WarehouseCode, max(BinLocation) as BinLocation,
                    exists(select 1 from Pallet n where n.CompanyCode = Pallet.CompanyCode and n.ToPalletIDLink = Pallet.PalletID) as HasNestedPallets
                from Pallet where CompanyCode = ? {where} group by PalletID order by PalletID {limit}", new object[] { companyCode }.Concat(args).ToArray()).ConfigureAwait(false);

            // One stock query for each pallet.
            foreach (var pallet in pallets)
            {
                // Stock in any warehouse, grouped by item, warehouse, bin and lot, with groups
                // summing to 0 dropped. The pallet's parent link is copied onto each row.
                pallet.PalletItems = await _dataService.QueryString<PalletItemLookup>(@"select s.ItemCode, s.WarehouseCode, s.BinLocation, s.LotSerialNo, s.PalletID as PalletId, ? as ToPalletIDLink,
                        i.ItemCodeDesc, i.Valuation, i.StandardUnitOfMeasure as StandardUOM, i.LastReceiptDate, sum(s.QuantityOnHand) as QuantityOnHand, sum(s.QuantityAllocated) as QuantityAllocated
                    from ItemLotSerial s left join Item i on i.CompanyCode = s.CompanyCode and i.ItemCode = s.ItemCode
                    where s.CompanyCode = ? and s.PalletID = ? group by s.ItemCode, s.WarehouseCode, s.BinLocation, s.LotSerialNo having sum(s.QuantityOnHand) <> 0 order by s.ItemCode"
                    , pallet.ToPalletIDLink.NullToEmptyString()
                    , companyCode
                    , pallet.PalletID).ConfigureAwait(false);
                // Items lists each item code once, even when it sits in several bins or lots.
                pallet.Items = pallet.PalletItems.Select(i => i.ItemCode).Distinct().ToList();
                pallet.TotalQty = pallet.PalletItems.Sum(i => i.QuantityOnHand);
                pallet.TotalQtyAllocated = pallet.PalletItems.Sum(i => i.QuantityAllocated);
            }

            return pallets;
        }

        /// <summary>
        /// The setup of the company (its pallet setup, whether job cost is integrated), as the session holds it.
        /// </summary>
        private Evtetro.WMS.Desktop.DataAccess.Company CompanySetup(string companyCode)
        {
            // Matched on ERPCode without case; the session's current company stands in for an
            // unknown code, and the result can still be null.
            return _currentService.Companies?.FirstOrDefault(c => string.Equals(c.ERPCode, companyCode, StringComparison.OrdinalIgnoreCase)) ?? _currentService.CurrentCompany;
        }

        #region Job cost (other: no screen of this app uses them)

        // Jobs, cost codes and G/L accounts (JobMaster, CostCodes, GLAccount) have no local table: batch mode can only say so.
        private string JobCostOfflineReason(string companyCode)
        {
            // A missing company counts as not integrated.
            return CompanySetup(companyCode)?.IntegrateJobCost == true
                ? "Jobs, cost codes and G/L accounts are not kept on the device; use this function while connected."
                : $"Job cost is not integrated for company {companyCode}.";
        }

        public Task<ResponseSet> GetIntegrateJobCost(NameValueCollection param)
        {
            // Only the flag is set, with no message.
            return Task.FromResult(new ResponseSet { BooleanValue = CompanySetup(param["companyCode"])?.IntegrateJobCost == true });
        }

        public Task<Lookup<JobLookup>> IMJobLookup(NameValueCollection param)
        {
            // No query runs; the reason is the only answer.
            return Task.FromResult(new Lookup<JobLookup> { ErrorDescription = JobCostOfflineReason(param["companyCode"]) });
        }

        public Task<ResponseSet> ValidateJob(NameValueCollection param)
        {
            return Task.FromResult(new ResponseSet { ErrorDescription = $"Job {param["jobNo"]} cannot be validated. {JobCostOfflineReason(param["companyCode"])}" });
        }

        public Task<Lookup<CostLookup>> IMCostLookup(NameValueCollection param)
        {
            return Task.FromResult(new Lookup<CostLookup> { ErrorDescription = JobCostOfflineReason(param["companyCode"]) });
        }

        public Task<Lookup<GLAccLookup>> GLAccountLookup(NameValueCollection param)
        {
            return Task.FromResult(new Lookup<GLAccLookup> { ErrorDescription = JobCostOfflineReason(param["companyCode"]) });
        }

        /// <summary>
        /// The user's profile default G/L account for job cost issues.
        /// </summary>
        public Task<ResponseSet> GetDefaultGLAccount(NameValueCollection param)
        {
            // The current user's profile account, or '' when there is no user, profile or account;
            // BooleanValue is true only when one is set.
            string account = _currentService.CurrentUser?.WMSProfile?.DefaultGLAccountForJobCost.NullToEmptyString();
            return Task.FromResult(new ResponseSet { BooleanValue = !account.IsNullOrEmpty(), StringValue = account });
        }

        /// <summary>
        /// The cost codes' own G/L accounts are not on the device: the profile's default G/L account for job cost stands for them.
        /// </summary>
        public Task<ResponseSet> GetDefaultGL4CostCode(NameValueCollection param)
        {
            // The answer is that of GetDefaultGLAccount.
            return GetDefaultGLAccount(param);
        }

        #endregion
    
        #endregion

        #region Deletes
        // The review screens: the user's collected lines still to be sent (PopulateMaster, Processing 1), their look-ups and deletes.
        // The user's lines still to be sent, of the transaction code (0: any) and of the order (for transfers: the warehouse moved to; '': any).
        private const string PendingLines = @"CompanyCode = ? and MasUserID = ? and Processing = 1 and (? = 0 or BCTransactionCode = ?)
            and (? = '' or coalesce(nullif(OrderNo, ''), nullif(PurchaseOrderNo, ''), ToWarehouseCode) = ?)";

        // The header a line belongs to: its transaction code and order (or batch).
        private const string ReviewHeaderKey = "BCTransactionCode || '|' || coalesce(nullif(OrderNo, ''), BatchNo, '')";

        /// <summary>
        /// Args for PendingLines, followed by the filter's own args.
        /// </summary>
        private static object[] PendingArgs(NameValueCollection param, string orderNo, params object[] more)
        {
            // the dispatcher adds tranCode to a query that may already hold it ("22,22")
            int tranCode = param["tranCode"].NullToEmptyString().Split(',')[0].NullToZeroInt();
            // An empty order number turns the order test off.
            orderNo = orderNo.NullToEmptyString();
            // The first six values follow the six ? marks of PendingLines: company, user (userID,
            // else masUserID), code twice, order twice. The order is compared with OrderNo, else
            // PurchaseOrderNo, else ToWarehouseCode. Example: tranCode "22,22" binds 22.
            return new object[] { param["companyCode"], param["userID"] ?? param["masUserID"], tranCode, tranCode, orderNo, orderNo }.Concat(more).ToArray();
        }

        private async Task<ResponseSet> DeletePending(NameValueCollection param, string orderNo, string filter, params object[] args)
        {
            ResponseSet response = new ResponseSet();

            try
            {
                // The filter is appended after PendingLines, so its ? marks take the extra args in
                // order. Only Processing 1 lines can be deleted this way.
                int rows = await _dataService.ExecuteQuery("delete from PopulateMaster where " + PendingLines + filter, PendingArgs(param, orderNo, args)).ConfigureAwait(false);
                // Success means at least one line was deleted.
                response.BooleanValue = rows > 0;
                response.Int32Value = rows;
                if (rows == 0)
                    response.ErrorDescription = "No collected line matches.";
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        private async Task<Lookup<TRow>> PendingLookup<TRow>(NameValueCollection param, string columns, string filter, params object[] args) where TRow : new()
        {
            Lookup<TRow> response = new Lookup<TRow>();

            try
            {
                // The order always comes from param["orderNo"].
                response.RecordList = await _dataService.QueryString<TRow>("select " + columns + " from PopulateMaster where " + PendingLines + filter, PendingArgs(param, param["orderNo"], args)).ConfigureAwait(false);
                // There is no paging: TotalCount is the number of rows returned.
                response.TotalCount = response.RecordList.Count;
                response.BooleanValue = true;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        #region Review look-ups
        /// <summary>
        /// No extra columns.
        /// </summary>
        public Task<Lookup<DelItemLookupFull>> DeleteItemLookupFull(NameValueCollection param) => DeleteItemLookupFull(param, string.Empty);

        /// <summary>
        /// The extra columns go after "1 as LineCount", so the text must start with a comma.
        /// </summary>
        public Task<Lookup<DelItemLookupFull>> JalnoRo_DeleteItemLookupFull(NameValueCollection param) => DeleteItemLookupFull(param, ", UDF_N1 as TotalCost");

        // One row a line (DetailKey = the line's ID).
        private Task<Lookup<DelItemLookupFull>> DeleteItemLookupFull(NameValueCollection param, string moreColumns) =>
            PendingLookup<DelItemLookupFull>(param, @"cast(ID as text) as ID, cast(ID as text) as DetailKey, " + ReviewHeaderKey + @" as HeaderKey, MasUserID as UserId, CompanyCode, ItemCode,
                ifnull((select ItemCodeDesc from Item where Item.CompanyCode = PopulateMaster.CompanyCode and Item.ItemCode = PopulateMaster.ItemCode), ItemCodeDesc) as ItemDescription,
                ifnull((select Valuation from Item where Item.CompanyCode = PopulateMaster.CompanyCode and Item.ItemCode = PopulateMaster.ItemCode), Valuation) as Valuation,
                Qty as TransactionQuantity, UOM as TransactionUnitOfMeasure, ifnull(BinLocation, '') as BinLocation, AltBinLocation as AlternateBinLocation, ToWarehouseCode,
                ifnull(Lotsn, '') as LotSerialNo, WarehouseCode, coalesce(nullif(OrderNo, ''), PurchaseOrderNo) as PurchaseOrderNo, OrderNo as SalesOrderNo, BatchNo, JobNo, CostCode, GLAcc,
                ReasonCode, Revision, ifnull(PalletID, '') as PalletID, PalletType, PackageNo, BCTransactionCode as TransactionCode, 1 as LineCount" + moreColumns,
                " order by ID");

        // The bins the user collected the item from, with the quantity collected; the PO review reads them as BinLookupMicro, the sales order reviews as BinQtyAllocated.
        public async Task<object> DeleteBinLookup(NameValueCollection param)
        {
            // Bins of the user's pending lines, a missing bin as '', with the quantity collected.
            const string columns = "ifnull(BinLocation, '') as BinID, sum(Qty) as QtyOnHand";
            // "order by 1" sorts on the first column, the bin.
            const string filter = " and ItemCode = ? group by ifnull(BinLocation, '') order by 1";
            // Only the first value of a repeated tranCode is compared.
            if (param["tranCode"].NullToEmptyString().Split(',')[0].NullToZeroInt() == (int)SydDocCategory.POPORcpt)
                return await PendingLookup<BinLookupMicro>(param, columns, filter, param["itemCode"]).ConfigureAwait(false);

            return await PendingLookup<BinQtyAllocated>(param, columns, filter, param["itemCode"]).ConfigureAwait(false);
        }

        // The lots/serials the user collected of the item in the bin, with the quantity collected.
        public Task<Lookup<LotSnLookup>> DeleteLotSnLookup(NameValueCollection param) =>
            PendingLookup<LotSnLookup>(param, "ifnull(Lotsn, '') as LotSerialNo, sum(Qty) as QtyOnHand",
                " and ItemCode = ? and ifnull(BinLocation, '') = ? group by ifnull(Lotsn, '') order by 1", param["itemCode"], param["binLocation"].NullToEmptyString());

        // The purchase orders the user has lines to send on.
        public async Task<Lookup<POLookup>> DeletePOLookup(NameValueCollection param)
        {
            // Pending PO receipt lines decide which purchase orders are listed.
            string companyCode = param["companyCode"];
            Lookup<POLookup> response = new Lookup<POLookup>();

            try
            {
                // PurchaseOrder is matched by its bare number against the lines' PurchaseOrderNo;
                // only Processing 1 lines of the user count.
                response.RecordList = await _dataService.QueryString<POLookup>(@"select PurchaseOrderNo, PurchaseOrderDate, VendorNo, PurchaseName, WareHouseCode as WarehouseCode from PurchaseOrder
                    where CompanyCode = ? and PurchaseOrderNo in (select PurchaseOrderNo from PopulateMaster where CompanyCode = ? and MasUserID = ? and BCTransactionCode = ? and Processing = 1) order by PurchaseOrderNo"
                    , companyCode
                    , companyCode
                    , param["userID"] ?? param["masUserID"]
                    , (int)SydDocCategory.POPORcpt).ConfigureAwait(false);

                foreach (POLookup po in response.RecordList)
                {
                    // One totals query for each order listed.
                    POLookup qty = await GetPurchaseOrderQuantities(companyCode, po.PurchaseOrderNo).ConfigureAwait(false);
                    po.TotalQtyOrd = qty.TotalQtyOrd;
                    po.TotalQtyRcvd = qty.TotalQtyRcvd;
                    // Every order listed has the user's lines, so each is marked as assigned.
                    po.IsAssignedToUser = true;
                }
                response.TotalCount = response.RecordList.Count;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }
        #endregion

        #region Review deletes
        /// <summary>
        /// No extra filter: every pending line of the user, code and order. A tranCode of 0 and an
        /// empty order together delete all the user's pending lines.
        /// </summary>
        public Task<ResponseSet> DeleteOrderRecord(NameValueCollection param) => DeletePending(param, param["orderNo"], string.Empty);

        /// <summary>
        /// detailKey is read as the line's integer ID.
        /// </summary>
        public Task<ResponseSet> DeleteItemEach(NameValueCollection param) => DeletePending(param, param["orderNo"], " and ID = ?", param["detailKey"].NullToZeroInt());

        /// <summary>
        /// Every pending line of the item for the code and order.
        /// </summary>
        public Task<ResponseSet> DeleteItem(NameValueCollection param) => DeletePending(param, param["orderNo"], " and ItemCode = ?", param["itemCode"]);

        /// <summary>
        /// An empty bin matches lines with no bin.
        /// </summary>
        public Task<ResponseSet> DeleteItemInBinRecord(NameValueCollection param) =>
            DeletePending(param, param["orderNo"], " and ItemCode = ? and ifnull(BinLocation, '') = ?", param["itemCode"], param["binLocation"].NullToEmptyString());

        /// <summary>
        /// Empty bin and lot match lines without them.
        /// </summary>
        public Task<ResponseSet> DeleteLotSerialRecord(NameValueCollection param) =>
            DeletePending(param, param["orderNo"], " and ItemCode = ? and ifnull(BinLocation, '') = ? and ifnull(Lotsn, '') = ?",
                param["itemCode"], param["binLocation"].NullToEmptyString(), param["lotSerialNo"].NullToEmptyString());

        /// <summary>
        /// Every pending line on the pallet for the code and order.
        /// </summary>
        public Task<ResponseSet> DeletePalletRecord(NameValueCollection param) => DeletePending(param, param["orderNo"], " and PalletID = ?", param["palletId"]);

        // The review's delete of the selected entry, as DeleteService.DeleteReviewItem picks it: by lot/serial, line, bin, pallet or item.
        public Task<ResponseSet> DeleteReviewItem(NameValueCollection param) =>
            !param["lotSerialNo"].IsNullOrEmpty() ? DeleteLotSerialRecord(param)
            : !param["detailKey"].IsNullOrEmpty() ? DeleteItemEach(param)
            : !param["binLocation"].IsNullOrEmpty() ? DeleteItemInBinRecord(param)
            : !param["palletId"].IsNullOrEmpty() && !param["orderNo"].IsNullOrEmpty() ? DeletePalletRecord(param)
            : DeleteItem(param);

        // Midway: the item's lines of the order, or only those of the serial number given.
        public Task<ResponseSet> MIDWAY_DeleteReviewItem(NameValueCollection param) =>
            param["serialNo"].IsNullOrEmpty() ? DeleteItem(param)
            : DeletePending(param, param["orderNo"], " and ItemCode = ? and Lotsn = ?", param["itemCode"], param["serialNo"]);

        // Put-away: the line, or the item's lines moved from bin to bin (on the pallet), of the lot/serial when one is given.
        public Task<ResponseSet> DeletePutAwayReviewItem(NameValueCollection param)
        {
            // A single line by ID, unless a lot is given.
            if (param["lotSerialNo"].IsNullOrEmpty() && !param["detailKey"].IsNullOrEmpty())
                return DeleteItemEach(param);

            // Bins from and to compare with null read as '', so empty values match lines without
            // them. Empty warehouse and pallet values turn their tests off.
            string filter = " and ItemCode = ? and ifnull(BinLocation, '') = ? and ifnull(ToBinLocation, '') = ? and (? = '' or ToWarehouseCode = ?) and (? = '' or PalletID = ?)";
            // Args follow the filter's ? marks: item, bin from, bin to, warehouse twice, pallet
            // twice.
            List<object> args = new List<object> { param["itemCode"], param["binFrom"].NullToEmptyString(), param["binTo"].NullToEmptyString(),
                param["whseTo"].NullToEmptyString(), param["whseTo"].NullToEmptyString(), param["palletID"].NullToEmptyString(), param["palletID"].NullToEmptyString() };
            if (!param["lotSerialNo"].IsNullOrEmpty())
            {
                // The lot test goes last, so its argument is appended last.
                filter += " and Lotsn = ?";
                args.Add(param["lotSerialNo"]);
            }

            // Put-away lists take the place of the order: listNo is matched against the order
            // columns.
            return DeletePending(param, param["listNo"], filter, args.ToArray());
        }

        // Bill components: the line, the lot/serial, the bin, else the component's lines of the bill's revision.
        public Task<ResponseSet> DeleteReviewComponent(NameValueCollection param) =>
            !param["detailKey"].IsNullOrEmpty() ? DeleteItemEach(param)
            : !param["lotSerialNo"].IsNullOrEmpty() ? DeleteLotSerialRecord(param)
            : !param["binLocation"].IsNullOrEmpty() ? DeleteItemInBinRecord(param)
            : DeletePending(param, param["billNo"], " and ItemCode = ? and ifnull(Revision, '') = ?", param["itemCode"], param["revision"].NullToEmptyString());

        // A disassembled pallet: the user's lines of the pallet (or of the header) given.
        public Task<ResponseSet> DeleteDisAsmPallet(NameValueCollection param) =>
            DeletePending(param, string.Empty, " and (PalletID = ? or " + ReviewHeaderKey + " = ?)", param["headerKey"], param["headerKey"]);
        #endregion
    
        #endregion
    }

    /// <summary>
    /// Sage 100 document categories of the collected lines, by the transaction code of the job that collects them.
    /// </summary>
    public enum SydDocCategory
    {
        /// <summary>
        /// Each member takes its value from ExtensionMethods.TransactionCode, so a cast member
        /// matches the BCTransactionCode that other paths store. For example, ARShpSOE and the
        /// shipping code are the same number.
        /// </summary>
        IMTrx = (int)ExtensionMethods.TransactionCode.InventoryTransfers,
        IMIssu = (int)ExtensionMethods.TransactionCode.InventoryIssues,
        IMRcpt = (int)ExtensionMethods.TransactionCode.InventoryReceipts,
        ARInvSOE = (int)ExtensionMethods.TransactionCode.Invoicing,
        ARShpSOE = (int)ExtensionMethods.TransactionCode.Shipping,
        POPORcpt = (int)ExtensionMethods.TransactionCode.PurchaseOrder,
    }

    /// <summary>
    /// Holds the LotSerTrxType codes compared in ValidateSN4Duplicates.
    /// </summary>
    public static class SytDoc
    {
        /// <summary>
        /// The transactions a lot or serial number is checked for.
        /// </summary>
        public enum LotSerTrxType
        {
            /// <summary>
            /// Receipts get the wider check against stock and all transactions; physical count
            /// picks the "counted already" message.
            /// </summary>
            IMRcpt = (int)ExtensionMethods.TransactionCode.InventoryReceipts,
            PhysCount = (int)ExtensionMethods.TransactionCode.PhysicalCount,
        }
    }

    /// <summary>
    /// Transaction codes the lot/serial rules tell apart; vendor returns and serial inventory have no job in this app.
    /// </summary>
    public enum TranCode
    {
        /// <summary>
        /// Values follow ExtensionMethods.TransactionCode where the app has such a job.
        /// </summary>
        TransferWarehouseOutbound = (int)ExtensionMethods.TransactionCode.InventoryTransfers,
        InventoryAdjustment = (int)ExtensionMethods.TransactionCode.InventoryAdjustments,
        POReceipt = (int)ExtensionMethods.TransactionCode.PurchaseOrder,
        POVendorReturn = 32,
        SerialInventory = 17,
    }

    /// <summary>
    /// Sage 100 item valuation codes (Item.Valuation).
    /// </summary>
    public enum ItemValuation
    {
        /// <summary>
        /// The numbers are compared with Item.Valuation read as an integer.
        /// </summary>
        Standard = 1,
        Average = 2,
        FIFO = 3,
        LIFO = 4,
        /// <summary>
        /// Scan-each stops at this value: codes 5 and above go back to the app to ask for the lot
        /// or serial.
        /// </summary>
        LotNumbered = 5,
        Serialized = 6,
    }
}
