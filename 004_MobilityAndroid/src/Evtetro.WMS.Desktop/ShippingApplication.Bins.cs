/*
 * Runs the bin step of the shipping flow once the unit of measure is set. SetInputAfterUOMAsync
 * takes the bin from the current pallet or from a shipped allocation (chosen automatically or
 * through a lookup), or prompts for it, or skips straight to SetInputAfterBin. BinLookupAsync
 * lists bins holding stock and passes the chosen one to BinProceedAsync, which validates it on the
 * server before moving on. BillProceedAsync accepts a Y/N/S bill-complete answer and then calls
 * SetInputAfterUOM. When AllowSalesOrderPackingBinFirst is set the bin is entered before the item,
 * so CurrentItem is cleared and focus returns to the Item prompt after validation.
 */
#region System Namespaces

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

using Newtonsoft.Json;

using Xamarin.Forms;

using RestSharp;

#endregion System Namespaces

#region Custom Namespaces

using Evtetro.Common;

using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;

#endregion Custom Namespaces

namespace Evtetro.WMS.Desktop {
    /// <summary>
    /// Shipping - Orders
    /// </summary> 
    public partial class ShippingApplication : EvtetroApplication {

        #region Public Methods

        /// <summary>
        /// Go to Bin
        /// </summary>
        /// <returns></returns>
        public virtual async Task SetInputAfterUOMAsync() {

            DisplayQuantities("SetInputAfterUOMAsync");

            // The Bin field is shown on every path, including pallet mode, before any branching.
            GetField("Bin").Visible = true;

            // In pallet mode the pallet's bin is fixed: the field is filled, locked and made
            // non-focusable, and allocation handling is skipped entirely.
            if (IsFromPalletMode && CurrentPallet != null) {

                GetField("Bin").Value = CurrentPallet.BinLocation;
                GetField("Bin").ReadOnly = true;
                GetField("Bin").Focusable = false;

                SetInputAfterBin();

            } else {

                // Either setting turns on allocation-driven bin selection for the item.
                var hasShipAllocated = DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot;

                if (hasShipAllocated && CurrentItem.ShippedAllocations != null) {

                    // Only allocations with no PalletID start this handling; if every allocation
                    // belongs to a pallet, the bin is decided by the multi-bin logic further down.
                    if (CurrentItem.ShippedAllocations.Any(i => i.PalletID.IsNullOrEmpty())) {

                        CurrentField = GetField("Bin");

                        // Removes allocations with nothing left to scan; e.g. allocated 5 and
                        // scanned 5 leaves 0 and is removed, while allocated 5 and scanned 3
                        // leaves 2 and stays. The list can end up empty, in which case
                        // FirstOrDefault below yields null.
                        CurrentItem.ShippedAllocations.RemoveAll(a => a.QtyAllocated - a.QtyScanned <= 0);

                        // With more than one palletless allocation left, the first is taken
                        // without asking if every remaining allocation shares one bin; otherwise
                        // the user chooses.
                        if (CurrentItem.ShippedAllocations.Count(i => i.PalletID.IsNullOrEmpty()) > 1) {

                            if (CurrentItem.ShippedAllocations.Select(b => b.BinLocation).Distinct().Count() == 1) {

                                CurrentShippedAllocation = CurrentItem.ShippedAllocations[0];

                            } else {

                                // Each row shows scanned/allocated quantities and, when present,
                                // the lot/serial on a second line. HIDEME_LotSerialNo carries the
                                // lot so two allocations in the same bin can be told apart after
                                // selection.
                                var items = from s in CurrentItem.ShippedAllocations
                                            select new {
                                                Value = s.BinLocation,
                                                Description = string.Format("Qty Shp/Alloc: {0}/{1}{2}",
                                                    s.QtyScanned.ToString(DeviceSettings.DigitPattern),
                                                    s.QtyAllocated.ToString(DeviceSettings.DigitPattern),
                                                    s.LotSerialNo.IsNullOrEmpty() ? "" : $"\nLot/Serial: {s.LotSerialNo}"),
                                                HIDEME_LotSerialNo = s.LotSerialNo
                                            };

                                var selected = await DesktopClient.ShowLookupAsync("Bin Lookup", string.Format("Item has been allocated more than once on this line.\r\nPlease select Bin for item {0}", CurrentItem.ItemCode), items.ToSortedBindingList());

                                // If the user cancels, no assignment is made here. A row without a
                                // lot matches the first allocation in that bin; a row with a lot
                                // must match both bin and lot.
                                if (selected != null)
                                    CurrentShippedAllocation = CurrentItem.ShippedAllocations
                                        .FirstOrDefault(i =>
											string.IsNullOrEmpty(selected.HIDEME_LotSerialNo)?i.BinLocation == selected.Value
											:i.BinLocation == selected.Value && i.LotSerialNo == selected.HIDEME_LotSerialNo);

                            }

                            if (CurrentShippedAllocation != null) {
                                // Bin and item bin both come from the allocation, and
                                // QuantityAllocated becomes what is still left to scan; e.g.
                                // allocated 10 and scanned 4 gives 6.
                                CurrentBinCode = CurrentItem.WhseBinLocation = CurrentShippedAllocation.BinLocation;
                                CurrentItem.QuantityAllocated = CurrentShippedAllocation.QtyAllocated - CurrentShippedAllocation.QtyScanned;
                            }
                        } else {

                            // With zero or one palletless allocation, the first remaining
                            // allocation is used, which is null if all were removed above.
                            CurrentShippedAllocation = CurrentItem.ShippedAllocations.FirstOrDefault();

                            if (CurrentShippedAllocation != null) {
                                CurrentBinCode = CurrentItem.WhseBinLocation = CurrentShippedAllocation.BinLocation;
                                CurrentItem.QuantityAllocated = CurrentShippedAllocation.QtyAllocated - CurrentShippedAllocation.QtyScanned;
                            }
                        }

                        if (CurrentShippedAllocation != null) {
                            // Shows scanned/allocated converted by _CurrentUOM.DisplayConversion;
                            // e.g. 4 and 10 with a conversion of 0.5 display as 2/5, formatted by
                            // DigitPattern.
                            GetField("QtyOrdShp").Value = string.Format("{0}/{1}",
                                (CurrentShippedAllocation.QtyScanned * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern),
                                (CurrentShippedAllocation.QtyAllocated * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern));
                        }
                    }
                }

                // The user is asked for a bin only in a multi-bin warehouse, for item codes not
                // starting with "/" or "*", when no allocation has set a bin yet and multi-bin is
                // not disabled for the item.
                if (DeviceSettings.CurrentWarehouse.IsMultiBin && !CurrentItem.ItemCode.StartsWith("/") && !CurrentItem.ItemCode.StartsWith("*") && CurrentBinCode.IsNullOrEmpty() && !CurrentItem.MultiBinDisabled) {

                    // In bin-first mode the bin was already entered before the item, so there is
                    // no prompt here.
                    if (AllowSalesOrderPackingBinFirst) {

                        SetInputAfterBin();

                        return;

                    } else {

                        // Opens the field for input and prefills it with the item's default bin,
                        // or empty text if there is none.
                        CurrentField = GetField("Bin");
                        CurrentField.ReadOnly = false;
                        CurrentField.Focusable = true;
                        CurrentField.Value = CurrentBinCode = CurrentItem.WhseBinLocation ?? "";

                        // With HasDimex, a known default bin and UDF_D10 equal to 1, the prefilled
                        // bin is submitted at once through BinProceed without waiting for the
                        // user.
                        if (DeviceSettings.HasDimex && CurrentItem.WhseBinLocation != null && CurrentItem.UDF_D10 == 1) {

                            DesktopClient.ActivateInputFor(CurrentField);
                            DesktopClient.SetInputText(CurrentBinCode);

                            BinProceed();

                            return;
                        }

                    }

                } else {

                    if (AllowSalesOrderPackingBinFirst) {

                        SetInputAfterBin();

                        return;

                    } else {

                        // When no prompt is needed the bin is shown read-only, and the flow moves
                        // on.
                        GetField("Bin").Value = CurrentBinCode = CurrentItem.WhseBinLocation ?? "";

                        GetField("Bin").ReadOnly = true;
                        GetField("Bin").Focusable = false;

                        // The log call runs on a background task, so the flow does not wait for
                        // it; its exceptions go to LogExceptions.
                        Task.Run(async () => await SendSOLogToServerAsync("Shipping-SetInputAfterUOMAsync", SONumber, "NON-MB, calling SetInputAfterBin")).LogExceptions();

                        SetInputAfterBin();

                        return;

                    }

                }

                // Reached only from the multi-bin prompt path without Dimex auto-submit. Input is
                // activated unless each item is scanned or the current field is Quantity.
                if (!ScanEachItem && !(CurrentField.Name.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))) {

                    DesktopClient.ActivateInputFor(CurrentField.Name, "");

                }

                SetQuantityForScanEachItem();

            }
        }

        /// <summary>
        /// Bill Proceed
        /// </summary>
        /// <returns></returns>
        public override async Task BillProceedAsync() {

            DesktopClient.Announce();

            // The comparison below is case-sensitive, so a lowercase "y" is rejected.
            var _billcomplete = DesktopClient.activeTextBox.Text.Trim();

            if (_billcomplete.Equals("Y") || _billcomplete.Equals("N") || _billcomplete.Equals("S")) {

                DesktopClient.PlaySuccess();

                // The answer is stored both in _BillComplete and in the field before the flow
                // returns to the UOM step.
                _BillComplete = CurrentField.Value = _billcomplete;

                SetInputAfterUOM();

            } else {

                await DesktopClient.ShowMessageBoxAsync("Error", "Invalid bill complete entry.\nPlease enter <Y> - Yes, <N> - No or <S> - Skip.");

                // On an invalid entry the field is cleared and the prompt stays on bill complete.
                CurrentField.Value = string.Empty;

            }

        }

        /// <summary>
        /// Bin Lookup
        /// </summary>
        /// <returns></returns>
        public override async Task BinLookupAsync() {

            // An error is recorded in the catch and shown after it, so the screen is already
            // unlocked when the message box appears.
            var bPopMsg = false;
            var strMsg = string.Empty;

            try {

                DesktopClient.LockScreen("Loading... Please wait");

                if (AllowSalesOrderPackingBinFirst) {
                    CurrentItem = null; // because ITEM and BIN can be customized
                }

                // In bin-first mode an empty item code is sent. The lot code is sent only when
                // HasDimex is set.
                var lookup = await _service.BinLookup(DeviceSettings.CurrentWarehouseCode,
                                                        CurrentItem == null ? "" : CurrentItem.ItemCode,
                                                        SONumber.NullToEmptyString(),
                                                        (int)ExtensionMethod.TransactionCode.Shipping,
                                                        DeviceSettings.HasDimex ? CurrentLotCode.NullToEmptyString() : string.Empty);

                // The catch unlocks the screen as well, so a failed call does not leave it locked.
                DesktopClient.UnlockScreen();

                var binList = lookup.RecordList;

                // No bins: after the message the current field is re-activated with empty text.
                if (binList.Count == 0) {

                    await DesktopClient.ShowMessageBoxAsync("No Stock", "There are no bins with product available for this item.");

                    DesktopClient.ActivateInputFor(CurrentField.Name, "");

                    return;
                }

                var headertext = string.Empty;

                // The header appears only if some bin holds stock allocated to this order; the
                // total sums QtyAllocated over all bins, e.g. 3 and 2 give 5.
                if (lookup.RecordList.Any(r => r.QtyAllocated > 0)) {
                    headertext = string.Format("Allocated for SO: {0}\n  Tot Qty: {1}",
                        SONumber,
                        lookup.RecordList.Sum(r => r.QtyAllocated).ToString(DeviceSettings.DigitPattern));
                }

                // Bins carrying an allocation for this order are coloured green.
                var items = (from w in binList
                             select new {
                                 Bin = w.BinID,
                                 Description = string.Format("Qty Avail: {0}\nAlloc to SO: {1}",
                                               w.QtyOnHand,
                                               w.QtyAllocated),
                                 RowColor = w.QtyAllocated > 0 ? "Green" : null
                             }).ToSortedBindingList();

                // Text typed before the lookup filters bins without regard to case. Text equal to
                // the item's default bin does not filter, so the full list is shown; a placeholder
                // SOItemLines stands in when CurrentItem is null.
                string strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();

                if (!strFilter.IsNullOrEmpty()) {
                    if (strFilter != (CurrentItem ?? new SOItemLines()).WhseBinLocation.NullToEmptyString())
                        items = items.Where(i => i.Bin.ToUpper().ContainsOrStartsWith(strFilter.ToUpper())).ToSortedBindingList();
                }

                var selected = await DesktopClient.ShowLookupAsync("Bin Lookup", headertext, items);

                if (selected != null) {

                    // The chosen bin is put into the input box because BinProceedAsync reads the
                    // bin from activeTextBox, just as if it had been typed.
                    DesktopClient.SetInputText(selected.Bin);

                    await BinProceedAsync();
                }

            } catch (Exception ex) {

                DesktopClient.UnlockScreen();

                LogWriterClass.WriteErrorLog("ShippingApplication.BinLookup", string.Format("Error raised: {0}", ex.Message));

                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg) {
                await DesktopClient.ShowMessageBoxAsync(Title + " Error", strMsg);
            }

        }

        /// <summary>
        /// Bin Proceed routine
        /// </summary>
        /// <returns></returns>
        public override async Task BinProceedAsync() {

            // bIsValidating keeps calls from overlapping: a second call polls every 500 ms until
            // the first finishes, then takes the flag. Every path out of the try clears it again.
            if (bIsValidating) {

                while (bIsValidating) {

                    await Task.Delay(500);

                }

            }

            bIsValidating = true;

            var bPopMsg = false;
            var strMsg = string.Empty;

            try {

                // The trimmed input is stored in the field before validation, so a rejected bin
                // stays visible.
                var strBin = CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

                if (strBin.IsNullOrEmpty()) {

                    await DesktopClient.ShowMessageBoxAsync("Error", "The bin prompt cannot be empty;");

                    DesktopClient.ActivateInputFor(CurrentField);

                    bIsValidating = false;

                    return;
                }

                DesktopClient.Announce();

                if (AllowSalesOrderPackingBinFirst) {

                    CurrentItem = null;  // because ITEM and BIN can be customized

                }

                CurrentBinCode = strBin;

                DesktopClient.Announce();

                ResponseSet rs = new ResponseSet();

                // The endpoint depends on the setup. FlagZone uses its own route. Otherwise,
                // server versions above 18.041 add tranCode and the lot code (the lot only with
                // Dimex), versions above 17.0303 add tranCode only, and older versions send the
                // basic query. For example, version 18.05 takes the first ValidateBin form.
                if (DeviceSettings.HasFlagZone) {

                    rs = await DesktopClient.GetJsonAsync<ResponseSet>(
                     string.Format("SalesOrderCommon/FlagZoneValidateBin?warehouseCode={0}&binCode={1}&companyCode={2}&itemCode={3}&salesOrderNo={4}",
                                DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                                CurrentBinCode.ToUrlFriendly(),
                                DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                                CurrentItem == null ? "" : CurrentItem.ItemCode.ToUrlFriendly(),
                                SONumber.ToUrlFriendly()));

                } else if (DesktopClient.ConnectItVersion() > 18.041) {

                    rs = await DesktopClient.GetJsonAsync<ResponseSet>(
                         string.Format("SalesOrderCommon/ValidateBin?warehouseCode={0}&binCode={1}&companyCode={2}&itemCode={3}&salesOrderNo={4}&tranCode={5}&lotSerNo={6}",
                                    DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                                    CurrentBinCode.ToUrlFriendly(),
                                    DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                                    CurrentItem == null ? "" : CurrentItem.ItemCode.ToUrlFriendly(),
                                    SONumber.ToUrlFriendly(),
                                    (int)ExtensionMethod.TransactionCode.Shipping,
                                    DeviceSettings.HasDimex ? CurrentLotCode.NullToEmptyString().ToUrlFriendly() : string.Empty));

                } else if (DesktopClient.ConnectItVersion() > 17.0303) {

                    rs = await DesktopClient.GetJsonAsync<ResponseSet>(
                         string.Format("SalesOrderCommon/ValidateBin?warehouseCode={0}&binCode={1}&companyCode={2}&itemCode={3}&salesOrderNo={4}&tranCode={5}",
                                    DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                                    CurrentBinCode.ToUrlFriendly(),
                                    DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                                    CurrentItem == null ? "" : CurrentItem.ItemCode.ToUrlFriendly(),
                                    SONumber.ToUrlFriendly(),
                                    (int)ExtensionMethod.TransactionCode.Shipping));

                } else {

                    rs = await DesktopClient.GetJsonAsync<ResponseSet>(
                            string.Format("SalesOrderCommon/ValidateBin?warehouseCode={0}&binCode={1}&companyCode={2}&itemCode={3}&salesOrderNo={4}",
                                        DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                                        CurrentBinCode.ToUrlFriendly(),
                                        DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                                        CurrentItem == null ? "" : CurrentItem.ItemCode.ToUrlFriendly(),
                                        SONumber.ToUrlFriendly()));
                }

                // There are three rejections: a null response means a communication failure, a
                // non-empty ErrorDescription comes from the server, and a false BooleanValue means
                // the bin lacks enough quantity. Each shows a message and stops without advancing.
                if (rs == null) {
                    await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                    bIsValidating = false;
                    return;
                }

                if (!string.IsNullOrEmpty(rs.ErrorDescription)) {

                    await DesktopClient.ShowMessageBoxAsync("Error", rs.ErrorDescription);
                    bIsValidating = false;
                    return;
                }

                if (!rs.BooleanValue) {

                    await DesktopClient.ShowMessageBoxAsync("Error", string.Format("The selected bin '{0}' was not found with sufficient quantity for this item.", CurrentBinCode));
                    bIsValidating = false;
                    return;

                }

                DesktopClient.PlaySuccess();

                // In bin-first mode a valid bin moves focus to the Item prompt instead of the next
                // step after the bin.
                if (AllowSalesOrderPackingBinFirst) {

                    CurrentField = GetField("Item");
                    DesktopClient.ActivateInputFor(CurrentField);

                    bIsValidating = false;

                    return;

                }

                // The flag is cleared before SetInputAfterBin, so the next step starts with
                // validation free.
                bIsValidating = false;
                SetInputAfterBin();

            } catch (Exception ex) {

                LogWriterClass.WriteLog("ShippingApplication.BinProceed", string.Format("Error raised: {0}", ex.Message));

                bIsValidating = false;

                bPopMsg = true;
                strMsg = ex.Message;

            }

            if (bPopMsg) {
                await DesktopClient.ShowMessageBoxAsync(Title + " Error", strMsg);
            }

        }

        #endregion Public Methods

    }

}
