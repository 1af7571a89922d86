/*
 * Runs the shipping screen's tracking-number and item prompts. TrackingProceedAsync stores the
 * trimmed tracking number, locks the ShipVia and TrackingNo fields and moves input on.
 * ItemProceedAsync turns the scanned text into an item code through GS1 parsing, the local alias
 * cache or a server alias query. It then finds the matching sales order lines, through the
 * scan-each server call, the cached _soItems list or a server lookup chosen by ConnectIt version,
 * and settles on one line. It records the alias, sets the warehouse, checks profile permission and
 * box placement, and hands off to the Bill or UOM prompt. The bIsValidating flag serialises
 * overlapping item scans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Xamarin.Forms;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using System.Diagnostics;

namespace Evtetro.WMS.Desktop
{
    public partial class ShippingApplication : EvtetroApplication
    {

        /// <summary>
        /// Runs when the tracking number is entered; any exception is logged and then shown in a
        /// message box under the screen title instead of propagating.
        /// </summary>
        public override async Task TrackingProceedAsync()
        {
            bool bFailed = false;
            string ErrMsg = string.Empty;

            DesktopClient.Announce();
            try
            {


                // Writes the trimmed input to both the current field and the current sales order
                // so the two stay in step.
                CurrentField.Value = CurrentSalesOrder.TrackingNo = DesktopClient.activeTextBox.Text.Trim();
                GetField("ShipVia").ReadOnly = true;
                GetField("TrackingNo").ReadOnly = true;
                // The fields are made read-only before moving on, so the tracking number and
                // ship-via cannot be edited once accepted.
                this.SetInputAfterSO();

                DesktopClient.ActivateInputFor(this.CurrentField);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("ShippingApplication.TrackingProceedAsync", String.Format("Error raised: {0}", ex.Message), "");
                bFailed = true;
                ErrMsg = ex.Message;
            }
            // The error box is shown only after logging, and input focus is not re-activated on
            // this path.
            if (bFailed)
            {
                await DesktopClient.ShowMessageBoxAsync(Title, ErrMsg);
            }

        }

        /// <summary>
        /// An empty line key means that, when the item matches several order lines, the user is
        /// asked to pick one.
        /// </summary>
        public override async Task ItemProceedAsync()
        {
            await ItemProceedAsync(string.Empty);
        }

        public override async Task ItemProceedAsync(string lineKey)
        {
            // A blank scan is rejected before the screen is locked or bIsValidating is set, so
            // this early return needs no cleanup.
            if (DesktopClient.activeTextBox.Text.IsNullOrEmpty())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "The Item cannot be blank.");
                DesktopClient.ActivateInputFor(CurrentField);
                return;
            }

            var stopWatch = Stopwatch.StartNew();
            LogWriterClass.WriteLog("Shipping-ItemProceed", "Begin... " + lineKey);
            // If another item scan is still running, this call polls every 500 ms until that call
            // clears the flag, then claims the flag for itself; every early return below clears it
            // again.
            if (bIsValidating)
            {
                while (bIsValidating)
                {
                    await Task.Delay(500);
                }
            }
            bIsValidating = true;
            try
            {

            DesktopClient.LockScreen("Loading... Please wait", true);
            DesktopClient.Announce();

            // Resets per-scan UOM, alias and bill state so values from the previous item cannot
            // leak into this one; a conversion factor of 1 means no alias conversion.
            _CurrentUOM = new UnitOfMeasure();
            UseAliasConversionQty = false;
            UomConversionFactor = decimal.One;
            _BillComplete = string.Empty;
            CurrentAliasCode = string.Empty;

            string strBarcode = DesktopClient.activeTextBox.Text.Trim();
            GS1Barcode = null;
            // When GS1 parsing succeeds, the parsed item code replaces the raw scan both here and
            // in the input box; on failure GS1Barcode is nulled, so later requests send an empty
            // device ID.
            if (DeviceSettings.HasGS1Barcode)
            {
                GS1Barcode = new GS1Barcode(strBarcode);
                if (GS1Barcode.ParseItemStatusOK)
                {
                    strBarcode = DesktopClient.activeTextBox.Text = GS1Barcode.ItemCode;
                }
                else
                {
                    GS1Barcode = null;
                }
            }


            CurrentField.Value = strBarcode;
            LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("Before ItemsAndRepository.Find {0}  time: {1}ms", strBarcode, stopWatch.ElapsedMilliseconds));
            // Looks the scanned text up in the local item/alias cache first; a hit gives the item
            // code without a server call.
            var itemalias = ItemsAndAliasesRepository.Find(strBarcode);
            LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("After ItemsAndRepository.Find {0}  time: {1}ms itemalias: {2}", strBarcode, stopWatch.ElapsedMilliseconds, itemalias != null));
            if (itemalias != null)
            {
                CurrentField.Value = DesktopClient.activeTextBox.Text = itemalias.ItemCode;
                CurrentAliasCode = itemalias.AliasItemNo;
                // Once the cache has resolved the item, this marker string is sent as the alias
                // code for the rest of the lookup; it is replaced further down before it is used
                // to set CurrentAliasCode.
                strBarcode = "*^RESOLVED^*";
            }
            else if (DeviceSettings.HasAliasListMultiItems)
            {
                LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("Before GetAvailableItems4Alias sending {0}  time: {1}ms", strBarcode, stopWatch.ElapsedMilliseconds));
                // A null reply aborts without a message. An empty reply keeps the scanned text as
                // both input and alias. Any other reply becomes the input, and the scan counts as
                // an alias only if it differs from the reply ignoring case.
                var itemStr = await GetAvailItems4Alias(strBarcode, CurrentSalesOrder.SalesOrderNo, ExtensionMethod.TransactionCode.Shipping);
                LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("After GetAvailableItems4Alias returned {0}  time: {1}ms", itemStr, stopWatch.ElapsedMilliseconds));
                if (itemStr == null)
                {
                    DesktopClient.UnlockScreen();
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    bIsValidating = false;
                    return;
                }
                else if (!itemStr.Equals(string.Empty))
                {
                    DesktopClient.SetInputText(itemStr);
                    if (!itemStr.Equals(strBarcode, StringComparison.InvariantCultureIgnoreCase))
                    {
                        CurrentAliasCode = strBarcode;
                    }
                }
                else
                {
                    DesktopClient.SetInputText(strBarcode);
                    CurrentAliasCode = strBarcode;
                }

            }
            else
            {
                // With no cache hit and no multi-item alias list, the scanned text itself is
                // treated as the alias code.
                CurrentAliasCode = strBarcode;
            }

            // The Item field takes the input text, which earlier steps may have replaced with a
            // parsed or resolved item code.
            GetField("Item").Value = DesktopClient.GetInputText().Trim();

            var oValidationResult = new Lookup<SOItemLines>();
            // Set when the scan-each call has already answered, so the server lookup further down
            // is not sent a second time.
            var isJsonResponse = false;
            // Scan-each mode is used only when the server version is at or above this threshold
            // and ScanEachItem is on; otherwise matching starts from the cached order lines.
            if (DesktopClient.ConnectItVersion() >= 17.06121 && ScanEachItem)
            {
                var oResult = await PostScanEachSOItem(DesktopClient.GetInputText(), strBarcode);
                if (oResult.BooleanValue)
                {
                    DesktopClient.PlaySuccess();
                    // On success the first returned record is taken as the scanned line, and any
                    // lot or serial held from a previous item is cleared.
                    CurrentItem = oResult.RecordList[0];
                    CurrentLotCode = "";
                    CurrentSerial = "";

                    // Same alias bookkeeping as the main path below: a cached alias copies its
                    // quantity and description onto the line, otherwise a new cache entry is
                    // stored under an "item||alias||company" ID.
                    if (itemalias != null)
                    {
                        CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
                        CurrentItem.AliasDescription = itemalias.AliasItemDesc;
                        strBarcode = itemalias.UDF_Alias_Qty > decimal.One ? itemalias.AliasItemDesc.NullToEmptyString() : itemalias.AliasItemNo.NullToEmptyString();
                    }
                    else
                    {
                        var item = new ItemWithAlias
                        {
                            ItemCode = CurrentItem.ItemCode,
                            CompanyCode = DeviceSettings.CurrentCompanyCode,
                            ItemCodeDesc = CurrentItem.ItemCodeDesc,
                            Valuation = CurrentItem.Valuation,
                            AliasItemNo = strBarcode,
                            AliasItemDesc = CurrentItem.AliasDescription,
                            UDF_Alias_Qty = CurrentItem.AliasQty,
                        };
                        item.ID = string.Format("{0}||{1}||{2}", item.ItemCode, item.AliasItemNo.NullToEmptyString(), item.CompanyCode);
                        ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias> { item });
                    }

                    SetCurrentItem(CurrentItem);
                    if (DeviceSettings.CurrentProfile.AllowShippingItemPhoto)
                        DesktopClient.SendPicture(CurrentField);
                    // For catch-weight items the shipped count comes from Int32Value minus one and
                    // the weight from DecimalValue. Otherwise DecimalValue is the shipped
                    // quantity: a value of 5 gives 5 shipped on the line and a QtyScanned of 4.
                    if (CurrentItem.IsCatchWeight)
                    {
                        CurrentItem.QuantityShipped = CurrentItem.QtyScanned = oResult.Int32Value - 1;
                        WeightScanned = oResult.DecimalValue;
                    }
                    else
                    {
                        CurrentItem.QuantityShipped = CurrentItem.QtyScanned = oResult.DecimalValue;
                        QtyScanned = (int)(oResult.DecimalValue - 1);
                    }

                    // Keeps the cached order line in step with the new shipped quantity, matched
                    // on both line key and item code.
                    var soItemLine = _soItems.FirstOrDefault(l => l.LineKey == CurrentItem.LineKey && l.ItemCode == CurrentItem.ItemCode);
                    if (soItemLine != null)
                    {
                        soItemLine.QuantityShipped = CurrentItem.QuantityShipped;
                    }

                    // The flag is released before QuantitySerialProceedAsync runs, so that step
                    // can start another item scan.
                    bIsValidating = false;
                    await QuantitySerialProceedAsync(CurrentItem);
                    return;
                }

                isJsonResponse = true;
                oValidationResult = new Lookup<SOItemLines>
                {
                    RecordList = oResult.RecordList,
                    ErrorDescription = oResult.ErrorDescription,
                };
            }
            else
            {
                // Without scan-each, candidate lines are the cached order lines whose item code
                // exactly equals the current field value.
                oValidationResult = new Lookup<SOItemLines>
                {
                    RecordList = _soItems.Where(l => l.ItemCode == CurrentField.Value).ToList(),
                };
            }

            // The server is consulted when no line matched or the scan-each call reported an
            // error; when isJsonResponse is set the request is built but not sent, and the
            // scan-each result is checked below.
            if (!oValidationResult.RecordList.Any() || !oValidationResult.ErrorDescription.IsNullOrEmpty())
            {
                var aliasItem = string.Empty;
                LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("Before GetLines4SOItem {0}  time: {1}ms", strBarcode, stopWatch.ElapsedMilliseconds));

                // Servers at or above this version take a JSON POST body. Older servers from
                // 16.0914 on get a query string that includes the device ID, and the bin code when
                // bin-first packing is on. Still older servers get a query string without either.
                if (DesktopClient.ConnectItVersion() >= 20.11201)
                {
                    aliasItem = "Shipping/PostGetLines4SOItem?companyCode=" + DeviceSettings.CurrentCompanyCode;
                    var myRequest = new RequestLookupShipping()
                    {
                        CompanyCode = DeviceSettings.CurrentCompanyCode,
                        OrderNo = this.SONumber,
                        ItemCode = DesktopClient.activeTextBox.Text.TrimEnd(),
                        TransactionCode = (int)ExtensionMethod.TransactionCode.Shipping,
                        WarehouseCode = string.Empty,
                        AliasItemCode = strBarcode,
                        DeviceID = GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId.Trim(),
                        BinLocation = AllowSalesOrderPackingBinFirst ? CurrentBinCode : string.Empty,
                        ScanEach = false,
                        HasShipAllocated = DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot,
                        MasUserID = DeviceSettings.CurrentUser.ERPCode,
                        DefaultAliasQtyZero = DeviceSettings.HasDefaultAliasQtyZero,
                    };
                    if (!isJsonResponse)
                    {
                        oValidationResult = await DesktopClient.PostJsonAsync<Lookup<SOItemLines>>(aliasItem, myRequest);
                    }
                }
                else
                {
                    if (DesktopClient.ConnectItVersion() >= 16.0914)
                    {
                        if (AllowSalesOrderPackingBinFirst)
                        {
                            aliasItem = string.Format("Shipping/GetLines4SOItem?itemCode={0}&companyCode={1}&salesOrderNo={2}&aliasItemCode={3}&deviceID={4}&binCode={5}&shipAllocated={6}", 
                                DesktopClient.activeTextBox.Text.TrimEnd().ToUrlFriendly(),
                                DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                                SONumber.ToUrlFriendly(),
                                strBarcode.ToUrlFriendly(),
                                GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId.ToUrlFriendly(),
                                CurrentBinCode.ToUrlFriendly(),
                                DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot);
                        }
                        else
                        {
                            aliasItem = string.Format("Shipping/GetLines4SOItem?itemCode={0}&companyCode={1}&salesOrderNo={2}&aliasItemCode={3}&deviceID={4}&shipAllocated={5}",
                                    DesktopClient.activeTextBox.Text.TrimEnd().ToUrlFriendly(),
                                    DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                                    SONumber.ToUrlFriendly(),
                                    strBarcode.ToUrlFriendly(),
                                    GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId.ToUrlFriendly(),
                                    (DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot));
                        }
                    }
                    else
                    {
                        aliasItem = string.Format("Shipping/GetLines4SOItem?itemCode={0}&companyCode={1}&salesOrderNo={2}&aliasItemCode={3}&shipAllocated={4}",
                                DesktopClient.activeTextBox.Text.TrimEnd().ToUrlFriendly(),
                                DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                                SONumber.ToUrlFriendly(),
                                strBarcode.ToUrlFriendly(),
                                (DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot));
                    }
                    if (!isJsonResponse)
                    {
                        oValidationResult = await DesktopClient.GetJsonAsync<Lookup<SOItemLines>>(aliasItem, string.Empty, false, 60, CompressionRequestMode.Auto);
                    }
                }

                LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("After GetLines4SOItem {0}  time: {1}ms", string.Empty, stopWatch.ElapsedMilliseconds));

                // A null response is reported as a generic internal error, and input returns to
                // the current field.
                if (oValidationResult == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating item.");
                    DesktopClient.UnlockScreen();
                    DesktopClient.ActivateInputFor(CurrentField);
                    bIsValidating = false;
                    return;
                }
                // Any server error text is shown as is and stops the scan.
                if (oValidationResult.ErrorDescription != null && !string.IsNullOrEmpty(oValidationResult.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", oValidationResult.ErrorDescription);
                    DesktopClient.UnlockScreen();
                    DesktopClient.ActivateInputFor(CurrentField);
                    bIsValidating = false;
                    return;
                }
                // Parent-processing modes drop kit parent lines that carry a sales kit line key.
                // The all-components mode drops component lines that carry one. Lines without a
                // kit key survive in both.
                if (ShipSalesKit == KitProcessMethod.ProcessKitParent || ShipSalesKit == KitProcessMethod.ProcessKitParentComplete)
                {
                    oValidationResult.RecordList.RemoveAll(i => i.KitParentItem && !i.SalesKitLineKey.IsNullOrEmpty());
                }

                if (ShipSalesKit == KitProcessMethod.ProcessAllKitComponents)
                {
                    oValidationResult.RecordList.RemoveAll(i => !i.KitParentItem && !i.SalesKitLineKey.IsNullOrEmpty());
                }

                // An empty list after kit filtering means nothing shippable matched, so the scan
                // stops with "Item not found."
                if (oValidationResult.RecordList.Count == 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Item not found.");
                    DesktopClient.UnlockScreen();
                    bIsValidating = false;
                    return;
                }

                // Server lines are cached in _soItems, so a later scan of the same item can match
                // locally at the filter above, unless the profile allows multi-use orders.
                if (!DeviceSettings.CurrentProfile.AllowSalesOrderPackingMultiUseOrder)
                {
                    _soItems.AddRange(oValidationResult.RecordList);
                }
            }
            if (oValidationResult.RecordList.Count > 1)
            {
                // With a caller-supplied line key, First throws if no candidate has that key; the
                // catch below then clears the flag, unlocks the screen and rethrows.
                if (!lineKey.Equals(string.Empty))
                {
                    CurrentItem = oValidationResult.RecordList.First(s => s.LineKey == lineKey);
                    CurrentField.Value = CurrentItem.ItemCode;
                    LineKey = lineKey;
                }
                else
                {
                    DesktopClient.ActivateInputFor(CurrentField);
                    // Each choice shows the open quantity as ordered minus back-ordered, for
                    // example 10 ordered with 3 back-ordered shows QtyOrdered 7.
                    var itemList = oValidationResult.RecordList.Select(s => new { LineKey = s.LineKey, Description = string.Format("Warehouse: {0}\nQtyOrdered: {1}\nQtyShipped: {2}\nUOM           : {3}",
                                                                                                                     s.WarehouseCode,
                                                                                                                     (s.QuantityOrdered - s.QuantityBackOrdered).ToString(DeviceSettings.DigitPattern),
                                                                                                                     s.QuantityShipped.ToString(DeviceSettings.DigitPattern),
                                                                                                                     s.SalesUnitOfMeasure) });
                    LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("Before showing mult item list: {0} items  time: {1}ms", itemList.Count(), stopWatch.ElapsedMilliseconds));
                    var selected = await DesktopClient.ShowLookupAsync("Line Key Lookup", String.Format("Item exists more than once in this Sales Order.\r\nPlease select line key for item {0}", oValidationResult.RecordList[0].ItemCode), itemList.ToSortedBindingList());
                    if (selected != null)
                    {
                        CurrentItem = oValidationResult.RecordList.First(s => s.LineKey == selected.LineKey);
                        CurrentField.Value = CurrentItem.ItemCode;
                        LineKey = selected.LineKey;
                    }
                    else
                    {
                        DesktopClient.UnlockScreen();
                        DesktopClient.ActivateInputFor(CurrentField);
                        bIsValidating = false;
                        return;
                    }
                }
            }
            else if (oValidationResult.RecordList.Count == 1)
            {
                CurrentItem = oValidationResult.RecordList.First();
                CurrentField.Value = CurrentItem.ItemCode;
                LineKey = CurrentItem.LineKey;
            }

            // A cache hit copies alias quantity and description onto the line. The alias text
            // becomes the description when the alias quantity is above 1, for example a case of
            // 12, and the alias number otherwise.
            if (itemalias != null)
            {
                CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
                CurrentItem.AliasDescription = itemalias.AliasItemDesc;
                strBarcode = itemalias.UDF_Alias_Qty > decimal.One ? itemalias.AliasItemDesc.NullToEmptyString() : itemalias.AliasItemNo.NullToEmptyString();
            }
            else
            {
                // An unresolved scan is cached as a new alias row so the next identical scan
                // resolves locally.
                var item = new ItemWithAlias
                {
                    ItemCode = CurrentItem.ItemCode,
                    CompanyCode = DeviceSettings.CurrentCompanyCode,
                    ItemCodeDesc = CurrentItem.ItemCodeDesc,
                    Valuation = CurrentItem.Valuation,
                    AliasItemNo = strBarcode,
                    AliasItemDesc = CurrentItem.AliasDescription,
                    UDF_Alias_Qty = CurrentItem.AliasQty,
                };
                // Builds the cache key, for example item ABC, alias 0123 and company 01 give
                // "ABC||0123||01"; a null alias becomes an empty middle part.
                item.ID = string.Format("{0}||{1}||{2}", item.ItemCode, item.AliasItemNo.NullToEmptyString(), item.CompanyCode);
                LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("Before adding to ItemsAndRepository {0}  time: {1}ms", item.ID, stopWatch.ElapsedMilliseconds));

                ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias> { item });
                LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("Before ItemsAndRepository.Find {0}  time: {1}ms", item.ID, stopWatch.ElapsedMilliseconds));

            }

            // Tells the parsed GS1 barcode whether the chosen item is catch-weight.
            if ((GS1Barcode != null) && GS1Barcode.ParseItemStatusOK)
            {
                GS1Barcode.IsCatchWeightItem = CurrentItem.IsCatchWeight;
            }

            SetCurrentItem(CurrentItem);

            if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
            {
                ResetLastSerials();
            }

            // The working warehouse is the line's own warehouse when it has one, otherwise the
            // order's warehouse.
            if (CurrentItem.WarehouseCode != null)
            {
                DeviceSettings.CurrentWarehouseCode = CurrentItem.WarehouseCode;
            }
            else
            {
                DeviceSettings.CurrentWarehouseCode = CurrentSalesOrder.WareHouseCode;
            }

            // A line with an empty valuation has its warehouse replaced by the order's warehouse,
            // after the device warehouse was already set above.
            if (CurrentItem.Valuation.Equals(string.Empty))
            {
                CurrentItem.WarehouseCode = CurrentSalesOrder.WareHouseCode;
            }

            // When the profile may not ship from this warehouse, the item is cleared and the
            // prompt reopens.
            if (!await IsWarehouseAllowedForProfileAsync(CurrentItem.WarehouseCode.NullToEmptyString(), ExtensionMethod.TransactionCode.Shipping, false))
            {
                CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor("Item");
                bIsValidating = false;
                return;
            }

            AdjustVisibleFields("Item");
            DesktopClient.PlaySuccess();

            if (DeviceSettings.CurrentProfile.AllowShippingItemPhoto && CurrentField != null)
            {
                DesktopClient.SendDeviceLogToServer("Shipping", "Asking to upload picture to the server for field: " + CurrentField.Name);
                DesktopClient.SendPicture(CurrentField);
            }

            QtyScannedEach = 0;
            CurrentLotCode = "";
            CurrentSerial = "";
            CurrentShippedAllocation = null;
            // The bin code is kept across items only in bin-first packing, where the bin is
            // scanned before the item.
            if (!AllowSalesOrderPackingBinFirst) CurrentBinCode = "";

            // With lot-at-item-prompt on, a lot or serial already captured on the line is used as
            // the current lot.
            if (DeviceSettings.HasScanLotAtItemPrompt && (!CurrentItem.ScannedLotSerialNo.IsNullOrEmpty()))
                CurrentLotCode = CurrentItem.ScannedLotSerialNo;

            GetField("ItemDescription").Value = CurrentItem.ItemCodeDesc;
            GetField("ItemDescription").Visible = true;

            // Multi-bin warehouses are marked with an "(MB)" suffix in the displayed warehouse
            // value.
            var strMultiBinCode = DeviceSettings.CurrentWarehouse.IsMultiBin ? "  (MB)" : "";
            GetField("Warehouse").Value = DeviceSettings.CurrentWarehouseCode + strMultiBinCode;
            GetField("Warehouse").Visible = true;
            // CurrentAliasCode is set only when the final barcode text differs from the item code
            // (case-sensitive); scanning the plain item code leaves it empty.
            if (!strBarcode.Equals((CurrentItem.ItemCode)))
            {
                CurrentAliasCode = strBarcode;
            }
            else
            {
                CurrentAliasCode = string.Empty;
            }

            LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("Before SetAliasUOM. time: {0}ms", stopWatch.ElapsedMilliseconds));

            // When box confirmation is on and not removed by option key, answering No moves the
            // item to the next box number through CheckNextBox(false).
            if (DeviceSettings.CurrentProfile.AllowSalesOrderPackingItemPromptBoxConfirm && !DeviceSettings.CurrentProfile.HasOptionKey("SHP_REMOVE_BOX_PROMPT"))
            {
                var result = await DesktopClient.ShowMessageBoxAsync("Warning",
                                                                     string.Format("This item will be placed in box {0}\n\nYes = Box is correct\nNo = Change box to next box number",
                                                                     PackageNo), "Yes", "No");
                if (result == DialogResult.No)
                {
                    await CheckNextBox(false);
                }
            }

            }
            catch
            {
                bIsValidating = false;
                DesktopClient.UnlockScreen();
                throw;
            }
            bIsValidating = false;

            GetField("UOM").Visible = true;
            // The UOM prompt is shown and filled from the chosen line, including any alias unit
            // set up above.
            SetAliasUOM(CurrentItem);

            // The non-short-circuit & and | evaluate every operand, which NullToEmptyString keeps
            // safe for null values. A bill prompt follows only with job ops, shipping interface
            // "A" and create level "I" or "L"; otherwise the Bill field is hidden and input moves
            // past UOM.
            if (DeviceSettings.HasJobOps & CurrentItem.ShippingInterface.NullToEmptyString().Equals("A") & (CurrentItem.CreateLevel.NullToEmptyString().Equals("I") | CurrentItem.CreateLevel.NullToEmptyString().Equals("L")))
            {
                CurrentField = GetField("Bill");
                CurrentField.Visible = true;
                LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("End of method, ActivateInputFor {0}  time: {1}ms", CurrentField.Name, stopWatch.ElapsedMilliseconds));
                DesktopClient.ActivateInputFor(CurrentField);
            }
            else
            {
                GetField("Bill").Visible = false;
                LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("Before SetInputAfterUOM time: {0}ms", stopWatch.ElapsedMilliseconds));
                await SetInputAfterUOMAsync();
                LogWriterClass.WriteLog("Shipping-ItemProceed", String.Format("After SetInputAfterUOM - End of method time: {0}ms", stopWatch.ElapsedMilliseconds));
            }
            stopWatch.Stop();
        }


        /// <summary>
        /// Starts SetInputAfterUOMAsync without awaiting it, so this returns when the async method
        /// first yields and does not observe its completion or exceptions.
        /// </summary>
        public void SetInputAfterUOM()
        {
            SetInputAfterUOMAsync();
        }
    }
}
