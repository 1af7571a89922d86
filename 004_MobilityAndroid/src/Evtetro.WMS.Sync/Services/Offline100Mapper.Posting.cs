/*
 * Records warehouse transactions from the handheld as rows in the local PopulateMaster staging
 * table, and answers purchase-order questions from the local PurchaseOrder, PurchaseOrderItem and
 * PopulateMaster tables. Each Post method turns the incoming content into a PopulateMaster through
 * a JSON round trip. It then sets the item type, method name, transaction code, timestamps, a
 * Processing value and a missing Valuation, saves the row through _dataService and reports the
 * result in a ResponseSet. AutoBinMoveAllocations calls PostPopulateTrxTransaction once per
 * allocated lot or serial row, then calls ProceedTransaction for that method name.
 * ValidatePurchaseOrder checks the order header, then combines IsPurchaseOrderFinished, which is
 * built on GetPurchaseOrderQuantities, with GetPurchaseOrder. Exceptions are caught and returned
 * as ErrorDescription; the decimal quantity helpers return 0 instead.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Native;
using Evtetro.WMS.Sync.Helpers;
using Evtetro.WMS.Sync.Model;
using PurchaseOrderItem = Evtetro.WMS.Desktop.DataAccess.PurchaseOrderItem;

namespace Evtetro.WMS.Sync.Services
{
    public partial class Offline100Mapper : IOffline100Mapper
    {

        /// <summary>
        /// Moves every allocation recorded in OrderTierDist for one company, warehouse, bin and
        /// item by posting one transfer row per lot or serial. Each saved row is then flagged in
        /// PopulateMaster. When no allocation matches, nothing is posted and an empty response
        /// comes back.
        /// </summary>
        public async Task<ResponseSet> AutoBinMoveAllocations(NameValueCollection param, object content)
        {
            //Get parameters.
            PopulateTrxItem populateItem = content as PopulateTrxItem;
            ResponseSet oResponse = new ResponseSet();
            try
            {
                //Set bin location and get results
                var oLSQty = await _dataService.QueryString<LotSerialQty>(@"select OrderTierDist.LotSerialNo, OrderTierDist.QuantityOrdered as QtyAllocated from OrderTierDist where CompanyCode = ? and WarehouseCode = ? and BinLocation = ? and ItemCode = ?", populateItem.CompanyCode, populateItem.WarehouseCode, populateItem.BinLocation, populateItem.ItemCode).ConfigureAwait(false);
                if (oLSQty.Any())
                {
                    // Counts the PopulateMaster rows actually flagged below, not the postings
                    // attempted, so a save that fails or a flag update that touches no row leaves
                    // the count short.
                    int iSuccessRecorded = 0;
                    // The same populateItem object is reused for every row.
                    // PostPopulateTrxTransaction serializes it to JSON before its first await, so
                    // each saved row carries the lot and quantity set just before the call.
                    await oLSQty.ForEachAsync(async al =>
                    {
                        //Stage 5 update
                        populateItem.Lotsn = al.LotSerialNo.NullToEmptyString();
                        populateItem.Qty = al.QtyAllocated;
                        ResponseSet oSubResponse = new ResponseSet();

                        //Move with stage 5 update
                        NameValueCollection oParam = new NameValueCollection();
                        oParam.Add("companyCode", populateItem.CompanyCode);
                        oSubResponse = await PostPopulateTrxTransaction(oParam, populateItem);
                        if (oSubResponse.BooleanValue)
                        {
                            // oSubResponse.ID is the LastRowId taken right after the save. The
                            // "Processing = 1" filter matches the value PostPopulateTrxTransaction
                            // stamps on the row.
                            int iResult = await _dataService.ExecuteQuery("update PopulateMaster SET MD_Dist_S5 = 'A' where ID = ? and Processing = 1", oSubResponse.ID).ConfigureAwait(false);
                            iSuccessRecorded += iResult;
                        }
                    }) //Next row
                    ;

                    //Build transaction record
                    ResponseSet oTierResponse = await ProceedTransaction(populateItem.CompanyCode, populateItem.MasUserID, "PostPopulateTrxTransaction");
                    // A message from ProceedTransaction is appended only when it reports failure
                    // and its description is not empty.
                    if (!(oTierResponse.BooleanValue) && !(oTierResponse.ErrorDescription.Equals(String.Empty)))
                    {
                        oResponse.ErrorDescription += oTierResponse.ErrorDescription;
                    }

                    // Example: three allocation rows with only two flagged gives "Only 2 of 3
                    // allocated records have been moved." This assignment replaces any
                    // ProceedTransaction text appended above.
                    if (oLSQty.Count != iSuccessRecorded)
                    {
                        oResponse.ErrorDescription = String.Format("Only {0} of {1} allocated records have been moved.", iSuccessRecorded, oLSQty.Count);
                    }
                }
            }
            catch (Exception ex)
            {
                oResponse.ErrorDescription = ex.Message;
            }

            return oResponse;
        }

        /// <summary>
        /// Stages one inventory transfer with Processing 1, reporting the rows saved, the new row
        /// id and the collected quantity for the destination warehouse. AutoBinMoveAllocations
        /// depends on the returned ID to flag the row.
        /// </summary>
        public async Task<ResponseSet> PostPopulateTrxTransaction(NameValueCollection param, object content)
        {
            string companyCode = param["companyCode"];
            // The serialize-then-deserialize round trip copies any content type onto
            // PopulateMaster by matching property names. Properties that PopulateMaster lacks are
            // dropped.
            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            // A CompanyCode already present in the content wins; the collection value only fills a
            // null.
            populateLine.CompanyCode = populateLine.CompanyCode ?? companyCode;
            populateLine.PopulateItemType = "PopulateTrxItem";
            populateLine.MethodName = "PostPopulateTrxTransaction";
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.InventoryTransfers;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Comment = populateLine.BatchComment;
            populateLine.Processing = 1;
            // The valuation is looked up only when the content did not supply one. This await sits
            // outside the try, so a failure here reaches the caller instead of ErrorDescription.
            populateLine.Valuation = populateLine.Valuation ?? await GetItemValuation(populateLine.CompanyCode, populateLine.ItemCode);
            ResponseSet response = new ResponseSet();

            try
            {
                // SaveItem's return value is the affected row count; any count above zero marks
                // success.
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
                response.Int32Value = rows;
                // Read straight after the save so it refers to this row; AutoBinMoveAllocations
                // uses it in its update of PopulateMaster.
                response.ID = _dataService.LastRowId;
                // The running quantity is keyed by ToWarehouseCode, item, company, method name and
                // transaction code, and is returned to the caller in DecimalValue.
                response.DecimalValue = await GetQtyCollected4Item(populateLine.ToWarehouseCode, populateLine.ItemCode, populateLine.CompanyCode, populateLine.MethodName, ExtensionMethods.TransactionCode.InventoryTransfers).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Stages a pallet transfer. It differs from the transfer posting in a few ways: it uses
        /// the PalletTransfers code and Processing 2, copies no BatchComment into Comment and
        /// returns no row id.
        /// </summary>
        public async Task<ResponseSet> PostPopulatePltTransferTransaction(NameValueCollection param, object content)
        {
            string companyCode = param["companyCode"];
            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            populateLine.CompanyCode = populateLine.CompanyCode ?? companyCode;
            populateLine.PopulateItemType = "PopulateTrxItem";
            populateLine.MethodName = "PostPopulatePltTransferTransaction";
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.PalletTransfers;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Processing = 2;
            populateLine.Valuation = populateLine.Valuation ?? await GetItemValuation(populateLine.CompanyCode, populateLine.ItemCode);
            ResponseSet response = new ResponseSet();

            try
            {
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
                response.Int32Value = rows;
                // The quantity lookup passes the InventoryTransfers code while the row itself was
                // saved with PalletTransfers.
                response.DecimalValue = await GetQtyCollected4Item(populateLine.ToWarehouseCode, populateLine.ItemCode, populateLine.CompanyCode, populateLine.MethodName, ExtensionMethods.TransactionCode.InventoryTransfers).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Stages an inventory adjustment as a "PopulateItem" row with Processing 1, copying
        /// BatchComment into Comment and reporting the collected quantity for the
        /// InventoryAdjustments code.
        /// </summary>
        public async Task<ResponseSet> PostPopulateAdjTransaction(NameValueCollection param, object content)
        {
            string companyCode = param["companyCode"];
            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            populateLine.CompanyCode = populateLine.CompanyCode ?? companyCode;
            populateLine.PopulateItemType = "PopulateItem";
            populateLine.MethodName = "PostPopulateAdjTransaction";
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.InventoryAdjustments;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Comment = populateLine.BatchComment;
            populateLine.Processing = 1;
            populateLine.Valuation = populateLine.Valuation ?? await GetItemValuation(populateLine.CompanyCode, populateLine.ItemCode);
            ResponseSet response = new ResponseSet();

            try
            {
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
                response.Int32Value = rows;
                response.DecimalValue = await GetQtyCollected4Item(populateLine.ToWarehouseCode, populateLine.ItemCode, populateLine.CompanyCode, populateLine.MethodName, ExtensionMethods.TransactionCode.InventoryAdjustments).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Stages an alias-item row with Processing 2. Only the save result is reported, with no
        /// quantity lookup.
        /// </summary>
        public async Task<ResponseSet> PostPopulateUtilTransaction(NameValueCollection param, object content)
        {
            string companyCode = param["companyCode"];
            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            populateLine.CompanyCode = populateLine.CompanyCode ?? companyCode;
            populateLine.PopulateItemType = "PopulateUtilItem";
            populateLine.MethodName = "PostPopulateUtilTransaction";
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.AliasItem;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Processing = 2;
            populateLine.Valuation = populateLine.Valuation ?? await GetItemValuation(populateLine.CompanyCode, populateLine.ItemCode);
            ResponseSet response = new ResponseSet();

            try
            {
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
                response.Int32Value = rows;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Stages an inventory issue with Processing 1, copying BatchComment into Comment and
        /// reporting the collected quantity under the InventoryIssues code.
        /// </summary>
        public async Task<ResponseSet> PostPopulateIssueTransaction(NameValueCollection param, object content)
        {
            string companyCode = param["companyCode"];
            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            populateLine.CompanyCode = populateLine.CompanyCode ?? companyCode;
            populateLine.PopulateItemType = "PopulateIssueItem";
            populateLine.MethodName = "PostPopulateIssueTransaction";
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.InventoryIssues;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Comment = populateLine.BatchComment;
            populateLine.Processing = 1;
            populateLine.Valuation = populateLine.Valuation ?? await GetItemValuation(populateLine.CompanyCode, populateLine.ItemCode);
            ResponseSet response = new ResponseSet();

            try
            {
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
                response.Int32Value = rows;
                response.DecimalValue = await GetQtyCollected4Item(populateLine.ToWarehouseCode, populateLine.ItemCode, populateLine.CompanyCode, populateLine.MethodName, ExtensionMethods.TransactionCode.InventoryIssues).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Builds a PopulateMaster directly from query-string style parameters rather than from
        /// posted content.
        /// </summary>
        public async Task<ResponseSet> JalnoRo_PopulateIssueTransaction(NameValueCollection param)
        {
            ResponseSet oResponse = new ResponseSet();
            decimal totalCost = param["totalCost"].ToDecimal();
            PopulateMaster populateLine = new PopulateMaster();
            // A missing key makes the collection return null, and calling ToString on it throws;
            // there is no try block here, so the exception reaches the caller.
            populateLine.CompanyCode = param["companyCode"].ToString();
            populateLine.MasUserID = param["masUserID"].ToString();
            populateLine.DeviceID = param["deviceID"].ToString();
            populateLine.WarehouseCode = param["warehouseCode"].ToString();
            populateLine.ItemCode = param["itemCode"].ToString();
            populateLine.UOM = param["uom"].ToString();
            populateLine.Qty = param["qty"].ToDecimal();
            populateLine.BinLocation = param["binLocation"].ToString();
            populateLine.Lotsn = param["lotsn"].ToString();
            populateLine.AccumulateQty = param["accumulateQty"].ToBoolean();
            populateLine.BatchNo = param["batchNo"].ToString();
            populateLine.JobNo = param["jobNo"].ToString();
            populateLine.CostCode = param["costCode"].ToString();
            populateLine.GLAcc = param["glAccount"].ToString();
            // The total cost parameter is carried in UDF_N1.
            populateLine.UDF_N1 = param["totalCost"].ToDecimal();

            return oResponse;
        }

        /// <summary>
        /// Stages a sales-order assignment as a shipping item with Processing 1; the response
        /// reports only whether a row was saved.
        /// </summary>
        public async Task<ResponseSet> PostPopulateSOETransaction(NameValueCollection param, object content)
        {
            string companyCode = param["companyCode"];
            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            populateLine.CompanyCode = populateLine.CompanyCode ?? companyCode;
            populateLine.PopulateItemType = "PopulateShippingItem";
            populateLine.MethodName = "PostPopulateSOETransaction";
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.AssignSalesOrder;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Processing = 1;
            populateLine.Valuation = populateLine.Valuation ?? await GetItemValuation(populateLine.CompanyCode, populateLine.ItemCode);
            ResponseSet response = new ResponseSet();

            try
            {
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Stages a count-card entry and returns the quantity collected so far under the CountCard
        /// code.
        /// </summary>
        public async Task<ResponseSet> PostPopulateCountCardTransaction(NameValueCollection param, object content)
        {
            string companyCode = param["companyCode"];
            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            populateLine.PopulateItemType = "PopulateItem";
            populateLine.MethodName = "PostPopulateCountCardTransaction";
            // Unlike the other postings, the company from the parameters always overwrites any
            // CompanyCode in the content.
            populateLine.CompanyCode = companyCode;
            populateLine.BCTransactionCode = (int)ExtensionMethods.TransactionCode.CountCard;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Processing = 1;
            populateLine.Valuation = populateLine.Valuation ?? await GetItemValuation(populateLine.CompanyCode, populateLine.ItemCode);
            ResponseSet response = new ResponseSet();

            try
            {
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
                // Here the first key passed to the quantity lookup is the OrderNo, not a warehouse
                // code.
                response.DecimalValue = await GetQtyCollected4Item(populateLine.OrderNo, populateLine.ItemCode, populateLine.CompanyCode, populateLine.MethodName, ExtensionMethods.TransactionCode.CountCard).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Stages a locking header only for confirm-picks transactions when the device has the
        /// WH_DIRECTEDPICKING_AUTO_POST mod key. In every other case it reports success without
        /// saving anything.
        /// </summary>
        public async Task<ResponseSet> PostPopulateCreateLockingHeader(NameValueCollection param, object content)
        {
            string companyCode = param["companyCode"];
            int iTranCode = param["tranCode"].ToInt();
            // Example: a tranCode other than ConfirmPicks, or a device without that key, takes
            // this early return, so callers cannot tell a skip from a save.
            if (iTranCode != (int)ExtensionMethods.TransactionCode.ConfirmPicks || !_deviceService.HasModKey("WH_DIRECTEDPICKING_AUTO_POST"))
                return new ResponseSet { BooleanValue = true }; ;

            string populateText = JsonConvert.SerializeObject(content);
            PopulateMaster populateLine = JsonConvert.DeserializeObject<PopulateMaster>(populateText);
            populateLine.PopulateItemType = "PopulateShippingItem";
            populateLine.MethodName = "PostPopulateCreateLockingHeader";
            populateLine.CompanyCode = companyCode;
            // The transaction code comes from the parameter, which at this point always equals
            // ConfirmPicks.
            populateLine.BCTransactionCode = iTranCode;
            populateLine.TransactionDate = DateTime.Now;
            populateLine.Date = DateTime.Now;
            populateLine.Processing = 2;
            populateLine.Valuation = populateLine.Valuation ?? await GetItemValuation(populateLine.CompanyCode, populateLine.ItemCode);
            ResponseSet response = new ResponseSet();

            try
            {
                int rows = await _dataService.SaveItem(populateLine).ConfigureAwait(false);
                response.BooleanValue = rows > 0;
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Checks that a purchase order can be received on the handheld and returns its details, or
        /// an error message explaining why not. When no header row matches, the list stays empty
        /// and no error is set.
        /// </summary>
        public async Task<Lookup<POInfoSet>> ValidatePurchaseOrder(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string userId = param["masUserID"];
            string purchaseOrderNo = param["purchaseOrderNo"];
            Lookup<POInfoSet> response = new Lookup<POInfoSet>();

            try
            {
                // Only the first returned header row is examined below.
                var result = await _dataService.QueryString<POValidateSet>(@"select PurchaseOrder.OrderType, PurchaseOrder.OrderStatus, PurchaseOrder.OnHold, PurchaseOrder.WarehouseCode as WarehouseCode from PurchaseOrder where CompanyCode = ? and PurchaseOrderNo = ?"
                    , companyCode
                    , purchaseOrderNo).ConfigureAwait(false);

                if (result.Any())
                {
                    // Checks run in order, with case ignored: type must be "S", status must not be
                    // "X", and OnHold must be "N". A null OnHold becomes "" and is therefore
                    // reported as on hold.
                    if (result[0].OrderType.NullToEmptyString().ToUpper().Equals("S"))
                    {
                        if (result[0].OrderStatus.NullToEmptyString().ToUpper() != "X")
                        {
                            if (result[0].OnHold.NullToEmptyString().ToUpper() == "N")
                            {
                                POInfoSet oRecord = new POInfoSet();
                                oRecord.PurchaseOrderNo = purchaseOrderNo;
                                oRecord.POWarehouseCode = result[0].WarehouseCode;
                                oRecord.InUseUser = userId;
                                // Multi-bin is decided per warehouse, using the warehouse stored
                                // on the order header.
                                oRecord.UseMultiBin = await _dataService.IsMultiBinEnabled4Whse(companyCode, oRecord.POWarehouseCode);
                                // True when the quantity already staged covers the quantity
                                // ordered; see GetPurchaseOrderQuantities.
                                oRecord.IsFinished = await IsPurchaseOrderFinished(companyCode, purchaseOrderNo).ConfigureAwait(false);

                                var poResponse = await GetPurchaseOrder(companyCode, purchaseOrderNo).ConfigureAwait(false);
                                // The header with its line items is attached only when
                                // GetPurchaseOrder found a row; otherwise the record is still
                                // returned without it.
                                if (poResponse.RecordList.Count > 0)
                                    oRecord.PurchaseOrder = poResponse.RecordList[0];

                                response.RecordList.Add(oRecord);
                            }
                            else
                                response.ErrorDescription = "This Order on Hold.";
                        }
                        else
                            response.ErrorDescription = "This Order Has Been Completed.";
                    }
                    else
                        response.ErrorDescription = "This Type Of Order Cannot Be Processed From Handheld.";
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Returns the quantity staged on the device for one order line plus the quantity already
        /// received in PurchaseOrderItem. Example: 3 staged and 5 received gives 8.
        /// </summary>
        public async Task<ResponseSet> GetQtyReceivedItem(NameValueCollection param)
        {
            string companyCode = param["companyCode"];
            string lineKey = param["lineKey"];
            string itemCode = param["itemCode"];
            string purchaseOrderNo = param["purchaseOrderNo"];
            ResponseSet response = new ResponseSet();

            try
            {
                // Neither helper throws; each returns 0 on error, so a failed lookup quietly
                // lowers the total instead of setting ErrorDescription.
                response.DecimalValue = await GetPOQtyCollected(companyCode, purchaseOrderNo, itemCode, lineKey).ConfigureAwait(false) + 
                                        await GetPOQtyReceived(companyCode, purchaseOrderNo, itemCode, lineKey).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Sums staged purchase-order receipts for one line, counting only rows whose Processing is
        /// above zero, which covers both the 1 and 2 values stamped by the Post methods.
        /// </summary>
        public async Task<decimal> GetPOQtyCollected(string companyCode, string purchaseOrderNo, string itemCode, string lineKey)
        {
            decimal result = 0;

            try
            {
                // PopulateMaster stores the plain order number, unlike PurchaseOrderItem, which
                // uses a composite key.
                result = await _dataService.ExecuteDecimalAsync(@"select sum(Qty) from PopulateMaster where CompanyCode = ? and PurchaseOrderNo = ? and ItemCode = ? and LineKey = ? and BCTransactionCode = ? and Processing > 0"
                    , companyCode
                    , purchaseOrderNo
                    , itemCode
                    , lineKey
                    , (int)ExtensionMethods.TransactionCode.PurchaseOrder).ConfigureAwait(false);
            }
            catch
            {
                //ignore
            }

            return result;
        }

        /// <summary>
        /// Sums QuantityReceived for one line of the order in PurchaseOrderItem, returning 0 on any
        /// error.
        /// </summary>
        public async Task<decimal> GetPOQtyReceived(string companyCode, string purchaseOrderNo, string itemCode, string lineKey)
        {
            decimal result = 0;

            try
            {
                // PurchaseOrderItem keys orders as order number, "||", company; for example
                // "PO123" in company "01" becomes "PO123||01".
                result = await _dataService.ExecuteDecimalAsync(@"select sum(QuantityReceived) from PurchaseOrderItem where CompanyCode = ? and PurchaseOrderNo = ? and ItemCode = ? and LineKey = ?"
                    , companyCode
                    , (purchaseOrderNo + "||" + companyCode)
                    , itemCode
                    , lineKey
                    , 31).ConfigureAwait(false);
            }
            catch
            {
                //ignore
            }

            return result;
        }

        /// <summary>
        /// Reports whether staged receipts have reached the ordered total, returning false on error
        /// or when no lookup is returned.
        /// </summary>
        public async Task<bool> IsPurchaseOrderFinished(string companyCode, string purchaseOrderNo)
        {
            bool response = false;

            try
            {
                POLookup poLookup = await GetPurchaseOrderQuantities(companyCode, purchaseOrderNo).ConfigureAwait(false);
                if (poLookup != null)
                {
                    // Example: 10 ordered with 10 staged gives 0 and counts as finished, 12 staged
                    // also counts (over-receipt), and 4 staged gives 6 and does not.
                    response = (poLookup.TotalQtyOrd - poLookup.TotalQtyRcvd) <= 0;
                }
            }
            catch
            {
                // ignore
            }

            return response;
        }

        /// <summary>
        /// Collects, for a whole order, the ordered total from PurchaseOrderItem and the staged
        /// receipt total from PopulateMaster. Errors are swallowed, leaving unset totals at their
        /// defaults.
        /// </summary>
        internal async Task<POLookup> GetPurchaseOrderQuantities(string companyCode, string purchaseOrderNo)
        {
            POLookup response = new POLookup();

            try
            {
                // Only lines with ItemType '1' count toward the ordered total; the order is
                // matched on the composite number-and-company key.
                response.TotalQtyOrd = await _dataService.ExecuteDecimalAsync(@"select sum(QuantityOrdered) as QuantityOrdered from PurchaseOrderItem where CompanyCode = ? and PurchaseOrderNo = ? and ItemType = '1'"
                    , companyCode
                    , (purchaseOrderNo + "||" + companyCode)).ConfigureAwait(false);
                // Receipts are summed from device-staged rows with Processing above zero, using
                // the plain order number, not from QuantityReceived in PurchaseOrderItem.
                response.TotalQtyRcvd = await _dataService.ExecuteDecimalAsync(@"select sum(Qty) from PopulateMaster where CompanyCode = ? and PurchaseOrderNo = ? and BCTransactionCode = ? and Processing > 0"
                    , companyCode
                    , purchaseOrderNo
                    , (int)ExtensionMethods.TransactionCode.PurchaseOrder).ConfigureAwait(false);
                response.PurchaseOrderNo = purchaseOrderNo;
            }
            catch
            {
                // ignore
            }

            return response;
        }
        #region PO Info
        /// <summary>
        /// Loads one purchase order header and attaches all its PurchaseOrderItem rows as Items.
        /// </summary>
        public async Task<Lookup<PurchaseOrder>> GetPurchaseOrder(string companyCode, string purchaseOrderNo)
        {
            Lookup<PurchaseOrder> response = new Lookup<PurchaseOrder>();

            try
            {
                // The "limit 1" keeps at most one header even if the company and number match
                // several rows.
                var oPO = await _dataService.QueryString<PurchaseOrder>(@"select * from PurchaseOrder where CompanyCode = ? and PurchaseOrderNo = ? order by PurchaseOrderNo limit 1"
                        , companyCode
                        , purchaseOrderNo).ConfigureAwait(false);

                if (oPO.Any())
                {
                    var record = oPO[0];
                    // Lines are filtered by the composite key alone; the company is part of that
                    // key, so no separate company filter is needed.
                    var items = await _dataService.QueryString<PurchaseOrderItem>(@"select * from PurchaseOrderItem where PurchaseOrderNo = ?"
                            , purchaseOrderNo + "||" + companyCode).ConfigureAwait(false);

                    record.Items = items;

                    // The queried list replaces RecordList, so on success it holds exactly the one
                    // header with its items set.
                    response.RecordList = oPO;
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = ex.Message;
            }

            return response;
        }
        #endregion
    }
}
