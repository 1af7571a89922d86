/*
 * Runs the item and bin steps of quick picking against one sales order. ItemProceedAsync turns the
 * typed or scanned text into an item code, using an optional GS1 parse, a local alias table or an
 * alias picker. It then fetches the order lines for that item from the server, lets the user
 * choose a line when several match, saves unseen aliases locally and moves input to the Bin field
 * or past it. ItemLookupAsync and BinLookupAsync show server lists and feed the choice back
 * through the input box into ItemProceedAsync or BinProceedAsync. Both Proceed methods share the
 * bIsValidating flag, and BinLookupAsync relies on CurrentItem and _CurrentUOM as the item step
 * left them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.Common;
using Acr.UserDialogs;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Repositories;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace Evtetro.WMS.Desktop.Activities
{
    public partial class QuickPickingApplication : EvtetroApplication
    {
        /// <summary>
        /// Resolves the current input to one sales order line and sets CurrentItem, LineKey and
        /// CurrentField from it. An empty lineKey means the user is asked to choose when the item
        /// has several lines; a non-empty one picks that line directly.
        /// </summary>
        public override async Task ItemProceedAsync(string lineKey)
        {
            // If another validation has set the flag, this polls every 500 ms until it clears,
            // then sets the flag itself.
            if (bIsValidating)
            {
                while (bIsValidating)
                {
                    await Task.Delay(500);
                }
            }

            bIsValidating = true;

            bool bPopMsg = false;
            string strMsg = string.Empty;

            try
            {
                // The unit of measure and alias conversion are reset so the previous item's values
                // do not carry over to this one.
                _CurrentUOM = new UnitOfMeasure();
                UseAliasConversionQty = false;
                DesktopClient.LockScreen("Loading... Please wait", true);
                String strBarcode = DesktopClient.activeTextBox.Text.Trim();
                GS1Barcode = null;


                //
                //If item is typed in and has gs1barcode then parse and set strBarcode to itemcode
                //
                if (DeviceSettings.HasGS1Barcode)
                {
                    // On a successful parse, both the local barcode and the text box become the
                    // item code, so the alias lookup and URL use the item code. GS1Barcode stays
                    // non-null, so its AdditionalId later fills the deviceID query parameter.
                    GS1Barcode = new GS1Barcode(strBarcode);
                    if (GS1Barcode.ParseItemStatusOK)
                    {
                        strBarcode = DesktopClient.activeTextBox.Text = GS1Barcode.ItemCode;
                    }
                    else // Reset to not present
                    { GS1Barcode = null; }
                }

                CurrentField.Value = strBarcode;

                //Performance Enhancement: Now lookup by item alias
                ItemWithAlias itemalias = ItemsAndAliasesRepository.Find(strBarcode);
                // A local alias hit replaces the input with the real item code and remembers the
                // alias number. strBarcode becomes the sentinel, so the aliasItemCode parameter no
                // longer carries the scanned alias.
                if (itemalias != null)
                {
                    CurrentField.Value = DesktopClient.activeTextBox.Text = itemalias.ItemCode;
                    CurrentAliasCode = itemalias.AliasItemNo;
                    strBarcode = "*^RESOLVED^*"; //don't pass the alias to service
                }
                else if (DeviceSettings.HasAliasListMultiItems) // this device is configured to use ALLOW_USER_TO_PICK_WHICH_ITEM_FOR_ALIAS_LOOKUP
                {
                    // A null result means the user cancelled: the screen is unlocked, input
                    // returns to the field and the flag is cleared before returning. An empty
                    // string keeps the scanned text, and any other value is the chosen item code.
                    string strItem = await GetAvailItems4Alias(strBarcode);
                    if (strItem == null)
                    {
                        DesktopClient.UnlockScreen();
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        bIsValidating = false;
                        return;
                    }
                    else if (!strItem.Equals(String.Empty))
                    {
                        DesktopClient.SetInputText(strItem);
                    }
                    else //continue
                    {
                        DesktopClient.SetInputText(strBarcode);
                    }
                }
                else
                {
					// Without alias handling, the scanned text itself is kept as the alias code.
					CurrentAliasCode = strBarcode;
				}
				// At this point the input holds either the resolved item code or the text as
				// typed, and that value becomes the Item field.
				GetField("Item").Value = DesktopClient.GetInputText().Trim();

                string url = string.Empty;
                // Servers at version 16.0914 or later take the extra deviceID parameter, which
                // carries the GS1 additional id or an empty string.
                if (DesktopClient.ConnectItVersion() >= 16.0914)
                {
                    url = string.Format("WavePick/GetLines4SOItem?itemCode={0}&companyCode={1}&salesOrderNo={2}&warehouseCode={3}&aliasItemCode={4}&deviceID={5}",
                        DesktopClient.GetInputText().Trim().ToUrlFriendly(),
                        DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                        SONumber.ToUrlFriendly(),
                        DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
						strBarcode.ToUrlFriendly(),
                        GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId.ToUrlFriendly());
                }
                else
                {
                    url = string.Format("WavePick/GetLines4SOItem?itemCode={0}&companyCode={1}&salesOrderNo={2}&warehouseCode={3}&aliasItemCode={4}",
                        DesktopClient.GetInputText().Trim().ToUrlFriendly(),
                        DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                        SONumber.ToUrlFriendly(),
                        DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
						strBarcode.ToUrlFriendly());
                }

                // The request asks for a gzip response and waits up to 60 seconds.
                Lookup<SOItemLines> soItemLines = await DesktopClient.GetJsonAsync<Lookup<SOItemLines>>(url, "",
                    useGZip: true, secs2wait: 60);

                // A null response, an error description and an empty line list are each handled
                // the same way: log, show a message, unlock, clear the flag and return.
                if (soItemLines == null)
                {
					SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.ItemProceedAsync", "Internal error has occured while validating item.");
					await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating item.");
                    DesktopClient.UnlockScreen();
                    bIsValidating = false;
                    return;
                }

                if (soItemLines.ErrorDescription != null && !String.IsNullOrEmpty(soItemLines.ErrorDescription))
                {
					SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.ItemProceedAsync", soItemLines.ErrorDescription);
					await DesktopClient.ShowMessageBoxAsync("Error", soItemLines.ErrorDescription);
                    DesktopClient.UnlockScreen();
                    bIsValidating = false;
                    return;
                }

                if (soItemLines.RecordList.Count == 0)
                {
					SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.ItemProceedAsync", "Item not found");
					await DesktopClient.ShowMessageBoxAsync("Error", "Item not found.");
                    DesktopClient.UnlockScreen();
                    bIsValidating = false;
                    return;
                }
                // The flag is cleared before the line-selection dialog, so a waiting call can
                // proceed while the user chooses.
                bIsValidating = false;
                if (soItemLines.RecordList.Count > 1)
                {
                    // More than one line for this item so get the line and set the Current Item and field name
                    // and then call SetCurrentItem
                    if (!lineKey.Equals(String.Empty))
                    {
                        //coming back from serials screen
                        CurrentItem = soItemLines.RecordList.First(s => s.LineKey == lineKey);
                        // First throws if no returned line has the given key; the catch block then
                        // reports that exception's message.
                        CurrentField.Value = CurrentItem.ItemCode;
                        LineKey = lineKey;
                    }
                    else
                    {
                        // Each row shows the open quantity, ordered minus backordered; for
                        // example, 10 ordered with 4 backordered shows 6. Cancelling unlocks the
                        // screen and returns, leaving CurrentItem unchanged.
                        var selected = await DesktopClient.ShowLookupAsync("Line Key Lookup",
                            string.Format("Item exists more than once in this Sales Order.\r\nPlease select line key for item {0}",
                            soItemLines.RecordList[0].ItemCode), soItemLines.RecordList.Select(s =>
                                new { s.LineKey, Misc = string.Format("QtyOrdered: {0}\nWarehouse: {1}", (s.QuantityOrdered - s.QuantityBackOrdered).ToString(DeviceSettings.DigitPattern), s.WarehouseCode) }).ToSortedBindingList());
                        if (selected != null)
                        {
                            CurrentItem = soItemLines.RecordList.First(s => s.LineKey == selected.LineKey);
                            CurrentField.Value = CurrentItem.ItemCode;
                            LineKey = selected.LineKey;
                        }
                        else
                        {
                            DesktopClient.UnlockScreen();
                            return;
                        }
                    }
                }
                else if (soItemLines.RecordList.Count == 1)
                {
                    // Got only one line back to use that to assign CurrentItem to first line and
                    // set the CurrentField to ItemCode in line and call SetCurrentItem
                    CurrentItem = soItemLines.RecordList.First();
                    CurrentField.Value = CurrentItem.ItemCode;
                    LineKey = CurrentItem.LineKey;
                }

                // Performance Enhancement:
                // Save new item and alias information to local device table
                if (itemalias != null)
                {
                    // For a known alias, the alias quantity and description are copied onto the
                    // line. strBarcode becomes the alias description when the alias covers more
                    // than one unit (for example, a quantity of 12) and the alias number
                    // otherwise; it decides CurrentAliasCode further down.
                    CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
                    CurrentItem.AliasDescription = itemalias.AliasItemDesc;
                    strBarcode = itemalias.UDF_Alias_Qty > 1 ? CurrentItem.AliasDescription.NullToEmptyString() :
                                 itemalias.AliasItemNo.NullToEmptyString();
                }
                else
                {
                    // An alias not yet cached is stored locally with the scanned text as its alias
                    // number. Its ID joins item, alias and company with "||"; for example, item
                    // A100, alias 0123 and company X give "A100||0123||X".
                    var ia = new ItemWithAlias
                    {
                        ItemCode = CurrentItem.ItemCode,
                        CompanyCode = DeviceSettings.CurrentCompanyCode,
                        ItemCodeDesc = CurrentItem.ItemCodeDesc,
                        Valuation = CurrentItem.Valuation,
                        AliasItemNo = strBarcode,
                        AliasItemDesc = CurrentItem.AliasDescription,
                        UDF_Alias_Qty = CurrentItem.AliasQty
                    };

                    ia.ID = string.Format("{0}||{1}||{2}", ia.ItemCode, ia.AliasItemNo.NullToEmptyString(), ia.CompanyCode);

                    ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias>() { ia });
                }

                // SetCurrentItem runs before the warehouse switch and the profile check below.
                SetCurrentItem(CurrentItem);

                // If setting is to Allow Photo, add Info button to the Item line - this info button will open a photo of the item when selected.
                if (DeviceSettings.CurrentProfile.AllowQuickPickingItemPhoto)
                {
                    DesktopClient.SendPicture(CurrentField);
                }

                // Stored serials are reset only when the WH_SHOW_SERIALS mod key is present.
                if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
                {
                    ResetLastSerials();
                }

                // Switch the user to the item's default warehouse if they have access
                if (CurrentItem.WarehouseCode != null)
                    DeviceSettings.CurrentWarehouseCode = CurrentItem.WarehouseCode;
                else
                    DeviceSettings.CurrentWarehouseCode = CurrentSalesOrder.WareHouseCode;

                // Multi-bin is used only when the now-current warehouse is in the user's list, is
                // marked multi-bin, and the line does not disable it.
                var currentwarehouse = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.ERPCode == DeviceSettings.CurrentWarehouseCode);
                UseMultiBin = currentwarehouse != null && currentwarehouse.IsMultiBin && !CurrentItem.MultiBinDisabled;

                // The line's own warehouse is checked for the Invoicing transaction. On failure,
                // the item field is cleared, input goes back to Item, and the method returns
                // before any quantities are reset.
                if (!await IsWarehouseAllowedForProfileAsync(CurrentItem.WarehouseCode.NullToEmptyString(), ExtensionMethod.TransactionCode.Invoicing, false))
                {
                    CurrentField.Value = String.Empty;
                    DesktopClient.ActivateInputFor("Item");
                    return;
                }

                // When strBarcode still differs from the item code, it is kept as the alias code.
                // When the user typed the item code itself, the alias code is cleared. The
                // sentinel never reaches this check, because a local alias hit already replaced
                // it.
                if (!strBarcode.Equals(CurrentItem.ItemCode))
				{
					CurrentAliasCode = strBarcode;
				}
				else
				{
					CurrentAliasCode = string.Empty;
				}

				// Scan counters and the lot, serial and bin selections start over for the newly
				// chosen line.
				QtyScanned = QtyScannedEach = 0;
                CurrentLotCode = "";
                CurrentSerial = "";
                CurrentBinCode = "";

                GetField("ItemDescription").Value = CurrentItem.ItemCodeDesc;
                GetField("ItemDescription").Visible = true;
                GetField("UOM").Visible = true;

                // The alias unit of measure is applied before quantities are displayed, so the
                // display uses it.
                SetAliasUOM(CurrentItem);
                DesktopClient.PlaySuccess();
                DisplayQuantities("ItemProceedAsync");

                //disable multibin functionality if line has that flag.
                if (!CurrentItem.MultiBinDisabled && !CurrentItem.ItemCode.StartsWith("/"))
                {
                    // Multi-bin lines whose item code does not start with "/" stop at the Bin
                    // field, prefilled with the line's default bin location.
                    GetField("Bin").ReadOnly = false; // need to unset this in case returning from a Serial lookup screen
                    CurrentField = GetField("Bin");
                    CurrentField.Value = CurrentItem.WhseBinLocation ?? "";
                    // CurrentField is Bin here, so in practice focus moves only when ScanEachItem
                    // is off.
                    if (!ScanEachItem && !CurrentField.Name.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                    }
                    await SetQuantityForScanEachItemAsync();
                }
                else
                {
                    // Otherwise the bin comes straight from the line and is hidden and read-only
                    // when multi-bin is disabled. The flow then skips past the bin step. A "/"
                    // item with multi-bin enabled keeps a visible, editable field but is still
                    // skipped.
                    CurrentBinCode = GetField("Bin").Value = CurrentItem.WhseBinLocation ?? "";
                    GetField("Bin").Visible = !CurrentItem.MultiBinDisabled;
                    GetField("Bin").ReadOnly = CurrentItem.MultiBinDisabled;
                    await SetInputAfterBinAsync();
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and its message is shown after the try block; the flag
                // is cleared at the end either way.
                LogWriterClass.WriteErrorLog("QuickPicking.ItemProceedAsync", ex);
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
            }
            bIsValidating = false;
        }

        /// <summary>
        /// Lists every item on the sales order, filtered on the device by the text box's filter
        /// text. A chosen item re-enters ItemProceedAsync with an empty line key, so items with
        /// several lines still prompt for a line.
        /// </summary>
        public override async Task ItemLookupAsync()
        {
            string strFilter = DesktopClient.activeTextBox.FilterText.Trim();
			Lookup<ItemLookup> items = await DesktopClient.GetJsonAsync<Lookup<ItemLookup>>(string.Format("SalesOrderCommon/SOItemLookup?salesOrderNo={0}&companyCode={1}",
			SONumber.ToUrlFriendly(), (DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()).ToUrlFriendly()), "",
			useGZip: true, secs2wait: 60);

			if (items == null)
			{
				// A null result is treated as a communication failure and is logged at the minimum
				// level.
				SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.ItemLookupAsync", "There was a communication error to the server.");
				await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
				return;
			}

			if (!String.IsNullOrEmpty(items.ErrorDescription))
			{
				SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.ItemLookupAsync", items.ErrorDescription);
				await DesktopClient.ShowMessageBoxAsync("Error", items.ErrorDescription);
				return;
			}

            // Only the item code is matched against the filter; the description is shown as the
            // secondary line.
            var datasource = items.RecordList.Select(s => new
            {
                ItemCode = s.ItemCode,
                Misc = string.Format("{0}", s.ItemDescription),
            }).Where(i => i.ItemCode.ContainsOrStartsWith(strFilter));

			var selected = await DesktopClient.ShowLookupAsync("Item Lookup", null, datasource.ToSortedBindingList());

			if (selected != null)
			{
				DesktopClient.SetInputText(selected.ItemCode);
				// Now reactivate ItemProceed to continue
				await ItemProceedAsync(string.Empty);
			}
			else
			{
				// Cancelling the lookup returns input to the Item field without validating
				// anything.
				DesktopClient.ActivateInputFor("Item");
			}
		}

		/// <summary>
		/// Shows bins holding the current item for this order and validates the chosen one. It
		/// depends on CurrentItem and _CurrentUOM from the item step.
		/// </summary>
		public override async Task BinLookupAsync()
		{
			string strBinFilter = DesktopClient.activeTextBox.FilterText.Trim();
			// The finally block unlocks the screen even if the service call throws; the exception
			// still propagates to the caller.
			DesktopClient.LockScreen("Loading... Please wait", true);
			Lookup<BinQtyAllocated> bins;
			try
			{
				bins = await _service.BinLookup(DeviceSettings.CurrentWarehouseCode, CurrentItem.ItemCode, SONumber.NullToEmptyString(), (int)ExtensionMethod.TransactionCode.QuickPicking);
			}
			finally
			{
				DesktopClient.UnlockScreen();
			}

			List<BinQtyAllocated> binlist = bins.RecordList;

			// With no bins returned, the user is told there is no stock and input goes back to the
			// current field.
			if (binlist.Count == 0)
			{
				SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.BinLookupAsync", "There are no bins with product available for this item.");
				await DesktopClient.ShowMessageBoxAsync("No Stock", "There are no bins with product available for this item.");
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

            string strTitle = string.Empty;
			// The title appears only when some bin has an allocation. Its total is the allocated
			// quantity in the current unit; for example, 24 and 12 allocated with a conversion
			// factor of 12 show 3.
			if (bins.RecordList.Any(r => r.QtyAllocated > 0))
			{
				strTitle = string.Format("Allocated for SO: {0}\n  Tot Qty: {1}", SONumber, bins.RecordList.Sum(r => r.QtyAllocated/_CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern));
			}

			// Each row shows on-hand and allocated quantities divided by the current conversion
			// factor, and rows with an allocation are colored green.
			var datasource = binlist.Select(w => new
			{
				Bin = w.BinID,
				Misc = string.Format("Qty Avail: {0}\nAlloc to SO: {1}", (w.QtyOnHand/_CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern), (w.QtyAllocated/ _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern))
				, BackgroundColor = (w.QtyAllocated) > 0 ? "Green" : null
			}).ToSortedBindingList();

			var bin = await DesktopClient.ShowLookupAsync("Bin Lookup", strTitle, datasource.ToSortedBindingList());

			// A chosen bin is written to the input and validated as if typed; cancelling does
			// nothing further.
			if (bin != null)
			{
				DesktopClient.SetInputText(bin.Bin);
				await BinProceedAsync();
			}
		}

		/// <summary>
		/// Validates the typed or chosen bin with the server and, on success, continues to the next
		/// input. It uses the same wait-then-set flag as ItemProceedAsync.
		/// </summary>
		public async override Task BinProceedAsync()
        {
			if (bIsValidating)
			{
				while (bIsValidating)
				{
					await Task.Delay(500);
				}
			}
			bIsValidating = true;
			// The bin code is stored before validation, so a rejected bin remains in
			// CurrentBinCode and the field.
			CurrentBinCode = CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
            ResponseSet rs = new ResponseSet();
            // Servers newer than 17.0303 use the quick-pick bin check. This is a strict
            // comparison, unlike the at-or-above test in the item step.
            if (DesktopClient.ConnectItVersion() > 17.0303)
            {
				rs = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("SalesOrderCommon/ValidateBinQuickPick?warehouseCode={0}&binCode={1}&companyCode={2}&itemCode={3}&salesOrderNo={4}",
					   DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), CurrentBinCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
					   CurrentItem.ItemCode.ToUrlFriendly(), SONumber.ToUrlFriendly()), "",
					   useGZip: true, secs2wait: 60);
			}
			else
			{
				rs = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("SalesOrderCommon/ValidateBin?warehouseCode={0}&binCode={1}&companyCode={2}&itemCode={3}&salesOrderNo={4}",
					   DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), CurrentBinCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
					   CurrentItem.ItemCode.ToUrlFriendly(), SONumber.ToUrlFriendly()), "",
					   useGZip: true, secs2wait: 60);
			}
			// The flag is cleared as soon as the response arrives, so every error return below
			// leaves it clear.
			bIsValidating = false;

			if (rs == null)
            {
				SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.BinProceedAsync", "There was a communication error to the server.");
				await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                return;
            }

            if (!String.IsNullOrEmpty(rs.ErrorDescription))
            {
				SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.BinProceedAsync", rs.ErrorDescription);
				await DesktopClient.ShowMessageBoxAsync("Error", rs.ErrorDescription);
                return;
            }

            // A false BooleanValue means the bin lacks enough quantity for this item on the order;
            // the user stays on the bin step.
            if (!rs.BooleanValue)
            {
				SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.BinProceedAsync", string.Format("The selected bin '{0}' was not found with sufficient quantity for this item.", CurrentBinCode));
				await DesktopClient.ShowMessageBoxAsync("Error", string.Format("The selected bin '{0}' was not found with sufficient quantity for this item.", CurrentBinCode));
				return;
			}

            DesktopClient.PlaySuccess();

            // Only a bin the server accepts reaches the next input step.
            await SetInputAfterBinAsync();

        }
    }
}
