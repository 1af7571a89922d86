/*
 * Drives the lookup and field-advance steps of purchase-order receiving: item, bin,
 * unit-of-measure and primary-bin lookups, plus what happens after a lot is entered. Lookups read
 * the typed filter text, fetch candidates from the server through DesktopClient.GetJsonAsync (UOMs
 * come from CurrentItem.UOMList), and show them in a lookup dialog. The chosen value is written to
 * the input box and passed to the matching Proceed method. Proceed methods validate the value,
 * update shared state (CurrentField, CurrentBinCode, CurrentUOM, _CurrentUOM, CurrentPallet,
 * QtyScanned) and choose the next field. bIsValidating acts as a busy flag that BinProceedAsync
 * and LotProceedAsync wait on. Displayed quantities are scaled by _CurrentUOM.DisplayConversion,
 * so the UOM conversion must be set before DisplayQuantities runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Evtetro.Common;
namespace Evtetro.WMS.Desktop
{
#region PurchaseOrderApplication

public partial class PurchaseOrderApplication : EvtetroApplication
{
    #region Lookups
    /// <summary>
    /// Fetches the purchase order's unresolved lines, narrows them by over-receipt policy, active
    /// status, pallet warehouse and the typed filter, then lets the user pick one line.
    /// </summary>
    public override async Task ItemLookupAsync()
    {
        // The filter is read before the screen is locked, from whatever the user typed in the
        // active box.
        string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

        DesktopClient.LockScreen("Loading unresolved items...", true);
        DataAccess.Lookup<DataAccess.POItemLines> itemLookup = await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.POItemLines>>($"POOrder/POItemLookup?" +
            $"purchaseOrderNo={PONumber.ToUrlFriendly()}" +
            $"&allowMiscItems={Services.DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMiscItems}"+
            $"&companyCode={Services.DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}", "Loading unresolved items...");

        // Starts from the server list as returned; the branch below replaces it with a new list
        // only when over-receipts are not allowed.
        List<DataAccess.POItemLines> _RecordList = itemLookup.RecordList;
        if (!Services.DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts)
        {
            _RecordList = new List<DataAccess.POItemLines>();
            // Keeps only lines with quantity still open. For example, ordered 10 and received 10
            // is dropped, while ordered 10 and received 4 is kept.
            itemLookup.RecordList.ForEach(i => { if (i.QuantityOrdered > i.QuantityReceived) { _RecordList.Add(i); } });
        }

        // Inactive items are removed whichever list was chosen above.
        _RecordList.RemoveAll(i => i.InActiveItem);

        if (CurrentPallet != null && !CurrentPallet.WarehouseCode.IsNullOrEmpty())
        {
            // When the pallet already has a warehouse, only lines from that warehouse can be
            // received onto it.
            _RecordList.RemoveAll(l => l.WarehouseCode != CurrentPallet.WarehouseCode);
        }

        // Each row shows the item code and a multi-line Detail text, and carries the line key. The
        // balance label depends on the sign: ordered 5 and received 7 gives -2, shown under "Over
        // Rcvd". The filter upper-cases both sides, so the match ignores case.
        var itemList = (from s in _RecordList
                                                            select new { ItemCode = s.ItemCode, HIDEME_LineKey = s.LineKey, Detail = $"Warehouse: {s.WarehouseCode}\n" +
                                                                                                  $"{s.ItemCodeDesc}\n" +
                                                                                                  $"  Ordered:         {s.QuantityOrdered.ToString(Services.DeviceSettings.DigitPattern)}\n" +
                                                                                                  $"  Received:        {s.QuantityReceived.ToString(Services.DeviceSettings.DigitPattern)}\n" +
                                                                                                  $"  {((s.QuantityOrdered - s.QuantityReceived) >= 0 ? "Unreceived " : "Over Rcvd")}:    {(s.QuantityOrdered - s.QuantityReceived).ToString(Services.DeviceSettings.DigitPattern)}" })
                                                            .Where(i => i.ItemCode.ToUpper().ContainsOrStartsWith(strFilter.ToUpper()));

        // Unlocks before the modal lookup so the user can work with it.
        DesktopClient.UnlockScreen();

        // A null result means no row was chosen, and nothing further happens.
        var s1 = await DesktopClient.ShowLookupAsync("Item Lookup", recordList: itemList.ToSortedBindingList());
        if (s1 != null)
        {
            DesktopClient.SetInputText(s1.ItemCode);
            // The line key is passed so the exact PO line is processed, not just any line with
            // that item code.
            await ItemProceedAsync(s1.HIDEME_LineKey);
        }
    }

    /// <summary>
    /// Lists bins for the relevant warehouse, filtered by the typed text, and validates the chosen
    /// bin through BinProceedAsync. Any exception is logged, and its message is shown after the try
    /// block.
    /// </summary>
    public override async Task BinLookupAsync()
    {
        bool bPopMsg = false;
        string strMsg = string.Empty;
        try
        {
            DesktopClient.LockScreen("Loading... Please wait", true);

            string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

            // Without a current item, the purchase order's warehouse is used; otherwise the item's
            // warehouse.
            string warehouseCode = CurrentItem == null ? CurrentPurchaseOrder.POWarehouseCode : CurrentItem.WarehouseCode.NullToEmptyString();

            // Unlike the item lookup, the bin filter does not upper-case either side.
            var BinList = (from s in (await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.BinLookupMicro>>($"IMRcptBin/BinLookup" +
                                              $"?warehouseCode={warehouseCode.ToUrlFriendly()}" +
                                              $"&excludePutAwayBin={true}"+
                                              $"&companyCode={Services.DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}")).RecordList
                       select new { Bin = s.BinID })
                       .Where(i => i.Bin.ContainsOrStartsWith(strFilter));

            DesktopClient.UnlockScreen();

            var s1 = await DesktopClient.ShowLookupAsync("Bin Lookup", recordList: BinList.ToSortedBindingList());
            if (s1 != null)
            {
                DesktopClient.SetInputText(s1.Bin);
                await BinProceedAsync();
            }
        }
        catch (Exception ex)
        {
            LogWriterClass.WriteLog("PurchaseOrderApplication.BinLookup", $"Error raised: {ex.Message}", "");

            bPopMsg = true;
            strMsg = ex.Message;

        }

        if (bPopMsg)
        {
            await DesktopClient.ShowMessageBoxAsync($"{Title} Error", strMsg);
        }

    }

    /// <summary>
    /// Validates the entered bin with the server, records it, creates a pending pallet there if one
    /// exists, and then chooses the next field. The choice depends on whether bin-first receiving
    /// is on.
    /// </summary>
    public override async Task BinProceedAsync()
    {
        bool bPopMsg = false;
        string strMsg = string.Empty;

        // Polls every 500 ms until any running validation clears the flag, then claims it. Every
        // return path below clears it again.
        if (bIsValidating)
            while (bIsValidating) { await Task.Delay(500); }

        bIsValidating = true;

        DesktopClient.Announce();
        try
        {
            string warehouseCode = CurrentPurchaseOrder.POWarehouseCode;
            // In bin-first mode the bin is checked against the PO warehouse and any current pallet
            // is dropped. Otherwise the current item's warehouse is used.
            if (AllowPurchaseOrderBinFirst)
            {
                CurrentPallet = null;
            }
            else
            {
                warehouseCode = CurrentItem.WarehouseCode.NullToEmptyString();
            }

            // The bin ID is taken from the active text box, trimmed, and the server is asked to
            // validate it against that warehouse.
            string url = $"IMRcptBin/ValidateBin?warehouseCode={warehouseCode.ToUrlFriendly()}" +
                $"&binID={DesktopClient.activeTextBox.Text.Trim().ToUrlFriendly()}" +
                $"&excludePutAwayBin={true}" +
                $"&companyCode={Services.DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}";

            DesktopClient.LockScreen("Loading... Please wait", true);
            DataAccess.ResponseSet oResponse = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>(url);
            
            DesktopClient.UnlockScreen();

            // The checks run in a fixed order: no response, then a server error text, then a false
            // result. Each check shows its own message and stops.
            if (oResponse == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server. Please try again.", autoClose: false, useOKButton: false, overwritePreviousPopup: false);
                bIsValidating = false;
                return;
            }

            if (!string.IsNullOrEmpty(oResponse.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, autoClose: false, useOKButton: false, overwritePreviousPopup: false);
                DesktopClient.ActivateInputFor(CurrentField);
                bIsValidating = false;
                return;
            }

            if (oResponse.BooleanValue == false)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Bin not valid!", autoClose: false, useOKButton: false, overwritePreviousPopup: false);
                DesktopClient.ActivateInputFor(CurrentField);
                bIsValidating = false;
                return;
            }

            // The validated bin is stored both in the field, for back navigation, and in
            // CurrentBinCode.
            CurrentField.Value = CurrentBinCode = DesktopClient.activeTextBox.Text.Trim();

            ////USED MULITBIN W/ PALLET SEARCH
            if (CurrentPallet != null)
            {
                // This runs only in item-first mode, because bin-first mode set CurrentPallet to
                // null above. The pallet takes the item's warehouse and the new bin before the
                // server creates it.
                CurrentPallet.WarehouseCode = CurrentItem.WarehouseCode;
                CurrentPallet.BinLocation = CurrentBinCode;
                url = $"Pallet/CreateNewPallet?warehouseCode={CurrentPallet.WarehouseCode.ToUrlFriendly()}" +
                    $"&binID={CurrentPallet.BinLocation.ToUrlFriendly()}" +
                    $"&companyCode={Services.DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}" +
                    $"&palletId={CurrentPallet.PalletID.ToUrlFriendly()}" +
                    $"&palletType={CurrentPallet.PalletType.ToUrlFriendly()}" +
                    $"&palletDesc={CurrentPallet.PalletDesc.ToUrlFriendly()}";
                DataAccess.ResponseSet palletResponse = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>(url, "Please wait. Creating new pallet...");
                // If pallet creation fails, input returns to an emptied PalletNo field so another
                // pallet can be entered.
                if (!palletResponse.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", palletResponse.ErrorDescription);
                    CurrentField = GetField("PalletNo");
                    DesktopClient.SetInputText(string.Empty);
                    DesktopClient.ActivateInputFor(CurrentField);
                    DesktopClient.UpdateView(CurrentField.Name, true);
                    bIsValidating = false;
                    return;
                }
            }

            // Scanned counts restart at zero for the newly chosen bin.
            QtyScanned = 0;

            // Cleared before chaining into the next step, because the methods called below may
            // wait on the same flag.
            bIsValidating = false;
            //set input for next field
            if (AllowPurchaseOrderBinFirst)
            {
                // With pallets in use, pallet type comes next. A single available type is picked
                // and validated automatically. Otherwise the company's default pallet type, or an
                // empty value, is pre-filled.
                if (UsePallet)
                {
                    CurrentField = GetField("PalletType");
                    await GetPalletTypeLookupAsync();
                    if (_PalletTypeRepository.RecordList.Count == 1)
                    {
                        CurrentField.Value = _PalletTypeRepository.RecordList[0].PalletType;
                        DesktopClient.SetInputText(CurrentField.Value);
                        await PalletTypeProceedAsync();
                    }
                    else
                    {
                        // Use Default LPN In RECSetup
                        if (Services.DeviceSettings.CurrentCompany.PalletSetup != null && !Services.DeviceSettings.CurrentCompany.PalletSetup.PalletType.IsNullOrEmpty())
                        {
                            CurrentField.Value = Services.DeviceSettings.CurrentCompany.PalletSetup.PalletType;
                        }
                        else
                        {
                            CurrentField.Value = string.Empty;
                        }
                    }
                }
                else if (Services.DeviceSettings.CurrentCompany.PalletSetup.PalletOn && Services.DeviceSettings.HasPoReceivePallet && DesktopClient.AppHeaderModel.IsLiveMode && Services.DeviceSettings.CurrentProfile.DefaultPurchaseOrderItemPalletPrompt == 1)
                {
                    // Pallet use is cleared and then toggled when pallets are enabled, the device
                    // has PO-receive pallets, the screen is in live mode and the profile's pallet
                    // prompt setting is 1.
                    UsePallet = false;
                    await TogglePalletItemAsync();
                }
                else
                {
                    // With none of the pallet conditions met, the item is asked for next.
                    CurrentField = GetField("Item");
                }
                // Activates whatever CurrentField holds at this point, which the toggle above may
                // have changed.
                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            else
            {
                // In item-first mode the bin is the last location step, so the post-bin logic
                // picks the next field.
                await SetInputAfterBinAsync();
            }
        }
        catch (Exception ex)
        {
            LogWriterClass.WriteLog("PurchaseOrderApplication.BinProceed", $"Error raised: {ex.Message}", "");

            bPopMsg = true;
            strMsg = ex.Message;
            
        }

        if (bPopMsg)
        {
            await DesktopClient.ShowMessageBoxAsync($"{Title} Error", strMsg);
        }
        // Reached after both success and caught exceptions, so the flag never stays set on those
        // paths.
        bIsValidating = false;
    }

    /// <summary>
    /// Offers the current item's units of measure, filtered by the typed text. Distinct drops
    /// repeated UOM codes, because anonymous objects compare by value.
    /// </summary>
    public override async Task UOMLookupAsync()
    {
        string strFilter = DesktopClient.activeTextBox.FilterText.Trim();
            

        var UOMList = CurrentItem.UOMList.Select(s => new { UnitOfMeasure = s.UOM })
                .Where(u => u.UnitOfMeasure.ContainsOrStartsWith(strFilter))
                .Distinct();

        var s1 = await DesktopClient.ShowLookupAsync("UOM Lookup", recordList: UOMList.ToSortedBindingList());
        if (s1 != null)
        {
            DesktopClient.SetInputText(s1.UnitOfMeasure);
            UOMProceed();
        }
    }

    /// <summary>
    /// Accepts a UOM only if it matches an entry in CurrentItem.UOMList exactly after trimming,
    /// with no case folding. It then sets the conversion, moves to the next field and applies
    /// scan-each quantity handling.
    /// </summary>
    public override async Task UOMProceedAsync()
    {
        DesktopClient.Announce();
        //check valid UOM
        DataAccess.UnitOfMeasure oUOM = CurrentItem.UOMList.Find(uom => { return uom.UOM.Equals(DesktopClient.activeTextBox.Text.Trim()); });
        // An unknown UOM empties the field and stays on it.
        if (oUOM == null)
        {
            await DesktopClient.ShowMessageBoxAsync("Error", "Incorrect Unit Of Measure entered.");
            CurrentField.Value = String.Empty;
            return;
        }
        DesktopClient.PlaySuccess();
        SetUOMPopulateConversion(oUOM);
        CurrentField.Value = CurrentUOM = oUOM.UOM;
        //set input for next field
        await SetInputAfterUOM();
        //set qty received for scanner form factor
        await SetQuantityForScanEachItemAsync();
    }

    /// <summary>
    /// Sets both conversions of _CurrentUOM relative to the item's purchase UOM. For example, a
    /// purchase factor of 12 and a scanned factor of 1 gives 12, so 2 ordered is displayed as 24.
    /// Choosing the purchase UOM itself gives 1.
    /// </summary>
    public virtual void SetUOMPopulateConversion(DataAccess.UnitOfMeasure scannedUOM)
    {
        try
        {
            // If no purchase UOM exists, stockUOM is null. The non-purchase branch then throws,
            // and the empty catch leaves both conversions as they were.
            DataAccess.UnitOfMeasure stockUOM = CurrentItem.UOMList.Find(uom => uom.UOMType == DataAccess.UnitOfMeasure.Type.Purchase);
            if (scannedUOM.UOMType != DataAccess.UnitOfMeasure.Type.Purchase)
            {
                _CurrentUOM.PopulateConversion = _CurrentUOM.DisplayConversion = (stockUOM.ConversionFactor / scannedUOM.ConversionFactor);
            }
            else
            {
                _CurrentUOM.PopulateConversion = _CurrentUOM.DisplayConversion = 1;
            }
        }
        catch { }// something went wrong
    }

    /// <summary>
    /// Chooses what follows UOM entry: either a bin prompt, an automatically validated bin, or
    /// straight on to the post-bin step. It also refreshes the item fields that depend on settings.
    /// </summary>
    public virtual async Task SetInputAfterUOM()
    {
        try
        {
            // For valuation 6 on devices with HasArlington, the customer number comes from the
            // item's UDF_1 and is shown.
            if (Services.DeviceSettings.HasArlington && CurrentItem.Valuation.ToInt32() == 6)
            {
                GetField("CustNum").Value = CurrentItem.UDF_1.NullToEmptyString();
                GetField("CustNum").Visible = true;
            }

            if(!Services.DeviceSettings.IsSage2020OrNewer)
            {
                // Only when IsSage2020OrNewer is false, expiration tracking is derived from the
                // profile or the vendor-lot setting, and an expiration date is never required.
                CurrentItem.TrackLotSerialExpirationDates = (Services.DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingCollectExpirationDate || Services.DeviceSettings.HasVendorLotExpirationDate) ? "Y": "N";
                CurrentItem.RequireExpirationDate = "N";
            }

            DisplayQuantities(ScanEachItem);

            GetField("Primary").Value = CurrentItem.PrimaryBin.NullToEmptyString();
            // The primary bin is shown only for multi-bin items.
            GetField("Primary").Visible = CurrentItem.UseMultiBin;

            // A bin is prompted only for items with a valuation, with multi-bin enabled, and
            // without a pallet.
            if (!CurrentItem.Valuation.Equals(string.Empty) && _UseMultiBin && !UsePallet) //custom items & serial items do not have valuation if scanner not used
            {
                // In bin-first mode the bin is already known, so the bin prompt is skipped.
                if (AllowPurchaseOrderBinFirst)
                {
                    bIsValidating = false;
                    await SetInputAfterBinAsync();
                    return;
                }
                //prompt for bin
                CurrentField = GetField("Bin");
                CurrentField.ReadOnly = false;

                // Bins are tried in this order: the WH_AA_GLobal mod key forces "REC", then the
                // primary bin when auto-receive is set, then the warehouse bin when the prompt
                // setting is 1. Each is validated immediately.
                if (Services.DeviceSettings.HasModKey("WH_AA_GLobal"))
                {
                    CurrentField.Value = DesktopClient.activeTextBox.Text = "REC";
                    AdjustVisibleFields(CurrentField);
                    DesktopClient.ActivateInputFor(CurrentField);
                    DesktopClient.SetInputText("REC");
                    bIsValidating = false;
                    await BinProceedAsync();
                    return;
                }
                
                if (!CurrentItem.PrimaryBin.IsNullOrEmpty() && Services.DeviceSettings.CurrentProfile.HasOptionKey("REC_AUTO_RECEIVE_INTO_PRIMARY"))
                {
                    CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentItem.PrimaryBin;
                    AdjustVisibleFields(CurrentField);
                    DesktopClient.ActivateInputFor(CurrentField);
                    DesktopClient.SetInputText(CurrentItem.PrimaryBin);
                    bIsValidating = false;
                    await BinProceedAsync();
                    return;
                }
                // When the prompt setting is 1 but the item has no warehouse bin, execution falls
                // through to a plain Bin prompt. Any other setting pre-fills the warehouse bin and
                // waits for the user.
                if (Services.DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderReceivingBinPrompt == 1)
                {
                    if (!CurrentItem.WhseBinLocation.NullToEmptyString().Equals(string.Empty))
                    {
                        CurrentField.Value = CurrentItem.WhseBinLocation;
                        DesktopClient.ActivateInputFor(CurrentField);
                        DesktopClient.SetInputText(CurrentItem.WhseBinLocation);
                        bIsValidating = false;
                        await BinProceedAsync();
                        return;
                    }
                }
                else
                {
                    CurrentField.Value = CurrentItem.WhseBinLocation.NullToEmptyString();
                }

                DesktopClient.UpdateInputFieldPanelTextbox("Bin");
            }
            else
            {
                if (AllowPurchaseOrderBinFirst)
                {
                    bIsValidating = false;
                    await SetInputAfterBinAsync();
                    return;
                }
                //skip to prompt for quantity
                CurrentField = GetField("Bin"); //need to use the CurrentField.Value if the user hits the <BACK> button hence use a field not a ModelProperty
                // Items without a bin prompt still get the Bin field, read-only and filled with
                // the warehouse bin location or empty.
                CurrentField.ReadOnly = true;
                CurrentField.Value = CurrentBinCode = CurrentItem.WhseBinLocation ?? string.Empty;
                CurrentField.Visible = true;//must show the field
                if (!UsePallet && CurrentPallet != null)//pallet not used but created PutAwayBin
                {
                    // Keeps the pallet's bin in step with the bin chosen here.
                    CurrentPallet.BinLocation = CurrentBinCode;
                }
                bIsValidating = false;
                await SetInputAfterBinAsync();
            }
        }
        catch { }
    }

    /// <summary>
    /// Builds _CurrentUOM from the PO line's UOM and conversion factor, then recomputes its
    /// conversions. When the item has a usable alias, the alias description and quantity replace
    /// them. If the line's UOM is not in the list, uom is null and the catch skips everything after
    /// it.
    /// </summary>
    public override void SetAliasUOM(DataAccess.CurrentItemModel item)
    {
        try
        {
            Type t = item.GetType();
            CurrentField = GetField("UOM");
            DataAccess.UnitOfMeasure uom = CurrentItem.UOMList.Find(u => u.UOM.Equals(item.POLineUnitOfMeasure));
            _CurrentUOM = new DataAccess.UnitOfMeasure
            {
                UOM = uom.UOM,
                UOMType = uom.UOMType,
                ConversionFactor = item.POLineUMConvFctr,
                DisplayConversion = 1,
                PopulateConversion = 1
            };
            SetUOMPopulateConversion(_CurrentUOM);
            CurrentField.Value = CurrentUOM = _CurrentUOM.UOM;
            //Alias UOM
            if (t.GetProperty("AliasDescription") != null && t.GetProperty("AliasQty") != null)
            {
                if (item.AliasQty != 1)
                {
                    // An alias is used only if the alias quantity is not 1, an alias code exists,
                    // the valuation contains no "6", and the alias has a description. The single &
                    // evaluates every operand.
                    UseAliasConversionQty = !CurrentAliasCode.Equals(string.Empty) & !CurrentItem.Valuation.Contains("6") & !item.AliasDescription.NullToEmptyString().Equals(string.Empty);
                }
                else
                {
                    UseAliasConversionQty = false;
                }
            }
            else
            {
                UseAliasConversionQty = false;
            }
            if (UseAliasConversionQty)
            {
                // For example, UomEachQty 12 and AliasQty 6 give DisplayConversion 12/6 = 2 and
                // PopulateConversion 6/12 = 0.5.
                CurrentField.Value = item.AliasDescription;
                _CurrentUOM.ConversionFactor = item.AliasQty;
                _CurrentUOM.DisplayConversion = (item.UomEachQty / _CurrentUOM.ConversionFactor);
                _CurrentUOM.PopulateConversion = (item.AliasQty / item.UomEachQty);
            }
        }
        catch (Exception)
        {
        }
    }

    public void PrimaryBinLookup()
    {
        // Starts the async lookup without awaiting it, so this returns before the lookup finishes.
        PrimaryBinLookupAsync();
    }
    /// <summary>
    /// Works like BinLookupAsync but always uses the current item's warehouse, and has no exception
    /// handling.
    /// </summary>
    public async Task PrimaryBinLookupAsync()
    {
        string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

        DesktopClient.LockScreen("Loading... Please wait", true);
        
        var BinList = (from s in (await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.BinLookupMicro>>($"IMRcptBin/BinLookup?" +
                                                           $"warehouseCode={(CurrentItem.WarehouseCode.ToUrlFriendly() ?? string.Empty)}" +
                                                           $"&excludePutAwayBin={true}" +
                                                           $"&companyCode={Services.DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}")).RecordList
                                           select new { Bin = s.BinID })
                       .Where(i => i.Bin.ContainsOrStartsWith(strFilter));

        DesktopClient.UnlockScreen();

        var s1 = await DesktopClient.ShowLookupAsync("Primary Bin Lookup", recordList: BinList.ToSortedBindingList());
        if (s1 != null)
        {
            DesktopClient.SetInputText(s1.Bin);
            await PrimaryBinProceedAsync();
        }
    }

    public void PrimaryBinProceed()
    {
        PrimaryBinProceedAsync();
    }
    /// <summary>
    /// Validates the entered bin, saves it as the item's primary bin through UpdatePrimaryBinAsync,
    /// then moves to the Bin field pre-filled with the warehouse bin location.
    /// </summary>
    public virtual async Task PrimaryBinProceedAsync()
    {
        // The field takes the entry before validation, so a rejected value stays in it.
        CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
        DesktopClient.LockScreen("Loading... Please wait", true);
        DataAccess.ResponseSet oResponse = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>($"IMRcptBin/ValidateBin?warehouseCode={CurrentItem.WarehouseCode.ToUrlFriendly() ?? string.Empty}" +
                                                                                    $"&binID={DesktopClient.activeTextBox.Text.Trim().ToUrlFriendly()}" +
                                                                                    $"&excludePutAwayBin={true}" +
                                                                                    $"&companyCode={Services.DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}");
        DesktopClient.UnlockScreen();

        // Validation failures return without reactivating input. Update failures below do
        // reactivate the field.
        if (oResponse == null)
        {
            await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", autoClose: false, useOKButton: false, overwritePreviousPopup: false);

            return;
        }

        if (!string.IsNullOrEmpty(oResponse.ErrorDescription))
        {
            await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, autoClose: false, useOKButton: false, overwritePreviousPopup: false);

            return;
        }

        if (oResponse.BooleanValue == false)
        {
            await DesktopClient.ShowMessageBoxAsync("Error", "Primary Bin not valid!", autoClose: false, useOKButton: false, overwritePreviousPopup: false);

            return;
        }

        DataAccess.ResponseSet response = await UpdatePrimaryBinAsync(CurrentField.Value);
        if (response == null)
        {
            await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", autoClose: false, useOKButton: false, overwritePreviousPopup: false);
            DesktopClient.ActivateInputFor(CurrentField.Name);
            return;
        }

        if (!string.IsNullOrEmpty(response.ErrorDescription))
        {
            await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, autoClose: false, useOKButton: false, overwritePreviousPopup: false);
            DesktopClient.ActivateInputFor(CurrentField.Name);
            return;
        }

        if (response.BooleanValue == false)
        {
            await DesktopClient.ShowMessageBoxAsync("Error", "Unable to update primary Bin.", autoClose: false, useOKButton: false, overwritePreviousPopup: false);
            DesktopClient.ActivateInputFor(CurrentField.Name);
            return;
        }

        CurrentField = GetField("Bin");
        CurrentField.Value = CurrentItem.WhseBinLocation ?? string.Empty;
        DesktopClient.ActivateInputFor(CurrentField.Name);
    }
    #endregion Lookups

    #region Display
    //Need to overide, but cannot pass a value in.  Need to make a personal overload
    public override void DisplayQuantities([CallerMemberName] string callingName = "")//Display qtys converted to LO selected UOM
    {
        // The caller name is ignored; this always redraws. LotProceedAsync reaches it by passing a
        // string.
        DisplayQuantities(false);
    }

    /// <summary>
    /// Writes "received/ordered" in the selected UOM. For example, received 3, ordered 10 and
    /// DisplayConversion 12 show as "36/120", formatted with DigitPattern.
    /// </summary>
    public virtual void DisplayQuantities(bool skipRedraw)//Display qtys converted to LO selected UOM
    {
        //qty rec of qty ord in selected UOM
        GetField("QtyRecTot").Value = $"{(CurrentItem.QuantityReceived * _CurrentUOM.DisplayConversion).ToString(Services.DeviceSettings.DigitPattern)}"
                                         + $"/{(CurrentItem.QuantityOrdered * _CurrentUOM.DisplayConversion).ToString(Services.DeviceSettings.DigitPattern)}";

        if (!skipRedraw)
        {
            DesktopClient.UpdateView("QtyRecTot", true);
        }
    }

    #endregion Display
    /// <summary>
    /// Waits for any running validation, stores the lot, resets counters, then routes to vendor
    /// lot, expiration date or quantity. GS1 barcode data can fill the value and advance.
    /// </summary>
    public override async Task LotProceedAsync()
    {
        if (bIsValidating)
            while (bIsValidating) { await Task.Delay(500); }

        CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
        CurrentLotCode = CurrentField.Value;

        QtyScanned = 0;  //2009 Fix: QtyScanned is used, so it must be cleared when you go here, otherwise can and will affect scanning

        GetField("QtyRecTot").Visible = true;  //2009 Fix: Must display Total Qty if a lot# exists, visible for decimal but not for integer, even if its visible by default for one but not the other

        DisplayQuantities("LotProceedAsync");
        DesktopClient.PlaySuccess();
        bIsValidating = false;

        // When vendor lot is collected, it comes next and the remaining fields wait until after
        // it.
        if (Services.DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingCollectVendorLot)
        {
            //set input for next field;  we will SkipNext if not, programmed in LotProceed for now
            CurrentField = GetField("VendorLot");
            DesktopClient.ActivateInputFor(CurrentField.Name);
            await SetQuantityForScanEachItemAsync();
        }
        else  //since Vendor Lot came back before Quantity and the ClearDisplayInputData was causing quantity and date to not be copied, we need to clear and re-copy down here
        {
            //set input for next field;  we will SkipNext if not, programmed in LotProceed for now
            if (AllowPurchaseOrderReceivingCollectExpirationDate)
            {
                // The expiration field is set to be skipped unless the item requires a date.
                CurrentField = GetField("ExpDate");
                SetupForSkipExpirationDate(CurrentField, !CurrentItem.RequireExpirationDate.FromSageBool());

                // A GS1 expiration date is entered and validated straight away. Otherwise the date
                // is pre-filled from CalculateExpireDate and the user confirms it.
                if (GS1Barcode != null && !GS1Barcode.ExpDate.IsNullOrEmpty())
                {
                    CurrentField.Value = DesktopClient.activeTextBox.Text = GS1Barcode.ExpDate;
                    CurrentField.Visible = true;
                    await DesktopClient.SetInputTextAsync(GS1Barcode.ExpDate);
                    await ExpDateProceedAsync();
                    return;
                }
                DesktopClient.SetInputText(CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentItem.CalculateExpireDate());
                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            else
            {
                CurrentField = GetField("Quantity");
                /// if we scanned a GS128 barcode the gs1barcode object will have been populated
                if (GS1Barcode != null && GS1Barcode.Quantity > 0)
                {
                    // A positive GS1 quantity pre-fills the Quantity field. ScanEach submits it at
                    // once; otherwise GS1QtyPrompt decides whether to advance, stop with the value
                    // filled, or clear it.
                    CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                    DesktopClient.activeTextBox.Text = GS1Barcode.Quantity.ToString(Services.DeviceSettings.DigitPattern);
                    CurrentField.Visible = true;
                    AdjustVisibleFields(CurrentField);
                    await DesktopClient.SetInputTextAsync(GS1Barcode.Quantity.ToString());
                    if (ScanEach) //old scanner
                    {
                        //auto submits "!"
                        await QuantityProceedAsync();
                    }
                    else//new scanner
                    {
                        if (GS1QtyPrompt == EvtetroApplication.GS1QtyPromptType.PrefillPromptAndAdvance)
                        {
                            DesktopClient.ActivateInputFor(CurrentField.Name);
                            DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                            await QuantityProceedAsync();
                            return;
                        }
                        else if (GS1QtyPrompt == EvtetroApplication.GS1QtyPromptType.PrefillPromptAndStop)
                        {
                            CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                        }
                        else if (GS1QtyPrompt == EvtetroApplication.GS1QtyPromptType.DoNotUse)
                        {
                            CurrentField.Value = string.Empty;
                        }
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                    }
                }
                else//you can only go here if the order & receiving are both required, but not otherwise
                {
                    // Without a GS1 quantity, the user is prompted, and scan-each quantity
                    // handling still applies.
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    await SetQuantityForScanEachItemAsync();
                }
            }
        }
    }
}
//--------------------------------------------------------------------------------
#endregion

}
