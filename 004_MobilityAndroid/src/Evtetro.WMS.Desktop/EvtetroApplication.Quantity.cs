/*
 * Handles the quantity stage of the partial application page. It toggles negative-quantity mode
 * and scan-each mode, checks what arrives at the Quantity prompt, and moves input back to Item,
 * Lot, Serial or BinFrom once a quantity is accepted. The methods share state on the current
 * application: ScanEach, ScanEachItem, MinusQty, QtyScanned, CurrentLotCode, CurrentSerial,
 * CurrentBinCode and CurrentField. Most of them end by calling AdjustVisibleFields and/or
 * DesktopClient.ActivateInputFor so the screen shows the newly chosen field. QtyProceed validates
 * the text at the Quantity prompt, and the QuantitySerialProceed methods choose the field that
 * takes input next. The file also checks a warehouse against the user's profile, offers to post
 * unsent data on exit, raises the closing and field-changed events, and picks the print icon.
 */
using System;
using System.ComponentModel;
using DataAccess;
using Xamarin.Forms;
using System.Reflection;
using Evtetro.Common;
using Evtetro.WMS.Desktop;
using Newtonsoft.Json;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using static Evtetro.WMS.Desktop.ExtensionMethod;
using System.Threading.Tasks;
using System.Linq;
using Evtetro.WMS.Desktop.Properties;
using static Evtetro.WMS.Desktop.DataAccess.PrintConfig;

namespace Evtetro.WMS.Desktop
{
    public partial class EvtetroApplication : MyContentPage
    {
        /// <summary>
        /// Switches between Pos. and negative quantity mode.
        /// </summary>
        public virtual void Switch_Qty()
        {
            // The toggle action is the first context action on the current field with IsToggle
            // set. The Count test skips the search on an empty list. A field with no toggle action
            // falls through to the plain flag flip in the else branch.
            var toggleAction = DesktopClient.CurrentApplication.CurrentField.ContextActions.Count > 0 
                ? DesktopClient.CurrentApplication.CurrentField.ContextActions.FirstOrDefault(a => a.IsToggle == true)
                : null;
            if (toggleAction != null)
            {
                // One chained assignment flips the action's selection and copies the new state
                // into MinusQty, so the flag and the visible action cannot disagree.
                MinusQty = toggleAction.IsSelected = !toggleAction.IsSelected;
                DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField.Name, "");

                // Every field's "MinusQty" context action is given the same selection, so all
                // fields show one mode after the switch. Fields with null or empty ContextActions
                // are filtered out first, so the inner Where never runs on a null list.
                var fields = DesktopClient.CurrentApplication.Fields.Where(fld => fld.ContextActions != null && fld.ContextActions.Count > 0).ToList();
                fields?.ForEach(fld => {
                    fld.ContextActions.Where(act => act.Name.Equals("MinusQty")).ToList()
                    .ForEach(a => a.IsSelected = toggleAction.IsSelected);
                });

                // Entering negative mode inserts a lookup action at index 1 of the Lot field's
                // actions, and leaving it removes index 1 again. Each switch on must be matched by
                // one switch off for the action list to return to its earlier shape.
                var lotfld = DesktopClient.CurrentApplication.GetField("Lot");
                if (lotfld != null)
                {
                    if (MinusQty)
                    {
                            // The lookup action takes the profile's AllowLookupLotNumber as its
                            // src and LotSerialLookup as its handler.
                            lotfld.Actions.Insert(1, DesktopClient.CreateLookupAction(
                                src: DeviceSettings.CurrentUser.WMSProfile.AllowLookupLotNumber, action: LotSerialLookup));
                        
                    }
                    else
                        lotfld.Actions.RemoveAt(1);
                }

                // The Serial field follows the same insert/remove pairing at index 1 as Lot, using
                // the profile's AllowLookupSerialNumber setting.
                var serfld = DesktopClient.CurrentApplication.GetField("Serial");
                if (serfld != null)
                {
                    if (MinusQty)
                    {
                        serfld.Actions.Insert(1, DesktopClient.CreateLookupAction(
                            src: DeviceSettings.CurrentUser.WMSProfile.AllowLookupSerialNumber, action: LotSerialLookup));
                    }
                    else
                        serfld.Actions.RemoveAt(1);
                }
                // Input is activated again after the Lot and Serial action lists have changed.
                DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField.Name, "");
            }
            else
            {
                // Without a toggle action only MinusQty flips; no context action or field action
                // is touched.
                MinusQty = !MinusQty;
                DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField.Name, "");
            }
        }
        /// <summary>
        /// Async helper method for toggleing Scan Each.
        /// </summary>
        public virtual async void ToggleScanEachAction()
        {
            // This async void wrapper lets the toggle be attached where a void callback is
            // expected; the bool from ToggleScanEachAsync is discarded.
            await ToggleScanEachAsync();
        }
        
        /// <summary>
        /// Toggles Scan Each.
        /// </summary>
        public virtual async Task<bool> ToggleScanEachAsync()
        {
            // The field value and the active text box are both cleared first, so typed text is
            // gone even when ShowsScanEach is false and the method leaves at the next line.
            DesktopClient.CurrentApplication.CurrentField.Value =
            DesktopClient.activeTextBox.Text = "";
            // Every path returns false, so callers learn the user's answer only by reading
            // ScanEach afterwards.
            if (!ShowsScanEach) return false;
            string sInputLabelValue = string.Empty;
            // ScanEachItem is reset on every call, including when the user later answers No.
            ScanEachItem = false;
            if (!ScanEach)
            {
                // Turning scan-each on or off requires a Yes. On No, ScanEach and the icon stay as
                // they were, and sInputLabelValue stays empty for the ActivateInputFor call
                // further down.
                if (await DesktopClient.ShowMessageBoxAsync("Confirm", "Do you want to start Scan Each Item Entry?\n\nScan barcodes into the Quantity field for each scan.\n\nActual quantity values will NOT be accepted in Scan Each mode.", true) == DialogResult.Yes) {
                    ScanEach = true;
                    DesktopClient.SetScanEachIcon(ScanEach);
                    sInputLabelValue = "Scan";
                }
            }
            else
            {
                if (await DesktopClient.ShowMessageBoxAsync("Confirm", "Do you want to stop Scan Each Item Entry?", true) == DialogResult.Yes)
                {
                    ScanEach = false;
                    DesktopClient.SetScanEachIcon(ScanEach);
                    sInputLabelValue = "Quantity";
                }
            }
            try
            {
                // The Quantity field is refilled from the Item field's value through
                // SetQuantityForScanEach. The prompt is relabelled only when Quantity is the
                // current field. Any exception in this block is discarded, and the method still
                // returns false.
                var itmfld = GetField("Item");
                if (itmfld != null)
                {
                    SetQuantityForScanEach(itmfld.ValueAsString);
                    if (this.CurrentField != null && this.CurrentField.Name == "Quantity")
                    {
                        DesktopClient.ActivateInputFor("Quantity", sInputLabelValue);
                        AdjustVisibleFields("Quantity");
                    }
                }
            }
            catch (Exception) { }
            return false;
        }

        ///<summary>
        ///User requested change to current input field to the previous allowed item Enter by use when pressing the '^' key.
        ///<para>Here because it is neither warehouse .NET assembly type specific.</para>
        ///</summary>
        public void ReturnToPreviousField()
        {
            // Only the first non-empty code, in the order lot, serial, bin, is cleared, and focus
            // goes to its field. For example, with lot "L1" and bin "B2" both set, the first call
            // clears the lot and focuses Lot, and a second call clears the bin and focuses
            // BinFrom.
            DesktopClient.activeTextBox.Text = "";
            if (CurrentLotCode.Length > 0)
            {
                CurrentLotCode = "";
                CurrentField = GetField("Lot");
            }
            else if (CurrentSerial.Length > 0)
            {
                CurrentSerial = "";
                CurrentField = GetField("Serial");
            }
            else
                if (CurrentBinCode.Length > 0)
            {
                CurrentBinCode = "";
                CurrentField = GetField("BinFrom");
            }
            // If no code was set, CurrentField is unchanged and only its value is blanked before
            // it is reactivated.
            CurrentField.Value = "";
            DesktopClient.CurrentApplication.AdjustVisibleFields(CurrentField.Name);
            DesktopClient.ActivateInputFor(CurrentField.Name, "");
        }

        ///<summary>
        ///Template for performing a Delete call.
        ///</summary>
        ///<param name="message">Mess to display on success.</param>
        ///<param name="urlTemplate">Delete call template.</param>
        ///<param name="parameters">Parameter values for template</param>
        public async Task<bool> Delete(string message, string urlTemplate, params string[] parameters)
        {
            // The URL is built with string.Format: template "X/{0}/{1}" with parameters "A" and
            // "B" gives "X/A/B". A response with an empty ErrorDescription shows the success
            // message and returns true. A non-empty ErrorDescription is thrown as an Exception, so
            // callers must catch it. A null response returns false with no message.
            var result = await DesktopClient.GetJsonAsync(string.Format(urlTemplate, parameters), "");
            if (result != null)
            {
                if (string.IsNullOrEmpty(result.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Success", message);
                    return true;
                }
                else
                {
                    throw new Exception(result.ErrorDescription);
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the qty field according to scan each setting.
        /// </summary>
        public virtual void SetQuantityForScanEach(string code)
        {
            try
            {
                // There are three outcomes. With ScanEachItem, Quantity becomes "1". In scan-each
                // mode without ScanEachItem, Quantity receives the scanned code itself and
                // QtyScanned shows QtyScannedEach in "D" format. Outside scan-each, the counter
                // resets to 0 and Quantity is emptied.
                if (ScanEach)
                {
                    if (ScanEachItem)
                    {
                        GetField("Quantity").Value = "1";
                    }
                    else
                    {
                        if (GetField("QtyScanned") != null)
                        {
                            // The QtyScanned field is shown when the Quantity field is visible or
                            // is the current field. GetField can return null here, hence the
                            // guard.
                            GetField("QtyScanned").Visible = (GetField("Quantity").Visible) || (CurrentField.Name == "Quantity");
                            GetField("QtyScanned").Value = QtyScannedEach.ToString("D");
                        }
                        // In this mode Quantity holds the scanned barcode text, not a number;
                        // QtyProceed then compares it against the item codes.
                        GetField("Quantity").Value = code;
                    }
                }
                else
                {
                    // Any exception from a missing field in these branches is swallowed by the
                    // catch below, leaving field values as they were.
                    QtyScanned = 0;
                    GetField("Quantity").Value = "";
                }
            }
            catch (Exception) { }
        }
        
        public virtual void Show_Keyboard()
        {
            // After the keyboard appears, input is activated again for the current field so typing
            // goes back to it.
            DesktopClient.ShowKeyboard();
            DesktopClient.ActivateInputFor(CurrentField.Name, "");
        }

        /// <summary>
        /// Evaluates if user entered Quantity is a valid decimal.
        /// </summary>
        /// <param name="currentItem">The current Evtetro Application CurrentItem.</param>
        /// <param name="allowScanEach">Indicates if the app allows Scan Each.</param>
        /// <param name="allowNegative">If True, negative values are allowed for the entry.</param>
        /// <returns>True or False.</returns>
        public virtual async Task<bool> QtyProceed(CurrentItemModel currentItem, bool allowScanEach = false, bool allowNegative = false, bool allowZeroQty = false)
        {
            bool bResult = false;
            bResult = true;
            // The entry is trimmed before any test, so " 5 " is checked as "5".
            CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
            if (!ScanEach)
            {
                // The & operator binds tighter than ||, so this reads (value equals item code and
                // allowScanEach) or (value equals alias and allowScanEach). A scanned item or
                // alias at the Quantity prompt is refused with a warning and focus stays on the
                // field.
                if ((CurrentField.Value).ToString() == currentItem.ItemCode & allowScanEach 
                    || CurrentField.Value.ToString() == CurrentAliasCode & allowScanEach)
                {
                    if (bResult)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Warning", string.Format("Scanning the Item at the Quantity prompt is not permitted."));
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                        return false;
                    }
                    else
                    {
                        await DesktopClient.CurrentApplication.ToggleScanEachAsync();
                        return ScanEach;
                    }
                }

                // An entry that IsValidDecimal rejects, with negatives accepted only when
                // allowNegative is true, brings a not-valid-quantity warning, refocuses the field
                // and returns false.
                if (!CurrentField.IsValidDecimal(allowNegative))
                {
                    if (CurrentLotCode.Length > 0 && CurrentField.Value == CurrentLotCode
                        || CurrentField.Value == currentItem.ItemCode)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Warning", $"{CurrentField.Value} is not a valid quantity.");
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    }
                    else
                    {
                        await DesktopClient.ShowMessageBoxAsync("Warning", $"{CurrentField.Value} is not a valid quantity.");
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    }
                    return false;
                }

                // The zero test compares text, so only an empty value or exactly "0" is caught
                // here. It is skipped when allowZeroQty is true.
                if ((string.IsNullOrEmpty(CurrentField.Value) || CurrentField.Value == "0") & !allowZeroQty)
                {
                    await DesktopClient.ShowMessageBoxAsync("Zero Quantity", "Please enter a non-zero quantity.");
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    return false;
                }
            }
            else
            {
                // In scan-each mode with ScanEachItem, any entry passes. Otherwise the scanned
                // text must match the current item through IsValidScanEachEntryAsync.
                if (ScanEachItem)
                {
                    return true;
                }
                return await IsValidScanEachEntryAsync(currentItem);
            }
            // Reaching this line means every non-scan-each check passed.
            return true;
        }

        protected async Task<bool> IsValidScanEachEntryAsync(CurrentItemModel currentItem, bool showWarning = true)
        {
            bool bValid = true;
            // An entry is accepted when it equals the item code or CurrentAliasCode. When
            // Valuation is "5", CurrentLotCode is also accepted. For example, with lot "L7" and a
            // scan of "L7", valuation "5" is valid and any other valuation is invalid.
            if (currentItem.Valuation == "5")
            {
                if (CurrentField.ValueAsString != currentItem.ItemCode)
                {
                    if (CurrentField.ValueAsString != CurrentAliasCode)
                    {
                        if (CurrentField.ValueAsString != CurrentLotCode)
                        {
                            bValid = false;
                        }
                    }
                }
            }
            else
            {
                if (CurrentField.ValueAsString != currentItem.ItemCode)
                {
                    if (CurrentField.ValueAsString != CurrentAliasCode)
                    {
                        bValid = false;
                    }
                }
            }

            // On a mismatch with showWarning, the user may start a new item. Yes clears the text
            // box, marks the key handled and moves input to Item. With either answer the method
            // still returns false.
            if (!bValid & showWarning)
            {
                if (await DesktopClient.ShowMessageBoxAsync("Confirm", "This is not the correct Item Number, Do you want to Start a new item?", true) == DialogResult.Yes) {
                    DesktopClient.activeTextBox.Text =
                    DesktopClient.activeTextBox.Text = string.Empty;
                    DesktopClient.activeTextBox.Handled = true;
                    DesktopClient.CurrentApplication.AdjustVisibleFields("Item");
                    DesktopClient.ActivateInputFor("Item", "");
                    DesktopClient.activeTextBox.Text = string.Empty;
                }
            }
            return bValid;
        }

        protected bool IsScanEachAtQtyPrompt()
        {
            // True only when the Quantity field's LabelValue is "Scan", the label that
            // ToggleScanEachAsync passes to ActivateInputFor when scan-each starts.
            return CurrentField.LabelValue.Equals("Scan") & CurrentField.Name.Equals("Quantity");
        }

        protected int GetNumberOfPopulateCalls()
        {
            // Returns 2 only outside scan-each, when ShowsScanEach is true and the field value
            // equals the item code or alias; any other case returns 1. For example, with item
            // "A100" entered at the Quantity prompt and ShowsScanEach true, the result is 2.
            int retVal = 1;
            if (!ScanEach)
            {
                if ((CurrentField.Value == CurrentItem.ItemCode && ShowsScanEach)
                    || (CurrentField.Value == CurrentAliasCode && ShowsScanEach))
                {
                    retVal = 2;
                }
            }
            return retVal;
        }


        public string ComposeWarehouses()
        {
            // Returns the from-warehouse code alone, such as "W1", or "W1|W2" when either the from
            // or the to warehouse is multi-bin.
            string retVal = DeviceSettings.CurrentWarehouseCode;
            if (DeviceSettings.CurrentWarehouse.IsMultiBin || DeviceSettings.CurrentWarehouseTo.IsMultiBin)
                retVal = $"{DeviceSettings.CurrentWarehouseCode}|{DeviceSettings.CurrentWarehouseToCode}";
            return retVal;
        }


        public virtual async Task QuantitySerialProceed()
        {
            // Outside scan-each, the current field is hidden and the text box cleared. A pending
            // lot sends input to Item. A pending serial keeps input on the current field for the
            // next serial. Otherwise any bin code is cleared and input goes to Item.
            if (!DesktopClient.CurrentApplication.ScanEach)
            {
                DesktopClient.CurrentApplication.CurrentField.Visible = false; ;
                DesktopClient.activeTextBox.Text = "";

                if (DesktopClient.CurrentApplication.CurrentLotCode.Length > 0)
                {
                    DesktopClient.CurrentApplication.CurrentLotCode = "";
                    DesktopClient.CurrentApplication.CurrentField = GetField("Item");
                }
                else
                {
                    if (DesktopClient.CurrentApplication.CurrentSerial.Length > 0)
                    {
                        // Each accepted serial adds one to QtyScanned, shown in
                        // DeviceSettings.DigitPattern format. The early return skips the Item
                        // reset below, so serial entry continues on the same field.
                        DesktopClient.CurrentApplication.QtyScanned += 1;
                        DesktopClient.CurrentApplication.GetField("QtyScanned").Value = DesktopClient.CurrentApplication.QtyScanned.ToString(DeviceSettings.DigitPattern);
                        DesktopClient.CurrentApplication.CurrentField.Value = "";
                        DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField.Name, "");
                        // CheckNextBox runs only on screens that have a Box field.
                        if (this.GetField("Box") != null)
                        {
                            await CheckNextBox(true);
                        }
                        return;
                    }
                    else
                    {
                        if (DesktopClient.CurrentApplication.CurrentBinCode.Length > 0)
                        {
                            DesktopClient.CurrentApplication.CurrentBinCode = "";
                            DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.GetField("Item");
                        }
                        else
                        {
                            DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.GetField("Item");
                        }
                    }
                }
                DesktopClient.CurrentApplication.CurrentField.Value = "";
                AdjustVisibleFields("Item");
                DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField.Name, "");
            }
            else
            {//// Typical Scan Each Proceed
                DesktopClient.CurrentApplication.CurrentField.Value = "";
                
                // In scan-each mode, ScanEachItem or a Valuation containing "6" sends input back
                // to Item for the next item. Otherwise input returns to Quantity for the next scan
                // of the same item.
                if (ScanEachItem || (CurrentItem.Valuation.Contains("6") && ScanEach))
                {
                    CurrentField = GetField("Item");
                    AdjustVisibleFields("Item");
                    CurrentField.Value = "";
                }
                else
                {
                    DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.GetField("Quantity");
                }
                DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField.Name, "");
            }
        }
        /// <summary>
        /// A fire-and-forget wrapper for the async version; the returned task is discarded, so the
        /// caller does not wait for navigation to finish.
        /// </summary>
        public virtual void QuantitySerialProceed(CurrentItemModel currentItem)
            => _ = QuantitySerialProceedAsync(currentItem);
        public virtual async Task QuantitySerialProceedAsync(CurrentItemModel currentItem)
        {
            if (!DesktopClient.CurrentApplication.ScanEach)
            {
                // Writes whether CurrentField is null just before the next line uses it.
                Console.WriteLine($"CurrentField is null: {DesktopClient.CurrentApplication.CurrentField is null}");
                DesktopClient.CurrentApplication.CurrentField.Visible = false; 

                // When no text box is active, the current field's own TextBox is used, so the
                // clear below works on that field.
                if (DesktopClient.activeTextBox == null && DesktopClient.CurrentApplication.CurrentField != null)
                    DesktopClient.activeTextBox = DesktopClient.CurrentApplication.CurrentField.TextBox;
                if (DesktopClient.activeTextBox != null)
                    DesktopClient.activeTextBox.Text = "";

                // NullToEmptyString lets a null lot, serial or bin code count as empty here, where
                // the parameterless overload reads Length directly.
                if (DesktopClient.CurrentApplication.CurrentLotCode.NullToEmptyString().Length > 0)
                {
                    DesktopClient.CurrentApplication.CurrentLotCode = "";
                    DesktopClient.CurrentApplication.CurrentField = GetField("Item");

                    // With a Finish Item button configured, a pending lot sends input back to Lot
                    // instead of Item, so more lots can be entered for the same item.
                    if (DeviceSettings.HasFinishItemButton)
                    {
                        DesktopClient.CurrentApplication.CurrentField = GetField("Lot");
                    }
                }
                else
                {
                    if (DesktopClient.CurrentApplication.CurrentSerial.NullToEmptyString().Length > 0)
                    {
                        DesktopClient.CurrentApplication.QtyScanned += 1;
                        DesktopClient.CurrentApplication.GetField("QtyScanned").Value = DesktopClient.CurrentApplication.QtyScanned.ToString(DeviceSettings.DigitPattern);
                        DesktopClient.CurrentApplication.CurrentField.Value = "";
                        // When lots are scanned at the Item prompt and the current item holds a
                        // scanned lot or serial, input moves to Item after the serial is counted.
                        // Otherwise it stays on the serial field.
                        if (DeviceSettings.HasScanLotAtItemPrompt
                            && !DesktopClient.CurrentApplication.CurrentItem.ScannedLotSerialNo.IsNullOrEmpty())
                        {
                            DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.GetField("Item");
                            DesktopClient.SetInputText(string.Empty);
                            DesktopClient.CurrentApplication.CurrentField.Value =
                            DesktopClient.activeTextBox.Text = "";
                            DesktopClient.CurrentApplication.AdjustVisibleFields(DesktopClient.CurrentApplication.CurrentField);
                        }
                        
                        DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField.Name, "");
                        if (this.GetField("Box") != null)
                        {
                            await CheckNextBox(true);
                        }
                        return;
                    }
                    else
                    {
                        if (DesktopClient.CurrentApplication.CurrentBinCode.NullToEmptyString().Length > 0)
                        {
                            DesktopClient.CurrentApplication.CurrentBinCode = "";
                            DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.GetField("Item");
                        }
                        else
                        {
                            DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.GetField("Item");
                        }
                    }
                }
                DesktopClient.CurrentApplication.CurrentField.Value = "";
                AdjustVisibleFields(DesktopClient.CurrentApplication.CurrentField.Name);
                DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField.Name, "");
            }
            else
            {//// Typical Scan Each Proceed
                DesktopClient.CurrentApplication.CurrentField.Value = "";

                // Returning to Item counts one more unit in QtyScanned and shows it. The other
                // branch shows the quantity scanned so far on CurrentItem and keeps input on
                // Quantity.
                if (ScanEachItem || (currentItem.Valuation.Contains("6") && ScanEach))
                {
                    DesktopClient.CurrentApplication.QtyScanned++;
                    DesktopClient.CurrentApplication.GetField("QtyScanned").ValueAsDecimal = DesktopClient.CurrentApplication.QtyScanned;
                    CurrentField = GetField("Item");
                    AdjustVisibleFields("Item");
                    CurrentField.Value = "";
                }
                else
                {
                    DesktopClient.CurrentApplication.GetField("QtyScanned").ValueAsDecimal = CurrentItem.QtyScanned;
                    DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.GetField("Quantity");
                }
                DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField.Name, "");
            }
        }


        /// <summary>
        /// Returns True id all is well.
        /// </summary>
        /// <returns>True or False</returns>
        public virtual bool IsWarehouseAllowedForProfile(string warehouseCode, TransactionCode tranCode, bool checkOrder = false)
        {
            string message = "";
            bool retVal = true;
            // Access is granted when any of the user's warehouses has an ERPCode equal to
            // warehouseCode.
            if (!DeviceSettings.UserWarehouses.Any(w => w.ERPCode == warehouseCode))
            {
                // The message wording depends on the transaction. PurchaseOrder uses "received
                // into" for an order check and "received from" for an item. RMAReceipt ignores
                // checkOrder. Every other code is worded as shipping, for a sales order or an
                // item.
                switch (tranCode)
                {
                    case TransactionCode.PurchaseOrder:
                        if (checkOrder)
                        {
                            message = $"The purchase order you have selected is set to be received into warehouse {warehouseCode}.\nYour user profile does not have access to the necessary warehouse. You will not be able to process this order until your profile has been changed.";
                        }
                        else
                        {
                            message = $"The item you have selected is set to be received from warehouse {warehouseCode}.\nYour user profile does not have access to the necessary warehouse. You will not be able to process this order until your profile has been changed.";
                        }
                        break;
                    case TransactionCode.RMAReceipt:
                        message = $"The item you have selected is set to be received to warehouse {warehouseCode}.\nYour user profile does not have access to the necessary warehouse. You will not be able to process this RMA until your profile has been changed.";
                        break;
                    default:
                        if (checkOrder)
                        {
                            message = $"The sales order you have selected is set to be shipped from warehouse {warehouseCode}.\nYour user profile does not have access to the necessary warehouse for this item. You will not be able to process this order until your profile has been changed.";
                        }
                        else
                        {
                            message = $"The item you have selected is set to be shipped from warehouse {warehouseCode}.\nYour user profile does not have access to the necessary warehouse for this item. You will not be able to process this order until your profile has been changed.";
                        }
                        break;
                }
                DesktopClient.ShowMessageBoxAsync("Warehouse Error", message);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns True id all is well.
        /// </summary>
        /// <returns>True or False</returns>
        public virtual async Task<bool> IsWarehouseAllowedForProfileAsync(string warehouseCode, TransactionCode tranCode, bool checkOrder = false)
        {
            string message = "";
            bool retVal = true;
            // Uses the same test and messages as the synchronous version, but waits for the
            // message box to close before returning false.
            if (!DeviceSettings.UserWarehouses.Any(w => w.ERPCode == warehouseCode))
            {
                switch (tranCode)
                {
                    case TransactionCode.PurchaseOrder:
                        if (checkOrder)
                        {
                            message = $"The purchase order you have selected is set to be received into warehouse {warehouseCode}.\nYour user profile does not have access to the necessary warehouse. You will not be able to process this order until your profile has been changed.";
                        }
                        else
                        {
                            message = $"The item you have selected is set to be received from warehouse {warehouseCode}.\nYour user profile does not have access to the necessary warehouse. You will not be able to process this order until your profile has been changed.";
                        }
                        break;
                    case TransactionCode.RMAReceipt:
                        message = $"The item you have selected is set to be received to warehouse {warehouseCode}.\nYour user profile does not have access to the necessary warehouse. You will not be able to process this RMA until your profile has been changed.";
                        break;
                    default:
                        if (checkOrder)
                        {
                            message = $"The sales order you have selected is set to be shipped from warehouse {warehouseCode}.\nYour user profile does not have access to the necessary warehouse for this item. You will not be able to process this order until your profile has been changed.";
                        }
                        else
                        {
                            message = $"The item you have selected is set to be shipped from warehouse {warehouseCode}.\nYour user profile does not have access to the necessary warehouse for this item. You will not be able to process this order until your profile has been changed.";
                        }
                        break;
                }
                await DesktopClient.ShowMessageBoxAsync("Warehouse Error", message);
                retVal = false;
            }
            return retVal;
        }


        public virtual void SetInputToItem()
        {
			// Clears the current item, empties both the text and the value of the Item field, then
			// makes Item the visible, active input.
			CurrentItem = null;
            this.CurrentField = this.GetField("Item");
            this.CurrentField.Text =
            this.CurrentField.Value = string.Empty;
			AdjustVisibleFields(this.CurrentField.Name);
			DesktopClient.ActivateInputFor(this.CurrentField);
		}		


        public virtual async Task<ResponseSet> GetUnpostedTranCountAsync()
        {
            ResponseSet responseSet = new ResponseSet();
            // The query carries the company ERPCode (a null code is sent as empty), the user's
            // ERPCode and TranCode as an int.
            responseSet = await DesktopClient.GetJsonAsync<ResponseSet>(
                $"Populate/GetUnPostedTranCount?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}" +
                $"&masUserID={DeviceSettings.CurrentUser.ERPCode}&tranCode={(int)TranCode}", "Getting unposted records...");
            if (responseSet != null)
            {
                // A response with BooleanValue false has its ErrorDescription written to the error
                // log; the response is still returned.
                if (!responseSet.BooleanValue)
                {
                    LogWriterClass.WriteErrorLog("GetUnpostedTranCountAsync", responseSet.ErrorDescription);
                }
            }
            // The screen is unlocked whether or not a response arrived. A null response is
            // replaced by a new ResponseSet, so callers can read the counts without a null check.
            DesktopClient.UnlockScreen();
            return responseSet ?? new ResponseSet();
        }

        /// <summary>
        /// Asks if user would like to post records collected prior to leaving the current 
        /// application.  Applies to Pending MOM Activitys, For example.
        /// </summary>
        /// <returns>Task</returns>
        public virtual async Task PostOnExit()
        {
            try
            {
                // The prompt appears only when PostUrl is set and the unposted count is above zero
                // in either the Int32 or Int64 value.
                if (!PostUrl.IsNullOrEmpty())
                {
                    var result = await GetUnpostedTranCountAsync();
                    if (result.Int32Value > 0 || result.Int64Value > 0)
                    {
                        if (await DesktopClient.ShowMessageBoxAsync("Post", "Would you like to send data collected before leaving the application?", true) == DialogResult.Yes)
                        { 
                            // On Yes, the post runs on a background task that is not awaited, so
                            // the method returns before posting ends. PostUrl is cleared only
                            // after the post call completes.
                            _ = System.Threading.Tasks.Task.Run(async () => { //// Post in the background.
                                await DesktopClient.GetJsonResponseAsync(PostUrl, "", false, 60, CompressionRequestMode.IncommingPackages);
                                PostUrl = string.Empty;
                            });
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Called before user leaves the application being closed.
        /// </summary>
        /// <returns>True if a handler cancelled the closing.</returns>
        public virtual async Task<bool> EvtetroApplicationClosing()
        {
            // The send-data prompt runs first, and only when the profile allows it, before closing
            // handlers are asked.
            if (DeviceSettings.CurrentProfile.AllowPromptToSendDataOnAppClose)
            {
                await PostOnExit();
            }
            // The event delegate is copied to a local before the null test, so the same delegate
            // is tested and invoked.
            CancelEventHandler handler = OnEvtetroApplicationClosing;
            CancelEventArgs arg = new CancelEventArgs() { Cancel = false };
            if (handler != null)
            {
                handler(this, arg);
                Console.WriteLine( $"{DateTime.Now}  arg.Cancel {arg.Cancel}");
                // Returns arg.Cancel, which starts false and is true only if a handler set it.
                return arg.Cancel;
            }
            return arg.Cancel;
        }


        /// <summary>
        /// Takes no action.
        /// </summary>
        public virtual void EvtetroApplicationClosing(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Takes no action
        /// </summary>
        public virtual void EvtetroApplicationClosing(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Takes no action
        /// </summary>
        public virtual void ReviewApplicationClosing(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Print field function.
        /// </summary>
        public virtual void SetPrintIcon()
        {
            // Uses the first action on the current field whose name contains "Print". Its
            // background follows the configured print method, and a method outside the four listed
            // cases leaves the background unchanged.
            var printAction = this.CurrentField.Actions.FirstOrDefault(a => a.Name.Contains("Print"));
            if (printAction != null)
            {
                switch (DeviceSettings.PrinterConfig.PrintMethod)
                {
                    case LabelPrintMethod.NotDefined:
                        printAction.Background = Properties.Resources.Tool_Print;
                        break;
                    case LabelPrintMethod.Manual:
                        printAction.Background = Properties.Resources.Tool_Print_active;
                        break;
                    case LabelPrintMethod.Auto:
                        printAction.Background = Properties.Resources.Tool_Print_auto;
                        break;
                    case LabelPrintMethod.Prompt:
                        printAction.Background = Properties.Resources.Tool_Print_prompt;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Any actions required when the user prepares to leave an input field.
        /// </summary>
        /// <param name="currentField"></param>
        /// <param name="requestedField"></param>
        /// <returns>True means the requested field change is accepted, False will block it.</returns>
        public virtual bool FieldChanged(Field currentField, Field requestedField)
        {
            // Subscribers to OnInputFieldChanged receive both fields and may set Cancel on the
            // arguments.
            EventHandler<FieldChangedEventArgs> handler = OnInputFieldChanged;
            FieldChangedEventArgs arg = new FieldChangedEventArgs() { CurrentField = currentField, RequestedField = requestedField };
            if (handler != null)
            {
                handler(this, arg);
            }
            // Leaving a Quantity field labelled "Scan" for Item ends scan-each mode and restores
            // the label text. This happens even when a handler set Cancel.
            if (ScanEach & currentField.Label.Equals("Quantity") & currentField.LabelValue.Equals("Scan") & requestedField.Name.Equals("Item"))
            {
                this.ScanEach = false;
                currentField.LabelValue = currentField.Label;
            }
            // The returned value is arg.Cancel, false unless a handler set it.
            return arg.Cancel;
        }


        /// <summary>
        /// This returns a semi-colon delimited string of using the user supplied itemCode for search criteria
        /// </summary>
        /// <param name="aliasCode">AliasCode to search for</param>        
        public async Task<string> GetAvailItems4Alias(string aliasCode)
        {
            // Delegates to the three-argument overload with an empty second argument and
            // TransactionCode.Shipping.
            return await GetAvailItems4Alias(aliasCode, "", TransactionCode.Shipping);
        }
    }
}
