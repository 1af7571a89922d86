/*
 * Runs an inventory-receipt scanning screen as an ordered list of input fields: batch, comment,
 * warehouse, pallet type, number and description, item, UOM, bin, lot, vendor lot, expiration,
 * quantity, serial and serial range. Each field's Enter action validates the typed or scanned
 * value, usually against a server endpoint, and then picks and activates the next field. State
 * such as CurrentItem, CurrentPallet, CurrentBinCode, the lot and serial codes, GS1Barcode and
 * _CurrentUOM is filled in step by step, so later steps depend on earlier ones having run. Each
 * accepted quantity or serial is sent by a populate call, then label data is cached, and optional
 * printing and auto-send follow. Pallet mode swaps the item field and the action sets and moves
 * the bin prompt within the field list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using static Evtetro.WMS.Desktop.PrintFactory;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Forms;
using static Evtetro.WMS.Desktop.DataAccess.PrintConfig;
using static Evtetro.WMS.Desktop.Services.DeviceSettings;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Receipt workflow built on EvtetroApplication. The order of entries in the inherited Fields
    /// list is the order of the prompts, and the methods below move, replace or reconfigure those
    /// entries as the mode changes.
    /// </summary>
    public class InventoryReceiptApplication : EvtetroApplication
    {
        protected bool _UseMultiBin = false;
        /// <summary>
        /// Item accepted by ItemProceedAsync from the ValidateItem response. It is set to null on a
        /// warehouse change, and also after a bin-first receipt or a missing bin, so the
        /// item-dependent methods below may only run after an item has been accepted.
        /// </summary>
        public ItemInfoSet CurrentItem;
        /// <summary>
        /// Non-pallet variant of the "Item" field. It and _PalletItemField share the name "Item",
        /// and TogglePalletItemAsync puts one or the other into the same slot of Fields.
        /// </summary>
        protected Field _ItemField;
        /// <summary>
        /// Pallet-mode variant of the "Item" field. It adds a Next action that calls NextPallet and
        /// drops the pallet toggle button.
        /// </summary>
        protected Field _PalletItemField;
        /// <summary>
        /// Set by NextPalletAsync when it generates a new pallet ID. It is cleared by
        /// PalletProceedAsync and by toggling pallet mode. While it is true, BinProceedAsync
        /// creates the pallet on the server in the validated bin.
        /// </summary>
        protected bool _IsNextPallet = false;

        /// <summary>
        /// Decides whether the bin is asked for before the item. Pallet mode, or an existing
        /// current pallet, always gives false. With no item yet, the warehouse's multi-bin flag
        /// decides. Once an item is known, its MultiBinDisabled flag decides instead. For example,
        /// with the profile setting on, no pallet and an item whose MultiBinDisabled is true, the
        /// result is false.
        /// </summary>
        protected virtual bool AllowInventoryReceiptsBinFirst
        {
            get
            {
                // PT: SGQA-14044 - If Use Pallet is checked or there is a current pallet selected, don't use the Allow Bin First setting.
                if (UsePallet || CurrentPallet != null) { return false; }
                // PT: 175293 - For items with multi bin disabled, don't use the Allow Bin First setting.
                bool bAllowForWarehouseAndItem = false;
                if (CurrentItem == null) { bAllowForWarehouseAndItem = DeviceSettings.CurrentWarehouse.IsMultiBin; }
                else { bAllowForWarehouseAndItem = !CurrentItem.MultiBinDisabled; }
                // PT:175293 - end
                return (DeviceSettings.CurrentProfile.AllowInventoryReceiptsBinFirst && bAllowForWarehouseAndItem);
            }
        }

        /// <summary>
        /// Cache of pallet types for the lookup. GetPalletTypeLookupAsync replaces it on each call,
        /// and PalletTypeLookupAsync reloads it only while it is null or empty.
        /// </summary>
        private Lookup<PalletInfoSet> _PalletTypeRepository = new Lookup<PalletInfoSet>();

        /// <summary>
        /// Default screen with the fixed title and key and ApplicationMode.OneByOne. It starts with
        /// an empty screen-level action list.
        /// </summary>
        public InventoryReceiptApplication() : base("Inventory Receipt", "InventoryReceipt", ApplicationMode.OneByOne)
        {
            this.Actions = new List<FieldAction>();
        }

        /// <summary>
        /// Lets a derived screen supply its own title, key and mode, while still starting with an
        /// empty action list.
        /// </summary>
        public InventoryReceiptApplication(string title, string key, ApplicationMode mode) : base(title, key, mode)
        {
            this.Actions = new List<FieldAction>();
        }

        /// <summary>
        /// Sets up the screen after the base initialisation. It copies the scan-each and GS1
        /// quantity settings from the profile, builds the fields, resets the pallet, bin, expiry
        /// and label state, applies the default warehouse and builds the posting URL. Exceptions
        /// are logged and not rethrown, so a failure leaves the screen set up only as far as the
        /// failing step.
        /// </summary>
        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            try
            {
                await base.Init(firstField, firstFieldValue);

                ShowsScanEach = DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptsScanningInEaches;
                ShowsScanEachOption = DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptsScanEachOptions;

                TranCode = ExtensionMethod.TransactionCode.InventoryReceipts;
                GS1QtyPrompt = (GS1QtyPromptType)DeviceSettings.CurrentProfile.AllowInventoryReceiptsQuantityFromGS1Scan;
                // Must run before GetField("Warehouse") below, because this call creates the
                // Fields list that GetField searches.
                CreateInputFields();

                UsePallet = false;
                CurrentBinCode = string.Empty;
                _ExpirationDate = null;
                PrintLabelMethod = PrintLabelType.Item;

                Field oField = GetField("Warehouse");
                string defaultWarehouse = DeviceSettings.DefaultWarehouseERPCode.NullToEmptyString();
                // The default warehouse code becomes both the device's current warehouse and the
                // field value. A null code becomes an empty string.
                DeviceSettings.CurrentWarehouseCode = defaultWarehouse; oField.Value = defaultWarehouse;
                // The submit URL is fixed here from the user and company codes, and PostAsync
                // sends it unchanged for the whole session.
                PostUrl = string.Format("IMRcptItem/ProceedIMRcptTran?userID={0}&companyCode={1}", DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly());

                SetDefaultWarehouseValue();

                // The vendor lot and expiration fields are checked only when the device reports
                // that data is available.
                if (DeviceSettings.HasVendorLotExpirationDate)
                {
                    CheckForVendorLotExpDateFields();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("InventoryReceipts-Ini", ex, "None");
            }
        }

        /// <summary>
        /// Accepts a warehouse. It first matches the input against any user warehouse by ERP code,
        /// then against the active text box within the current company. On a match it resets the
        /// pallet, item and print method, records the warehouse and shows it as "code | (MB)
        /// description", for example "001 | (MB) Main" for a multi-bin warehouse. It then chooses
        /// the first receiving prompt.
        /// </summary>
        public override async Task WarehouseProceedAsync()
        {
            DesktopClient.Announce(true);

            Warehouse result = UserWarehouses.FirstOrDefault(w => w.ERPCode == DesktopClient.GetInputText().Trim());

            if (result == null)
                result = UserWarehouses.FirstOrDefault(w => (w.CompanyERPCode == DeviceSettings.CurrentCompanyCode) && (w.ERPCode == DesktopClient.activeTextBox.Text.Trim()));

            if (result != null)
            {
                DesktopClient.PlaySuccess();
                // Clearing the pallet and item here keeps data picked in the previous warehouse
                // from being reused in this one.
                CurrentPallet = null;
                CurrentItem = null;
                DeviceSettings.PrinterConfig.PrintMethod = Evtetro.WMS.Desktop.DataAccess.PrintConfig.LabelPrintMethod.NotDefined;
                CurrentField.Value = result.ERPCode;
                DeviceSettings.CurrentWarehouseCode = CurrentField.Value;
                DeviceSettings.CurrentWarehouse = result;
                CurrentField.Text = string.Format("{0} | {1}{2}",
                                                  result.ERPCode,
                                                  (result.IsMultiBin) ? "(MB) " : "",
                                                  result.Description);
                DesktopClient.SetInputText(CurrentField.Text);

                // Rebuilds the Item field actions. The pallet toggle button is added only when the
                // new warehouse is multi-bin.
                SetupPalletReceiptUse(DeviceSettings.CurrentWarehouse.IsMultiBin);

                // UsePallet is forced off first, so that TogglePalletItem below always flips it on
                // rather than off.
                UsePallet = false;

                //PT: 252388 - Use Pallet flag automatically to guide the user
                if (DeviceSettings.CurrentCompany.PalletSetup.PalletOn
                 && DeviceSettings.HasInvReceivePallet
                 && DeviceSettings.CurrentProfile.DefaultInventoryReceiptsItemPalletPrompt == 1)
                {
                    // Starts in pallet mode only when pallets are on for the company, the device
                    // allows pallet receiving and the profile prompt value equals 1.
                    TogglePalletItem();
                }
                else
                {
                    // Moves the Bin field ahead of or behind Item before either prompt is
                    // activated, so that the field order matches the choice made just below.
                    RearrangeItemBinFields();

                    if (AllowInventoryReceiptsBinFirst)
                    {
                        DesktopClient.ActivateInputFor("Bin", string.Empty);
                    }
                    else
                    {
                        DesktopClient.ActivateInputFor("Item", string.Empty);
                    }
                }
            }
            else
            {
                // No match in either search. The warehouse prompt stays active with an empty
                // input.
                await DesktopClient.ShowMessageBoxAsync("Error", "Please select or type valid warehouse.", false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }
        }

        /// <summary>
        /// Runs after a quantity or a serial has been accepted by the server. It caches label data
        /// first. Serial items cache the serial unless range mode is on, because the range path
        /// caches its own data. Other items cache the lot code, or an empty string. It then picks
        /// the next prompt, prints in Auto or Prompt mode, and submits without confirmation when
        /// auto-send is on.
        /// </summary>
        public override async Task QuantitySerialProceedAsync(CurrentItemModel currentItem)
        {
            string strLotOrSerial = string.Empty;
            // The serial branch is taken when Valuation contains "6". The lot branch inside the
            // else is taken when it contains "5".
            if (CurrentItem.Valuation.Contains("6"))
            {
                strLotOrSerial = CurrentSerial;
                if (!IsSerialRangeMode)
                {
                    AddPrintDataToCache(strLotOrSerial);
                }
            }
            else
            {
                if (CurrentItem.Valuation.Contains("5"))
                {
                    strLotOrSerial = CurrentLotCode;
                }
                AddPrintDataToCache(strLotOrSerial);
            }

            // PT: 175293 - Receiving into bin first blocks the item receiving, skipping the Review
            if (DeviceSettings.CurrentProfile.AllowInventoryReceiptsBinFirst && CurrentItem.MultiBinDisabled && !UsePallet)
            {
                CurrentItem = null;
                CurrentField = GetField("Bin"); CurrentField.ReadOnly = false; CurrentBinCode = CurrentField.Value = "";
                AdjustVisibleFields(CurrentField);
                // QtyScanned counts passes through this method. After QuantityProceedAsync sets it
                // to the server total minus 1, adding 1 here makes the display equal that total.
                QtyScanned += 1; GetField("QtyScanned").ValueAsDecimal = QtyScanned; GetField("QtyScanned").Visible = true;
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }
            // PT:175293 - end
            else if (ScanEachItem || (CurrentItem.Valuation.Contains("6") && ScanEach))
            {
                CurrentField = GetField("Item");
                AdjustVisibleFields(CurrentField.Name);
                CurrentField.Value = ""; QtyScanned += 1; GetField("QtyScanned").ValueAsDecimal = QtyScanned; GetField("QtyScanned").Visible = true;
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }
            else
            {
                await base.QuantitySerialProceedAsync(CurrentItem);
            }

            // Printing follows the receipt only in Auto or Prompt mode. Manual printing waits for
            // the print button.
            if (DeviceSettings.PrinterConfig.PrintMethod == LabelPrintMethod.Auto
                || DeviceSettings.PrinterConfig.PrintMethod == LabelPrintMethod.Prompt)
                await DoPrintAsync();

            // PostAsync(false) skips the confirmation dialog, so every accepted quantity is
            // submitted at once when the device has auto-send on.
            if (DeviceSettings.HasInventoryAutoSend)
            {
                await PostAsync(false);
            }
        }


        /// <summary>
        /// Checks that the cached label data matches PrintLabelMethod before opening the print
        /// screen. A message is shown only when the item data is missing and the method is not
        /// Manual. In every other case, including missing pallet data alone, execution goes on to
        /// the print screen.
        /// </summary>
        public override async Task DoPrintAsync()
        {
            if (
                (PrintLabelMethod == PrintLabelType.Item && ITPrintData == null) ||
                (PrintLabelMethod == PrintLabelType.Pallet && PltPrintData == null) ||
                (PrintLabelMethod == PrintLabelType.Both && (PltPrintData == null || ITPrintData == null))
            )
            {
                if (ITPrintData == null && DeviceSettings.PrinterConfig.PrintMethod != LabelPrintMethod.Manual)
                {
                    string buttonText;
                    string strMessage;
                
                    buttonText = "Cancel Manual Printing"; strMessage = "There is no data to print.";

                    // Only a Yes result keeps the current print method. Any other answer sets the
                    // method to NotDefined and turns the print icon off.
                    var result = await DesktopClient.ShowMessageBoxAsync("Print", strMessage, "Ok", "", buttonText);
                    if (result != DialogResult.Yes)
                    {
                        DeviceSettings.PrinterConfig.PrintMethod = LabelPrintMethod.NotDefined;
                        DesktopClient.SetPrintIcon(false);
                    }
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    return;
                }
            }

            // The handler subscribes before the print screen opens.
            // DesktopClient_OnPrintApplicationClosing removes itself again, so each print opens
            // exactly one subscription.
            DesktopClient.OnPrintApplicationClosing += DesktopClient_OnPrintApplicationClosing;
            DesktopClient.ShowPrintPrepare();
        }

        /// <summary>
        /// Print button cycle. NotDefined turns printing on and prints right away. Auto or Prompt
        /// turns printing off. Manual prints on each press. The resulting method is then saved
        /// through SavePrintMethodAsync(false).
        /// </summary>
        public override async Task PrintQuantityAsync()
        {
            switch (DeviceSettings.PrinterConfig.PrintMethod)
            {
                case LabelPrintMethod.NotDefined:
                    TogglePrintButton(true); // turn printing on
                    await DoPrintAsync();
                    break;
                case LabelPrintMethod.Auto:
                case LabelPrintMethod.Prompt:
                    DeviceSettings.PrinterConfig.PrintMethod = LabelPrintMethod.NotDefined;
                    TogglePrintButton(false); // turn printing off 
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    break;
                case LabelPrintMethod.Manual:
                    await DoPrintAsync();
                    break;
            }
            await SavePrintMethodAsync(false);
        }

        /// <summary>
        /// Asks the server for the next lot or serial number for the current item and feeds it
        /// through the normal proceed methods. Lot items get LotProceedAsync and serial items get
        /// SerialProceedAsync, so validation and field movement match manual entry. Exceptions are
        /// only logged.
        /// </summary>
        public override async Task GetNextLotSerialNoAsync()
        {
            try
            {
                ResponseSet oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("IMRcptItem/GetNextLotSerialNo?itemCode={0}&companyCode={1}",
                                                                                                 CurrentItem.ItemCode.ToUrlFriendly(),
                                                                                                 DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()),
                                                                                                 "Please wait. Retrieving next Lot/Serial number...");
                if (oResponse == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while retrieving next Lot/Serial number.", false);
                    return;
                }
                // A server error text stops the flow before any field is changed.
                if (oResponse.ErrorDescription != null && (!oResponse.ErrorDescription.IsNullOrEmpty()))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                    return;
                }
                // An empty value leaves the current field as it is, so the user can type the
                // number instead.
                if (oResponse.StringValue.IsNullOrEmpty())
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Next Lot/Serial number has not been received. Please try again or scan it manually.", false);
                }
                else
                {
                    // If Valuation contains both "5" and "6", both blocks run in turn, and the
                    // final activation uses whatever CurrentField the serial path left.
                    if (CurrentItem.Valuation.Contains("5"))
                    {
                        CurrentLotCode = oResponse.StringValue;
                        CurrentField = GetField("Lot");
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        DesktopClient.SetInputText(CurrentLotCode);
                        await LotProceedAsync();
                    }
                    if (CurrentItem.Valuation.Contains("6"))
                    {
                        GetField("QtyScanned").Visible = true;
                        GetField("QtyScanned").Value = QtyScanned.ToString(DeviceSettings.DigitPattern);
                        CurrentSerial = oResponse.StringValue;
                        CurrentField = GetField("Serial");
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        DesktopClient.SetInputText(CurrentSerial);
                        await SerialProceedAsync();
                    }
                    // Re-activates the field chosen by the proceed calls above, or the unchanged
                    // field when neither block ran.
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - GetNextLotSerialNoAsync", string.Format("Error raised: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Validates a batch number with IMRcptService. After an error text, -999 in Int32Value
        /// leads to a check of StringValue against the current user's ERP code, case-insensitively
        /// through ToUpper, and a different code asks whether to add to that batch. Otherwise a
        /// false BooleanValue asks whether to create a new batch. Declining either question keeps
        /// the Batch prompt.
        /// </summary>
        public override async Task BatchProceedAsync()
        {
            DesktopClient.Announce(true);
            DesktopClient.LockScreen("Please wait. Validating batch...");

            BatchNo = CurrentField.Value = DesktopClient.GetInputText();

            IMRcptService service = new IMRcptService();
            ResponseSet oResponse = await service.ValidateTrxBatchNumberAsync(BatchNo);

            // The screen is unlocked before any check, so every return path below leaves it
            // usable.
            DesktopClient.UnlockScreen();

            if (!string.IsNullOrEmpty(oResponse.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            if (oResponse.Int32Value == -999)
            {
                if (!string.IsNullOrEmpty(oResponse.StringValue))
                {
                    if (!oResponse.StringValue.ToUpper().Equals(DeviceSettings.CurrentUser.ERPCode.ToUpper()))
                    {
                        var result1 = await DesktopClient.ShowMessageBoxAsync("Existing Batch", string.Format("This batch belongs to {0}.\nDo you wish to add to it?", oResponse.StringValue), true);
                        if (result1 != DialogResult.Yes)
                        {
                            DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                            return;
                        }
                    }
                }
            }
            else
            {
                if (!oResponse.BooleanValue)
                {
                    var result1 = await DesktopClient.ShowMessageBoxAsync("New Batch", "Do you wish to create this as a new batch?", true);
                    if (result1 != DialogResult.Yes)
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        return;
                    }
                }
            }

            DesktopClient.PlaySuccess();

            //PT: 253574 - batch description not collecting in inventory receipts
            if (DeviceSettings.CurrentProfile.HasOptionKey("INR_COLLECT_BATCH_DESCRIPTION"))
            {
                // With the comment option on, the Comment prompt becomes current and editable. It
                // is skipped only when the server already holds a comment for this batch.
                CurrentField = GetField("BatchComment");
                CurrentField.ReadOnly = false;
                if (!string.IsNullOrEmpty(oResponse.String2Value))
                {
                    // An existing comment is shown read-only and the flow jumps straight to
                    // Warehouse, so the stored comment cannot be edited here.
                    CurrentField.Value = oResponse.String2Value; //PT: 156642 - auto populate if available
                    CurrentField.ReadOnly = true;
                    CurrentField.Visible = true;

                    DesktopClient.Announce(true);
                    //Go to Warehouse if Batch Comment is found.
                    CurrentField = GetField("Warehouse");
                    await SetDefaultWarehouseValue();
                }
            }
            else
            {
                //Go to Warehouse if Batch Comment is not needed.
                CurrentField = GetField("Warehouse");
                await SetDefaultWarehouseValue();
            }
            // Activates Batch Comment or Warehouse, whichever the branches above left as
            // CurrentField.
            DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
        }

        /// <summary>
        /// Loads every batch for the company, keeps those matching the filter text and sorts them
        /// by number. A pick is fed back through BatchProceedAsync, so it gets the same ownership
        /// and new-batch checks as a typed value.
        /// </summary>
        public override async Task BatchLookupAsync()
        {
            string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

            Lookup<BatchNumber> oResponse = await DesktopClient.GetJsonAsync<Lookup<BatchNumber>>(string.Format("IMRcptItem/IMBatchLookup?companyCode={0}",
                DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()));

            var batchNos = oResponse.RecordList.Select(s => new { s.BatchNo, s.Comment }).Where(b => b.BatchNo.ContainsOrStartsWith(strFilter)).OrderBy(b => b.BatchNo);
            var selectedItem = await DesktopClient.ShowLookupAsync("Batch Lookup", null, batchNos.ToSortedBindingList());

            if (selectedItem != null)
            {
                DesktopClient.SetInputText(selectedItem.BatchNo);
                await BatchProceedAsync();
            }
        }

        /// <summary>
        /// Fetches the next batch number for the inventory module and moves on to the comment or
        /// warehouse prompt. An empty number with no error text still moves on. The batch number
        /// was already validated by the server that issued it, so this path does not call
        /// BatchProceedAsync.
        /// </summary>
        public override async Task BatchNextAsync()
        {
            try
            {
                //PT: 156642 - Get Next Batch Number from WMS
                ResponseSet oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("SalesOrderCommon/GetNextBatchNo?moduleCode={0}&companyCode={1}",
                                                                                DeviceSettings.BatchModuleCode.Inventory,
                                                                                DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()));
                if (oResponse == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    return;
                }
                if (!string.IsNullOrEmpty(oResponse.StringValue))
                {
                    // The number is stored in BatchNo and in the field, and is shown in the input
                    // box.
                    BatchNo = CurrentField.Value = oResponse.StringValue;
                    DesktopClient.SetInputText(BatchNo);
                }
                else
                {
                    if (!string.IsNullOrEmpty(oResponse.ErrorDescription))
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        return;
                    }
                }
                //End of PT: 156642

                //PT: 253574 - batch description not collecting in inventory receipts
                if (DeviceSettings.CurrentProfile.HasOptionKey("INR_COLLECT_BATCH_DESCRIPTION"))
                    CurrentField = GetField("BatchComment");
                else
                {
                    //Go to Warehouse if Batch Comment is not needed.
                    CurrentField = GetField("Warehouse");
                    await SetDefaultWarehouseValue();
                }
                //End of PT: 253574

                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the trimmed comment in CurrentBatchComment and moves to the Warehouse prompt. Any
        /// exception is logged, and its message is shown after the try block from the captured
        /// text.
        /// </summary>
        public override async Task BatchCommentProceedAsync()
        {
            bool bPopMsg = false; string strMsg = string.Empty;
            try
            {
                CurrentField.Value = CurrentBatchComment = DesktopClient.activeTextBox.Text.Trim();
                DesktopClient.PlaySuccess();

                //SGA-12519 Inventory receipts: after entering the Batch Comment, system should cycle to the "Warehouse" prompt for faster processing
                CurrentField = GetField("Warehouse");
                await SetDefaultWarehouseValue();
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - BatchCommentProceedAsync", string.Format("Error raised: {0}", ex.Message));
                bPopMsg = true; strMsg = ex.Message;
            }
            if (bPopMsg) { await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Error raised: {0}", strMsg), false); }
        }

        /// <summary>
        /// Validates a pallet type. The first record returned becomes CurrentPallet and serves as
        /// the template for the pallet that follows. The type is then written into PalletNo as the
        /// start of the pallet ID, so a type "PLT1" leaves PalletNo holding "PLT1" ready for the
        /// rest of the ID. Every failure path clears the input and keeps the Type prompt.
        /// </summary>
        public override async Task PalletTypeProceedAsync()
        {
            try
            {
                DesktopClient.Announce(true);
                string strInputValue = DesktopClient.activeTextBox.Text.Trim();

                Lookup<PalletInfoSet> oResponse = await ValidatePalletTypeAsync(strInputValue);
                if (oResponse == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating pallet type.", false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }
                // Only a non-empty ErrorDescription counts as an error.
                if (oResponse.ErrorDescription != null && (!string.IsNullOrEmpty(oResponse.ErrorDescription)))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                if (oResponse.RecordList != null && oResponse.RecordList.Count > 0)
                {

                    DesktopClient.PlaySuccess();
                    // Later pallet steps read PalletType from this object, and PalletProceedAsync
                    // also writes a new pallet's ID into it.
                    CurrentPallet = oResponse.RecordList[0];
                    CurrentField.Value = CurrentField.Text = strInputValue;
                    CurrentField = GetField("PalletNo");
                    CurrentField.Value = strInputValue;
                }
                else
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Invalid pallet type.", false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - PalletTypeProceed", string.Format("Error raised: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Shows the cached pallet types that match the typed filter. The list is fetched only when
        /// the cache is empty. A pick goes through PalletTypeProceedAsync, so it is validated like
        /// a typed type.
        /// </summary>
        public override async Task PalletTypeLookupAsync()
        {
            //PT: SGA-10797 - Connect IT: Possible Lookup feature for pallets in Inventory Receipt collection screen
            bool bPopMsg = false; string strMsg = string.Empty;
            try
            {
                string strFilter = DesktopClient.GetInputText().Trim();

                //Get Pallet Type Lookup(One time retrieval per Receiving session)
                if (_PalletTypeRepository == null || _PalletTypeRepository.RecordList.Count == 0)
                {
                    await GetPalletTypeLookupAsync();
                }

                // string.Format turns a null PalletTypeDesc into an empty description.
                var Filtered =
                    _PalletTypeRepository.RecordList.Select(s => new { s.PalletType, Description = string.Format("{0}", s.PalletTypeDesc) }).Where(i => i.PalletType.ContainsOrStartsWith(strFilter));

                var selected = await DesktopClient.ShowLookupAsync("PalletTypeLookup", "Choose Pallet ID Type",
                    Filtered.ToSortedBindingList());
                if (selected != null)
                {
                    DesktopClient.SetInputText(selected.PalletType);
                    await PalletTypeProceedAsync();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - PalletTypeLookup", string.Format("Error raised: {0}", ex.Message));
                bPopMsg = true; strMsg = ex.Message;
            }
            if (bPopMsg) { await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Error raised: {0}", strMsg), false); }
        }

        /// <summary>
        /// Accepts a pallet ID. The input is passed to AddType2PalletID together with
        /// CurrentPallet. The result must not be only the pallet type and must start with the
        /// current type. It is then checked with the server for the inventory receipt transaction.
        /// A known pallet replaces CurrentPallet with the server record. An unknown one becomes a
        /// new pallet built on the type template. Every rejection puts the pallet type back into
        /// the input box, ready for the user to re-enter the rest of the ID.
        /// </summary>
        public override async Task PalletProceedAsync()
        {
            try
            {
                DesktopClient.Announce(true);
                bool bIsNewPallet = false;
                // CurrentPallet must already be set by PalletTypeProceedAsync. Otherwise the null
                // access throws, and the catch below only logs it.
                string strInputValue = ExtensionMethod.AddType2PalletID(DesktopClient.GetInputText(), CurrentPallet);
                //PT: 252384 - Invalid Pallet data collecting
                if (strInputValue == CurrentPallet.PalletType)
                {
                    await DesktopClient.ShowMessageBoxAsync("Invalid Pallet ID", "The pallet id must consist of more than just the pallet type.", false);
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    return;
                }
                bool bPalletTypeChanged = false;
                _IsNextPallet = false;

                //PT: SGA-10797 - Connect IT: Possible Lookup feature for pallets in Inventory Receipt collection screen
                if (!strInputValue.StartsWith(CurrentPallet.PalletType))
                {
                    await DesktopClient.ShowMessageBoxAsync(string.Empty, "This pallet is does not match the current pallet type. Please change the pallet type and try again.", false);
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    return;
                }

                // The transaction code enum is cast to short, to match the parameter of
                // ValidatePalletAsync.
                Lookup<PalletInfoSet> oResponse = await ValidatePalletAsync(strInputValue, (short)ExtensionMethod.TransactionCode.InventoryReceipts);
                if (oResponse == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating pallet.", false);
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    return;
                }
                if (oResponse.ErrorDescription != null && (!string.IsNullOrEmpty(oResponse.ErrorDescription)))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    return;
                }

                // Records returned mean the pallet already exists. The first record becomes
                // CurrentPallet and the field shows its ID.
                if (oResponse.RecordList != null && oResponse.RecordList.Count > 0)
                {

                    CurrentPallet = oResponse.RecordList[0];
                    CurrentField.Value = CurrentField.Text = CurrentPallet.PalletID;
                    //SGA-10797 - Connect IT: Possible Lookup feature for pallets in Inventory Receipt collection screen
                    if (!strInputValue.StartsWith(CurrentPallet.PalletType))
                    {
                        // Compares the input with the type of the pallet the server returned.
                        // After a confirmed mismatch the Type field text shows the server pallet's
                        // type.
                        var result = await DesktopClient.ShowMessageBoxAsync(string.Empty, "This Pallet Type is different from the one chosen! Continue?", true);
                        if (result == DialogResult.No)
                        {
                            DesktopClient.SetInputText(CurrentPallet.PalletType);
                            return;
                        }
                        bPalletTypeChanged = true;
                    }

                    DesktopClient.PlaySuccess();
                    if (bPalletTypeChanged)
                    {
                        GetField("PalletType").Text = CurrentPallet.PalletType;
                    }
                }
                else
                {
                    // A new pallet reuses the type template object. It takes the typed ID, the
                    // current warehouse and an empty description, and is not sent to the server at
                    // this step.
                    bIsNewPallet = true;
                    CurrentField.Value = CurrentPallet.PalletID = strInputValue;
                    CurrentPallet.WarehouseCode = DeviceSettings.CurrentWarehouseCode;
                    CurrentPallet.PalletDesc = string.Empty;
                }


                if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptCollectPalletDescription)
                {
                    CurrentField = GetField("PalletDesc");
                    CurrentField.Value = CurrentPallet.PalletDesc.NullToEmptyString();
                    // The description is locked only for an existing pallet that already has one.
                    // For example, a known pallet with description "Dock A" is shown read-only and
                    // the flow skips to Item.
                    CurrentField.ReadOnly = !bIsNewPallet && !string.IsNullOrEmpty(CurrentPallet.PalletDesc);
                    CurrentField.Visible = true;

                    if (!bIsNewPallet && !string.IsNullOrEmpty(CurrentPallet.PalletDesc))
                    {
                        CurrentField = GetField("Item");
                    }
                }
                else
                {
                    // With description collection off, the description field is hidden and the
                    // flow goes straight to Item.
                    GetField("PalletDesc").Visible = false;
                    CurrentField = GetField("Item");
                }
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - PalletProceed", string.Format("Error raised: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Lists known pallets whose IDs start with the filter. An empty filter falls back to the
        /// current pallet type, so the list shows pallets of that type. A pick goes through
        /// PalletProceedAsync for the normal checks.
        /// </summary>
        public override async Task PalletLookupAsync()
        {
            try
            {
                string strFilter = DesktopClient.activeTextBox.Text.Trim();

                if (strFilter.Equals(string.Empty) && CurrentPallet != null)
                {
                    strFilter = CurrentPallet.PalletType.NullToEmptyString();
                }

                // GetPalletLookupAsync asks for pallets under the PalletAssembly transaction code.
                Lookup<PalletLookup> oResponse = await GetPalletLookupAsync();
                if (oResponse == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while loading pallets.", false);
                    return;
                }
                if (oResponse.ErrorDescription != null && (!string.IsNullOrEmpty(oResponse.ErrorDescription)))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                    return;
                }
                var Filtered =
                    oResponse.RecordList.Select(s => new { s.PalletID }).Where(i => i.PalletID.StartsWith(strFilter));

                var selected = await DesktopClient.ShowLookupAsync("Pallet Lookup", null, Filtered.ToSortedBindingList());
                if (selected != null)
                {
                    DesktopClient.SetInputText(selected.PalletID);
                    await PalletProceedAsync();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - PalletLookup", string.Format("Error raised: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Generates a new pallet ID of the current type from the server counter. It uses
        /// CurrentPallet for the type, so a pallet type must have been accepted first. The pallet's
        /// bin, warehouse and description are cleared before the response is checked, so they are
        /// blank even when generation fails.
        /// </summary>
        public override async Task NextPalletAsync()
        {
            try
            {
                ResponseSet oResponse = await GetNextPalletAsync();

                if (CurrentPallet != null)
                {
                    CurrentPallet.BinLocation = string.Empty; CurrentPallet.WarehouseCode = string.Empty; CurrentPallet.PalletDesc = string.Empty;
                }

                if (oResponse == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while generating next pallet.", false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                if (oResponse.ErrorDescription != null && (!string.IsNullOrEmpty(oResponse.ErrorDescription)))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                if (oResponse.StringValue.Equals(string.Empty))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Unable to generate next Pallet number.", false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                // Keeps the last (PalletLength minus type length) characters of the server value.
                // For example, with PalletLength 10, type "PLT1" and server value "000123456789"
                // (12 characters), iStart is 12 - 6 = 6, giving "PLT1456789". A server value
                // shorter than that count is used whole.
                int iStart = oResponse.StringValue.Length - (DeviceSettings.CurrentCompany.PalletSetup.PalletLength - CurrentPallet.PalletType.Length);
                if (iStart < 0) { iStart = 0; }
                //PT: 157232 - Pallet ID is 4 characters, followed by pattern which varies period pattern(shorter for each added warehouse) and converted counter(shorter than 30th char)
                CurrentPallet.PalletID = string.Format("{0}{1}", CurrentPallet.PalletType, oResponse.StringValue.Substring(iStart));

                // From the pallet Item field (its Next action), the new ID goes into PalletNo and
                // Item is cleared. From the PalletNo field, the ID goes into that field directly.
                if (CurrentField.Name.Equals("Item"))
                {
                    //PT: 252387/ 252385 - Bin being cleared out, Pallet info missing when using Next button
                    GetField("PalletNo").Value = CurrentPallet.PalletID;
                    CurrentField.Value = string.Empty;
                }
                else
                {
                    CurrentField.Value = CurrentPallet.PalletID; //PT: 252385
                }

                // Marks the pallet as new, so that BinProceedAsync creates it on the server once
                // its bin is known.
                _IsNextPallet = true;

                // The description prompt is made editable for the new pallet when descriptions are
                // collected. Otherwise the flow moves on to Item.
                if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptCollectPalletDescription)
                {
                    CurrentField = GetField("PalletDesc");
                    CurrentField.ReadOnly = false;
                }
                else
                {
                    CurrentField = GetField("Item");
                }

                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - NextPallet", string.Format("Error raised: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Stores the trimmed description on CurrentPallet and in the field, then moves to Item.
        /// The description reaches the server only through AddNextPalletAsync or later receipt
        /// data.
        /// </summary>
        public override async Task PalletDescProceedAsync()
        {
            bool bPopMsg = false; string strMsg = string.Empty;
            try
            {
                CurrentPallet.PalletDesc = CurrentField.Value = DesktopClient.GetInputText().Trim();
                CurrentField = GetField("Item");
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - PalletDescProceedAsync", string.Format("Error raised: {0}", ex.Message));
                bPopMsg = true; strMsg = ex.Message;
            }
            if (bPopMsg) { await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Error raised: {0}", strMsg), false); }
        }

        /// <summary>
        /// Resolves a scan to an item and prepares the prompts that follow it. A GS1 barcode is
        /// parsed first. The scan is then matched against the local alias list, or against a
        /// multi-item alias chooser, before ValidateItem is called. The response is checked in turn
        /// for a null response, a missing list, no match, an error text and an inactive item. The
        /// accepted item then sets the alias code, bin, UOM, tracking flag and next prompt.
        /// </summary>
        public override async Task ItemProceedAsync()
        {
            // The UOM and alias conversion are reset first, so no conversion from the previous
            // item leaks into this one.
            _CurrentUOM = new UnitOfMeasure();
            UseAliasConversionQty = false;

            DesktopClient.Announce(true);
            DesktopClient.LockScreen("Loading... Please wait");
            string strBarcode = DesktopClient.activeTextBox.Text.Trim();

            GS1Barcode = null;
            if (DeviceSettings.HasGS1Barcode)
            {
                GS1Barcode = new GS1Barcode(strBarcode);
                // When the GS1 item part parses, the field and the lookups below use the embedded
                // item code instead of the raw scan.
                if (GS1Barcode.ParseItemStatusOK) strBarcode = DesktopClient.activeTextBox.Text = GS1Barcode.ItemCode;
                else GS1Barcode = null;
            }

            // PT: 164344 - item in the UOM being received, must validate against AliasItem BusinessObject
            CurrentField.Value = strBarcode;
            // The local alias repository is searched first. A hit swaps in the real item code
            // before the server is asked.
            ItemWithAlias itemalias = ItemsAndAliasesRepository.Find(strBarcode);
            if (itemalias != null) //alias code
            {
                CurrentField.Value = DesktopClient.activeTextBox.Text = itemalias.ItemCode;
                CurrentAliasCode = itemalias.AliasItemNo;
                // After an alias hit, this marker replaces the scan and is sent as aliasItemCode
                // to ValidateItem. Further down, strBarcode is rebuilt from the alias record.
                strBarcode = "*^RESOLVED^*";
            }
            else if (DeviceSettings.HasAliasListMultiItems)
            {
                // An empty result means no choice was made, so the scanned text is validated as
                // typed.
                string DesktopTextToUse = await GetAvailItems4Alias(strBarcode);
                if (DesktopTextToUse == null) //DesktopTextToUse returned null when the request was canceled.
                {
                    DesktopClient.UnlockScreen();
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    return;
                }
                if (!DesktopTextToUse.Equals(string.Empty))
                {
                    DesktopClient.SetInputText(DesktopTextToUse);
                }
                else
                {
                    DesktopClient.SetInputText(strBarcode);
                }
                //End of PT: 163768
            }
            else
            {
                // Without alias handling, the raw scan is kept as the alias code until the item is
                // known.
                CurrentAliasCode = strBarcode;
            }
            // PT: 164344 - end

            GetField("Item").Value = DesktopClient.GetInputText().Trim();

            Lookup<ItemInfoSet> oResponse = new Lookup<ItemInfoSet>();
            //PT: 157232 - Attaching GS1 Additional Id parsed value to the url to validate in WMS server
            if (DesktopClient.ConnectItVersion() >= 16.0914) //ITW-1378-TECH Send Item for Validation and Validate GS1 data
            {
                // The deviceID query slot carries the GS1 AdditionalId, or an empty string when
                // there is no GS1 barcode. The URL without that parameter is used below the
                // version threshold.
                oResponse = await DesktopClient.GetJsonAsync<Lookup<ItemInfoSet>>(string.Format("IMRcptItem/ValidateItem?itemCode={0}&companyCode={1}&warehouseCode={2}&aliasItemCode={3}&deviceID={4}",
                                                                 DesktopClient.GetInputText().Trim().ToUrlFriendly(),
                                                                 DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                                                                 DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                                                                 strBarcode.ToUrlFriendly(),
                                                                 (GS1Barcode == null) ? string.Empty : GS1Barcode.AdditionalId.ToUrlFriendly()));
            }
            else
            {
                oResponse = await DesktopClient.GetJsonAsync<Lookup<ItemInfoSet>>(string.Format("IMRcptItem/ValidateItem?itemCode={0}&companyCode={1}&warehouseCode={2}&aliasItemCode={3}",
                                                                 DesktopClient.GetInputText().Trim().ToUrlFriendly(),
                                                                 DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                                                                 DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                                                                 strBarcode.ToUrlFriendly()));
            }

            if (oResponse == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating item.", false);
                DesktopClient.UnlockScreen();
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            // A missing record list is treated as a server failure, and its ErrorDescription is
            // shown.
            if (oResponse.RecordList == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                DesktopClient.UnlockScreen();
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            // An empty list with no error means the scan matched nothing. Users allowed alias
            // activities may start the alias screen for the scan.
            if (!oResponse.RecordList.Any() && oResponse.ErrorDescription.IsNullOrEmpty())
            {
                DesktopClient.UnlockScreen();
                CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
                if (!DeviceSettings.CurrentUser.WMSProfile.AllowAliasItemActivities)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Item not found.", false);
                }
                else
                {
                    var result = await DesktopClient.ShowMessageBoxAsync("Error", "The data entered is not an Item or Alias item in your database. Do you want to create an Alias item number for this entry?", true);
                    if (result == DialogResult.Yes)
                    {
                        // The alias screen receives the raw scan, or the full unparsed GS1 text
                        // when the whole GS1 string parsed.
                        ItemAliasForReceiving dApp = new ItemAliasForReceiving();
                        if (dApp != null)
                        {
                            dApp.Alias = strBarcode;
                            if (GS1Barcode != null && GS1Barcode.ParseStatusOK)
                                dApp.Alias = GS1Barcode.UnParsedValue;
                            DesktopClient.RunApplication(dApp, false);
                        }
                        else
                        {
                            await DesktopClient.ShowMessageBoxAsync("Error", "Unable to run Alias Item application.", false);
                        }
                    }
                }
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            if (!oResponse.ErrorDescription.IsNullOrEmpty())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                DesktopClient.UnlockScreen();
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            // 0007032 - Inactive Items
            if (oResponse.RecordList[0].InActiveItem)
            {
                // Inactive items are rejected with the input cleared and the Item prompt kept.
                await DesktopClient.ShowMessageBoxAsync("Error", "This item is marked as inactive and cannot be received.", false);
                DesktopClient.UnlockScreen();
                CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            DesktopClient.PlaySuccess();
            // Only the first record is used as the current item.
            CurrentItem = oResponse.RecordList[0];
            // PT: 164344 - saving Alias Item and Alias Item Description in the item. 
            if (itemalias != null)
            {
                CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
                CurrentItem.AliasDescription = itemalias.AliasItemDesc;
                // The text later compared with ItemCode is the alias description when AliasQty is
                // above 1, and the alias number otherwise. For example, an alias with quantity 12
                // uses its description, and one with quantity 1 uses its alias number.
                strBarcode = itemalias.UDF_Alias_Qty > 1 ? CurrentItem.AliasDescription.NullToEmptyString() : itemalias.AliasItemNo.NullToEmptyString();
            }
            else
            {
                // A scan that was not found locally is stored as a new local alias. The raw scan
                // is its alias number, and its ID has the form "item||alias||company", for example
                // "A100||A100||ABC" when the item code itself was scanned.
                ItemWithAlias newItemAlias = new ItemWithAlias
                {
                    ItemCode = CurrentItem.ItemCode,
                    CompanyCode = DeviceSettings.CurrentCompanyCode,
                    ItemCodeDesc = CurrentItem.ItemCodeDesc,
                    Valuation = CurrentItem.Valuation,
                    AliasItemNo = strBarcode,
                    AliasItemDesc = CurrentItem.AliasDescription,
                    UDF_Alias_Qty = CurrentItem.AliasQty
                };
                newItemAlias.ID = string.Format("{0}||{1}||{2}", newItemAlias.ItemCode, newItemAlias.AliasItemNo.NullToEmptyString(), newItemAlias.CompanyCode);
                ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias>() { newItemAlias });
            }

            // The GS1 parser learns whether the resolved item is catch-weight.
            if (GS1Barcode != null && GS1Barcode.ParseItemStatusOK)
                GS1Barcode.IsCatchWeightItem = CurrentItem.IsCatchWeight;
            // PT: 164344 - end

            SetCurrentItem(CurrentItem);

            // PT - SGA 12615 - Inventory Recpts - UOM not prompting when user attempts to receive non multi bin item in multi bin warehouse
            //PT: 252433/ SGQ-9588 - Internal Error: Android - Inventory Receipt add BIN PROMPT if MultiBinDisabled to Alias
            if (AllowInventoryReceiptsBinFirst && string.IsNullOrEmpty(CurrentBinCode))
            {
                // This check runs with CurrentItem already set, so the item's MultiBinDisabled
                // flag is part of AllowInventoryReceiptsBinFirst. When bin-first applies and no
                // bin has been collected yet, the item is dropped and the Bin prompt is reopened.
                await DesktopClient.ShowMessageBoxAsync("Error", "Bin is required!", false);
                DesktopClient.UnlockScreen();
                CurrentItem = null;
                CurrentField = GetField("Bin"); CurrentField.ReadOnly = false; CurrentBinCode = CurrentField.Value = "";
                AdjustVisibleFields(CurrentField);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            // CurrentField is still the Item field here, and it now shows the resolved item code.
            CurrentField.Value = CurrentItem.ItemCode;

            //PT: 252389 - Attaching Tracking Item toggle only for version lower than Sage 2020
            if (!DeviceSettings.IsSage2020OrNewer)
            {
                // When the device settings report an older back-office version, the tracking flag
                // is set locally: "Y" when the profile collects expiration dates or vendor lot
                // expiration data exists, "N" otherwise.
                CurrentItem.TrackLotSerialExpirationDates =
                    DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingCollectExpirationDate
                 || DeviceSettings.HasVendorLotExpirationDate
                    ? "Y" : "N";
            }

            //PT: 163768
            if (!strBarcode.Equals(CurrentItem.ItemCode))
            {
                // The alias code is kept only when the scanned or resolved text differs from the
                // item code. SetAliasUOM below reads it to decide on alias conversion.
                CurrentAliasCode = strBarcode;
            }
            else
            {
                CurrentAliasCode = string.Empty;
            }

            GetField("Primary").Value = CurrentItem.PrimaryBin;
            GetField("Primary").Visible = true;
            GetField("ItemDescription").Value = CurrentItem.ItemCodeDesc;
            GetField("ItemDescription").Visible = true;

            // The serial from the previous item is cleared before any serial prompt can run.
            CurrentSerial = string.Empty;

            //PT: 164344 - item UOM, this VALUE is the scanned alias, not the received item UOM, will draw the wrong UOM. Overloading this method since business only matters in the view.
            SetAliasUOM(CurrentItem);
            //PT: 252390
            if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptsDoPromptUOM == 0
                || UseAliasConversionQty || CurrentItem.Valuation.Equals("6"))
            {
                // The UOM prompt is skipped when the profile setting is 0, when alias conversion
                // applies, or when Valuation is exactly "6". CurrentField is the UOM field at this
                // point, because SetAliasUOM selected it, so the field is shown read-only and the
                // flow continues.
                CurrentField.ReadOnly = true; CurrentField.Visible = true;
                await SetInputAfterUOM();
            }
            else
            {
                //PT: 252437 - SGA - Prompt for Bin First not working as expected
                if (DeviceSettings.CurrentProfile.AllowInventoryReceiptsBinFirst)
                {
                    // With bin-first on, a single-bin warehouse, or an item with MultiBinDisabled
                    // outside pallet mode, gets the item's warehouse bin filled in read-only. The
                    // count is reset before the UOM prompt.
                    if (!DeviceSettings.CurrentWarehouse.IsMultiBin
                        || (CurrentItem.MultiBinDisabled && !UsePallet)
                    )
                    {
                        CurrentBinCode = GetField("Bin").Value = CurrentItem.WhseBinLocation.NullToEmptyString();
                        GetField("Bin").Visible = true; GetField("Bin").ReadOnly = true;
                        DesktopClient.UpdateInputFieldPanelTextbox("Bin");
                        QtyScanned = 0;
                    }
                }
                //
                CurrentField.ReadOnly = false;
                // Setting 2 empties the UOM so the user must enter one. Other non-zero values keep
                // the purchase UOM filled in.
                if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptsDoPromptUOM == 2)
                {
                    CurrentField.Value = "";
                }
            }

            SetQuantityForScanEach(CurrentItem.ItemCode);

            // Activation is skipped for scan-each items and for the Quantity field.
            if (!ScanEachItem && !CurrentField.Name.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))
            {
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }

            SetQuantityForScanEachItem();
        }

        /// <summary>
        /// Loads items matching the filter through ItemBindingService for the inventory receipt
        /// transaction and logs the load time in milliseconds. A pick is put in the input and
        /// passed to ItemProceed, so it is validated like a scan.
        /// </summary>
        public override async Task ItemLookupAsync()
        {
            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            DesktopClient.LockScreen("Loading... Please wait");

            //PT: 52440 - SGA - Connect it Inventory Receipt - Item Lookup
            string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

            // PT: 164344
            ItemBindingService _service = new ItemBindingService(strFilter, "", (int)ExtensionMethod.TransactionCode.InventoryReceipts);
            await _service.LoadQueuedPages();
            DesktopClient.UnlockScreen();
            stopWatch.Stop();
            LogWriterClass.WriteLog("InventoryReceipts-ItemLookup", string.Format("Time to load items: {0}ms", stopWatch.ElapsedMilliseconds));

            ItemLookupMicro selectedItem = await DesktopClient.ShowBoundItemLookupAsync("Item Lookup", _service);

            if (selectedItem != null)
            {
                DesktopClient.SetInputText(selectedItem.ItemCode);
                ItemProceed();
            }
            //End of SGA-10572
        }

        /// <summary>
        /// Lists the current item's UOM codes that match the filter. Distinct on the anonymous type
        /// compares by value, so repeated codes appear once.
        /// </summary>
        public override async Task UOMLookupAsync()
        {
            string strFilter = DesktopClient.activeTextBox.FilterText.Trim();
            var Filtered = CurrentItem.UOMList.Select(s => new { UnitOfMeasure = s.UOM }).Where(u => u.UnitOfMeasure.ContainsOrStartsWith(strFilter)).Distinct();
            var selectedItem = await DesktopClient.ShowLookupAsync("UOM Lookup", null, Filtered.ToSortedBindingList());

            if (selectedItem != null)
            {
                DesktopClient.SetInputText(selectedItem.UnitOfMeasure);
                UOMProceed();
            }
        }

        /// <summary>
        /// Accepts a UOM from the item's list using an exact, case-sensitive match. For a
        /// non-purchase UOM, PopulateConversion becomes the current factor divided by the chosen
        /// one. For example, a purchase factor of 12 and an each factor of 1 give 12, so
        /// GetPopulateQty turns 24 scanned into 2. Choosing the purchase UOM gives 1.
        /// </summary>
        public override async Task UOMProceedAsync()
        {
            DesktopClient.Announce(true);

            UnitOfMeasure item = CurrentItem.UOMList.Find(delegate (UnitOfMeasure uom) { return uom.UOM.Equals(DesktopClient.activeTextBox.Text.Trim()); });
            if (item == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Incorrect Unit Of Measure entered.", false);
                CurrentField.Value = string.Empty;
                return;
            }
            DesktopClient.PlaySuccess();
            // An unknown UOM clears the field and leaves the prompt active for another try.
            if (item.UOMType != UnitOfMeasure.Type.Purchase)
            {
                _CurrentUOM.PopulateConversion = _CurrentUOM.ConversionFactor / item.ConversionFactor;
            }
            else
            {
                _CurrentUOM.PopulateConversion = 1;
            }

            CurrentUOM = CurrentField.Value = item.UOM;

            await SetInputAfterUOM();
        }

        /// <summary>
        /// Chooses the prompt that follows the UOM. In a multi-bin warehouse, pallet mode fills in
        /// the pallet's bin, MultiBinDisabled items use their fixed warehouse bin, bin-first skips
        /// the bin because it is already known, and all other cases ask for the bin. Single-bin
        /// warehouses skip the bin.
        /// </summary>
        public virtual async Task SetInputAfterUOM()
        {
            if (DeviceSettings.CurrentWarehouse.IsMultiBin)
            {
                CurrentField = GetField("Bin");
                CurrentField.ReadOnly = false;

                //PT: SGA-10361 - SG Asset: Inventory Receiving from existing Pallet to preassigned bin
                if (UsePallet)
                {
                    DesktopClient.ActivateInputFor(CurrentField);
                    // CurrentPallet must be set in pallet mode. A pallet that already has a bin
                    // reuses it, and that bin is read-only once the pallet has received items.
                    if (!string.IsNullOrEmpty(CurrentPallet.BinLocation))
                    {
                        DesktopClient.SetInputText(CurrentPallet.BinLocation);
                        CurrentField.ReadOnly = CurrentPallet.HasRcvdItems;
                        await BinProceedAsync();
                    }
                    else
                    {
                        SetQuantityForScanEachItem();
                    }
                }
                //PT: 175293 - do not prompt for BIN
                else if (CurrentItem.MultiBinDisabled)
                {
                    CurrentBinCode = CurrentField.Value = CurrentItem.WhseBinLocation.NullToEmptyString();
                    GetField("Bin").Visible = true; GetField("Bin").ReadOnly = true;
                    DesktopClient.UpdateInputFieldPanelTextbox("Bin");
                    QtyScanned = 0;
                    await SetInputAfterBinAsync();
                }
                //SGA-10361 - End of
                else if (AllowInventoryReceiptsBinFirst)
                {
                    await SetInputAfterBinAsync();
                }
                else
                {
                    //PT: SGQA-14044 - bin is original prompt
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    SetQuantityForScanEachItem();
                }
            }
            else
            {
                await SetInputAfterBinAsync();
            }
        }

        /// <summary>
        /// Lists the bins of the current warehouse that match the filter. A pick is validated
        /// through BinProceedAsync.
        /// </summary>
        public override async Task BinLookupAsync()
        {
            string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

            Lookup<BinLookupMicro> oResponse = await DesktopClient.GetJsonAsync<Lookup<BinLookupMicro>>(string.Format("IMRcptBin/BinLookup?warehouseCode={0}&companyCode={1}",
                                                 DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                                                 DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()));

            var binLookup = oResponse.RecordList.Select(s => new { Bin = s.BinID }).Where(b => b.Bin.ContainsOrStartsWith(strFilter));
            var selectedItem = await DesktopClient.ShowLookupAsync("Bin Lookup", null, binLookup.ToSortedBindingList());

            if (selectedItem != null)
            {
                DesktopClient.SetInputText(selectedItem.Bin);
                await BinProceedAsync();
            }
        }

        /// <summary>
        /// Validates the bin for the current warehouse. If NextPalletAsync has just generated a
        /// pallet, the pallet is created on the server in this bin before going on. The count is
        /// reset, and the flow then goes to Item in bin-first mode or to the prompts after the bin
        /// otherwise.
        /// </summary>
        public override async Task BinProceedAsync()
        {
            DesktopClient.Announce(true);
            CurrentBinCode = CurrentField.Value = DesktopClient.activeTextBox.Text;

            ResponseSet oResponse = await
                DesktopClient.GetJsonAsync<ResponseSet>(
                    string.Format(
                        "IMRcptBin/ValidateBin?warehouseCode={0}&binID={1}&companyCode={2}",
                        DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                        CurrentBinCode.ToUrlFriendly(),
                        DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()));

            if (oResponse == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server. Please try again.", false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }
            if (!string.IsNullOrEmpty(oResponse.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }
            // A false BooleanValue with no error text means the server did not accept the bin.
            if (!oResponse.BooleanValue)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Bin not valid!", false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            //PT: SGA-10797 - Connect IT: Possible Lookup feature for pallets in Inventory Receipt collection screen
            if (_IsNextPallet)
            {
                // Creates the pallet generated by NextPalletAsync. Its warehouse and bin are then
                // recorded on CurrentPallet, so a later SetInputAfterUOM reuses this bin.
                ResponseSet response = await AddNextPalletAsync();
                if (response == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server. Please try again.", false);
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    return;
                }
                if (!string.IsNullOrEmpty(response.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false);
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    return;
                }
                if (!response.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Error has occured while adding next pallet.", false);
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    return;
                }
                CurrentPallet.WarehouseCode = DeviceSettings.CurrentWarehouseCode;
                CurrentPallet.BinLocation = CurrentBinCode;
                CurrentField.ReadOnly = _IsNextPallet;
            }

            DesktopClient.PlaySuccess();
            // Each bin starts a fresh scan count.
            QtyScanned = 0;

            // PT - SGA 12615 - Inventory Recpts - UOM not prompting when user attempts to receive non multi bin item in multi bin warehouse
            if (AllowInventoryReceiptsBinFirst)
            {
                CurrentField = GetField("Item");
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }
            else
            {
                await SetInputAfterBinAsync();
            }
            //SGA-10797 - End of
        }

        /// <summary>
        /// Stores the lot code, then moves on. Vendor Lot comes next when it is collected.
        /// Otherwise Expiration comes next, filled from GS1 or the item's calculated date.
        /// Otherwise Quantity comes next, handled according to the GS1 quantity setting.
        /// </summary>
        public override async Task LotProceedAsync()
        {
            DesktopClient.Announce(true);
            DesktopClient.PlaySuccess();
            CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
            CurrentLotCode = CurrentField.Value;

            if (DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingCollectVendorLot)
            {
                CurrentField = GetField("VendorLot");
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                SetQuantityForScanEachItem();
            }
            else
            {
                //PT: SGA-10572 - Connect IT Inventory Receipts - Skip Date button on??
                if (AllowPurchaseOrderReceivingCollectExpirationDate)
                {
                    CurrentField = GetField("ExpDate");

                    // Skipping the date is allowed only when the item does not require an
                    // expiration date.
                    SetupForSkipExpirationDate(CurrentField, !CurrentItem.RequireExpirationDate.FromSageBool());

                    if (GS1Barcode != null && !GS1Barcode.ExpDate.IsNullOrEmpty())
                    {
                        CurrentField.Value = DesktopClient.activeTextBox.Text = GS1Barcode.ExpDate;
                        CurrentField.Visible = true;
                        await DesktopClient.SetInputTextAsync(GS1Barcode.ExpDate);
                        await ExpDateProceedAsync();
                        return;
                    }
                    else
                    {
                        // The calculated default date is placed in the field and the input, and
                        // the prompt waits for confirmation.
                        await DesktopClient.SetInputTextAsync(CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentItem.CalculateExpireDate());
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        return;
                        // PT: 253818 - End 
                    }
                }
                else
                {
                    QtyScanned = 0;
                    CurrentField = GetField("Quantity");
                    // A GS1 quantity is handled in four ways. ScanEach submits it at once.
                    // NoPromptAndSkip submits it and returns. PrefillPromptAndStop leaves it in
                    // the field. DoNotUse clears it. In the last two cases the Quantity prompt
                    // waits.
                    if (GS1Barcode != null && GS1Barcode.Quantity > 0)
                    {
                        CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                        DesktopClient.activeTextBox.Text = GS1Barcode.Quantity.ToString(DigitPattern);
                        if (ScanEach)
                        //PT: 217630
                        {
                            CurrentField.Visible = true; AdjustVisibleFields(CurrentField);
                            await DesktopClient.SetInputTextAsync(GS1Barcode.Quantity.ToString());
                            await QuantityProceedAsync();
                        }
                        //SGA-9770 - End of
                        else
                        {
                            //PT: 216590
                            if (GS1QtyPrompt == GS1QtyPromptType.NoPromptAndSkip)
                            {
                                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                                DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                                await QuantityProceedAsync();
                                return;
                            }
                            else if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
                                CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                            else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
                                CurrentField.Value = string.Empty;
                            DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        }
                    }
                    else
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        SetQuantityForScanEachItem();
                    }
                }
            }
        }

        /// <summary>
        /// Stores the vendor lot, then goes to Expiration when dates are collected, or to Quantity
        /// otherwise. In this method a GS1 quantity is submitted directly, without the GS1QtyPrompt
        /// choice.
        /// </summary>
        public override async Task VendorLotProceedAsync()
        {
            _VendorLot = DesktopClient.activeTextBox.Text.Trim();
            CurrentField.Value = CurrentField.Text = _VendorLot;

            if (AllowPurchaseOrderReceivingCollectExpirationDate)
            {
                CurrentField = GetField("ExpDate");
                // Skipping the date is allowed only when the item does not require an expiration
                // date.
                SetupForSkipExpirationDate(CurrentField, !CurrentItem.RequireExpirationDate.FromSageBool());
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                if (GS1Barcode != null && !GS1Barcode.ExpDate.IsNullOrEmpty())
                {
                    DesktopClient.SetInputText(GS1Barcode.ExpDate);
                    await ExpDateProceedAsync();
                    return;
                }
                else
                {
                    DesktopClient.SetInputText(CurrentItem.CalculateExpireDate());
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                }
            }
            else
            {
                QtyScanned = 0;
                CurrentField = GetField("Quantity");
                //PT: SGA-9770 - Scan Barcode Not Working in Inventory Receipt - Quantity Handling
                if (GS1Barcode != null && GS1Barcode.Quantity > 0)
                {
                    CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty); //PT: 216590
                    DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                    await QuantityProceedAsync();
                }
                //SGA-9770 - End of
                else
                {
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    SetQuantityForScanEachItem();
                }
            }
        }

        /// <summary>
        /// Validates the entered date through ValidateExpirationDate. A DateTime.MinValue result is
        /// stored as no date, so the label gets an empty expiration. The count is then reset and
        /// the flow goes to Serial when Valuation is exactly "6", or to Quantity otherwise. Any
        /// exception message is shown after the try block.
        /// </summary>
        public override async Task ExpDateProceedAsync()
        {
            bool bPopMsg = false; string strMsg = string.Empty;
            try
            {
                string strInputValue = DesktopClient.activeTextBox.Text.Trim();
                if (!await ValidateExpirationDate(strInputValue))
                {
                    CurrentField.Value = string.Empty;
                    return;
                }
                if (_ExpirationDate != null && _ExpirationDate.Value == DateTime.MinValue) { _ExpirationDate = null; }
                CurrentField.Value = CurrentField.Text = strInputValue;

                // PT: 164344
                QtyScanned = 0;
                GetField("QtyRecTot").Visible = true;
                DisplayQuantities("ExpDateProceedAsync");
                if (CurrentItem.Valuation.NullToEmptyString() == "6")
                {
                    CurrentField = GetField("Serial");
                    // In range mode the per-serial count is hidden, because a range is counted by
                    // its quantity.
                    GetField("QtyScanned").Visible = !IsSerialRangeMode;
                    GetField("QtyScanned").Value = QtyScanned.ToString(DigitPattern);
                    DisplayQuantities("ExpDateProceedAsync");
                    if (GS1Barcode != null && !GS1Barcode.SerialNo.Equals(string.Empty))
                    {
                        // A GS1 serial is filled in and submitted without stopping at the prompt.
                        await AutoFillSerialAsync(true);
                        await SerialProceedAsync();
                        return;
                    }
                    else
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);

                }
                else
                {
                    CurrentField = GetField("Quantity");
                    //PT: 163768
                    if (GS1Barcode != null && GS1Barcode.Quantity > 0)
                    {
                        CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());

                        // ScanEach runs the synchronous QuantityProceed and does not wait for it.
                        if (ScanEach)
                        {
                            QuantityProceed();
                        }
                        else
                        {
                            if (GS1QtyPrompt == GS1QtyPromptType.NoPromptAndSkip)
                            {
                                await QuantityProceedAsync();
                                return;
                            }
                            else if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
                                CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                            else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
                                CurrentField.Value = string.Empty;
                            DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        }
                    }
                    else
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    }
                }
            }
            catch (Exception ex) { bPopMsg = true; strMsg = ex.Message; }
            if (bPopMsg) { await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false); }
        }

        /// <summary>
        /// Accepts one serial, or hands off to StartSerialProceedAsync in range mode. The serial is
        /// checked against SerialFieldLength and then against the server for duplicates. A unique
        /// serial is sent as a quantity of 1 and then passed to QuantitySerialProceedAsync.
        /// </summary>
        public override async Task SerialProceedAsync()
        {
            CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
            if (IsSerialRangeMode)
            {
                await StartSerialProceedAsync();
                return;
            }

            string serial = DesktopClient.GetInputText().Trim();
            if (DeviceSettings.HasTelsaNex)
            {
                // With this device flag set, only the last 15 characters of a longer scan are
                // kept. For example, an 18-character scan drops its first 3 characters.
                int length = serial.Length - 15;
                if (length > 0)
                    serial = serial.Substring(length);
            }
            // 252378 - Remove SN Length Validation - 15 Only Limitation uses GetSerialFieldLength from server
            if (serial.Length > SerialFieldLength)
            {
                await DesktopClient.ShowMessageBoxAsync("Warning", string.Format("Serial Number is longer than {0} characters. Please re-enter new serial number.", SerialFieldLength), false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }
            CurrentSerial = serial;

            ResponseSet oDupResponse = new ResponseSet(); ResponseSet oResponse = new ResponseSet();

            //PT: 125465
            oDupResponse = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("IMRcptItem/ValidateSN4Duplicates?itemCode={0}&serialNo={1}&companyCode={2}",
            CurrentItem.ItemCode.ToUrlFriendly(),
            CurrentSerial.ToUrlFriendly(),
            DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()));

            if (oDupResponse == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            // A true BooleanValue from the duplicate check lets the serial continue. A false value
            // reports that the serial already exists.
            if (oDupResponse.BooleanValue)
            {
                //PT: 217630 - New Inventory Receipt populate - only needed if they are on an older version
                if (DesktopClient.AppHeaderModel.IsLiveMode == false || DesktopClient.ConnectItVersion() >= 16.0514)
                {
                    // The JSON post is used outside live mode or at or above the version
                    // threshold. Otherwise the query-string populate call carries the same data
                    // with a quantity of 1 and accumulateQty false.
                    PopulateRcptItem oReceipt = GetInventoryReceiptPopulateItem(1);
                    oResponse =
                       await DesktopClient.PostJsonResponseSetAsync(string.Format("Populate/PostPopulateRcptTransaction?companyCode={0}",
                           DeviceSettings.CurrentCompanyCode), oReceipt, string.Format("Please wait while {0} serials are created...", SerialRange.Quantity), true);

                }
                else
                {
                    oResponse =
                    await DesktopClient.GetJsonAsync<ResponseSet>(
                        string.Format(
                            "Populate/PopulateRcptTransaction?masUserID={0}&deviceID={1}&warehouseCode={2}&itemCode={3}&uom={4}&qty={5}&binLocation={6}&lotsn={7}&companyCode={8}&accumulateQty={9}&batchNo={10}&palletID={11}&palletType={12}",
                            DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(), DeviceSettings.DeviceId.ToUrlFriendly(),
                            DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), CurrentItem.ItemCode.ToUrlFriendly(),
                            CurrentUOM.ToUrlFriendly(), 1,
                            CurrentBinCode.ToUrlFriendly(), CurrentSerial.ToUrlFriendly(),
                            DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(), false,
                            BatchNo.ToUrlFriendly(),
                            (CurrentPallet == null) ? string.Empty : CurrentPallet.PalletID.ToUrlFriendly(),
                            (CurrentPallet == null) ? string.Empty : CurrentPallet.PalletType.ToUrlFriendly()));
                }
                if (oResponse == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    return;
                }
                // Failure needs both a false BooleanValue and an error text. A false value with no
                // text is treated as success.
                if (!oResponse.BooleanValue && !string.IsNullOrEmpty(oResponse.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    return;
                }
                DesktopClient.PlaySuccess();
                await QuantitySerialProceedAsync(CurrentItem);
            }
            else
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Serial already exists!", false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
            }
        }

        /// <summary>
        /// Validates the first serial of a range. It has a fixed 15-character limit and the same
        /// duplicate check as a single serial. A unique start serial is stored in SerialRange, End
        /// Serial is shown, and Range Quantity starts at 1 with the computed ending serial. The
        /// focus stays on this field after a duplicate.
        /// </summary>
        public override async Task StartSerialProceedAsync()
        {
            DesktopClient.Announce(true);
            string serial = DesktopClient.GetInputText().Trim();

            if (DeviceSettings.HasTelsaNex)
            {
                int length = serial.Length - 15;
                if (length > 0)
                    serial = serial.Substring(length);
            }
            if (serial.Length > 15)
            {
                await DesktopClient.ShowMessageBoxAsync("Warning", "Serial Number is longer than 15 characters please re enter new serial number.", false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }
            CurrentSerial = serial;

            ResponseSet oDupResponse = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("IMRcptItem/ValidateSN4Duplicates?itemCode={0}&serialNo={1}&companyCode={2}",
            CurrentItem.ItemCode.ToUrlFriendly(),
            CurrentSerial.ToUrlFriendly(),
            DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()));

            if (oDupResponse == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
                DesktopClient.ActivateInputFor(CurrentField);
                return;
            }

            if (oDupResponse.BooleanValue)
            {
                DesktopClient.PlaySuccess();
                CurrentField.Value = serial;
                SerialRange.StartingSerial = CurrentSerial;
                GetField("EndSerial").Visible = true;
                CurrentField = GetField("RangeQuantity");
                SerialRange.Quantity = 1;
                CurrentField.ValueAsDecimal = SerialRange.Quantity;
                GetField("EndSerial").Value = SerialRange.EndingSerial;
            }
            else
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Serial already exists!", false);
            }
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Validates the entered quantity and sends it through the populate calls. Scan-each uses
        /// the GS1 quantity, or 1 when there is none. Otherwise the field is formatted to the
        /// company's decimal places and parsed. On success the server total becomes the item's
        /// scanned quantity, and QuantitySerialProceedAsync continues the flow.
        /// </summary>
        public override async Task QuantityProceedAsync()
        {
            DesktopClient.Announce(true);
            CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

            //PT: 217630
            int iNumOfCalls = GetNumberOfPopulateCalls();
            // QtyProceed may stop here with its own handling, which ends this step.
            if (!await QtyProceed(CurrentItem, ShowsScanEach)) { return; }
            decimal qty = GS1Barcode != null ? GS1Barcode.Quantity : 1;

            if (!ScanEach)
            {
                CurrentField.FormatText(DeviceSettings.CurrentCompany.NumberOfDecimalPlacesInQty);
                if (!decimal.TryParse(CurrentField.Value, out qty))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Not a valid quantity.", false);
                    DesktopClient.ActivateInputFor("Quantity", string.Empty);
                    return;
                }
            }

            ResponseSet oResponse = new ResponseSet();
            // The same populate request is sent iNumOfCalls times. oResponse keeps only the last
            // call's result, and only that result is checked below.
            for (int i = 0; i < iNumOfCalls; i++)
            {
                //PT: 217630 - New Inventory Receipt populate - only needed if they are on an older version
                if (DesktopClient.AppHeaderModel.IsLiveMode == false || DesktopClient.ConnectItVersion() >= 16.0514)
                {
                    // The post builds its payload from qty. The query-string path converts qty
                    // with GetPopulateQty into the receiving UOM first.
                    PopulateRcptItem oReceipt = GetInventoryReceiptPopulateItem(qty);
                    oResponse =
                       await DesktopClient.PostJsonResponseSetAsync(string.Format("Populate/PostPopulateRcptTransaction?companyCode={0}",
                           DeviceSettings.CurrentCompanyCode), oReceipt, string.Format("Please wait while {0} serials are created...", SerialRange.Quantity), true);

                }
                else
                {
                    oResponse =
                       await DesktopClient.GetJsonAsync<ResponseSet>(
                           string.Format(
                               "Populate/PopulateRcptTransaction?masUserID={0}&deviceID={1}&warehouseCode={2}&itemCode={3}&uom={4}&qty={5}&binLocation={6}&lotsn={7}&companyCode={8}&accumulateQty={9}&batchNo={10}&palletID={11}&palletType={12}",
                               DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(), DeviceSettings.DeviceId.ToUrlFriendly(),
                               DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), CurrentItem.ItemCode.ToUrlFriendly(),
                               _CurrentUOM.UOM.ToUrlFriendly(), GetPopulateQty(qty), CurrentBinCode.ToUrlFriendly(),
                               CurrentLotCode.ToUrlFriendly(),
                               DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                               false, BatchNo.ToUrlFriendly(),
                               (CurrentPallet == null) ? string.Empty : CurrentPallet.PalletID.ToUrlFriendly(),
                               (CurrentPallet == null) ? string.Empty : CurrentPallet.PalletType.ToUrlFriendly()));
                }
            }

            if (oResponse == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            if (!oResponse.BooleanValue && !string.IsNullOrEmpty(oResponse.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                return;
            }

            DesktopClient.PlaySuccess();

            CurrentItem.QtyScanned = oResponse.DecimalValue;
            // The server total minus 1 is stored because the scan-each paths of
            // QuantitySerialProceedAsync add 1. A total of 5 becomes 4 here and 5 on display.
            QtyScanned = (int)(oResponse.DecimalValue - 1);
            await QuantitySerialProceedAsync(CurrentItem);
        }

        /// <summary>
        /// Creates a whole range of serials starting at the start serial. The ending serial must be
        /// 15 characters or fewer and the quantity at most 1000. Both send Qty 1 with the range
        /// quantity as QtyRange or qtyRange. The query-string path also passes the wait message and
        /// 90 to GetJsonAsync.
        /// </summary>
        public override async Task RangeQuantityProceedAsync()
        {
            DesktopClient.Announce(true);
            if (SerialRange.EndingSerial.Length > 15)
            {
                await DesktopClient.ShowMessageBoxAsync("Serial Error", "The range of serial numbers generated by this quantity will exceed the max length of 15.", false);
                DesktopClient.ActivateInputFor(CurrentField);
                return;
            }
            if (SerialRange.Quantity > 1000)
            {
                await DesktopClient.ShowMessageBoxAsync("Warning", "The limit is 1000 new serials at a time.  Please set the quantity to 1000 or less.", false);
                DesktopClient.ActivateInputFor("RangeQuantity", string.Empty);
                return;
            }

            ResponseSet oResponse = new ResponseSet();
            //PT: 217630 - New Inventory Receipt populate - only needed if they are on an older version
            if (DesktopClient.AppHeaderModel.IsLiveMode == false || DesktopClient.ConnectItVersion() >= 16.0514)
            {
                PopulateRcptItem oReceipt = new PopulateRcptItem()
                {
                    MasUserID = DeviceSettings.CurrentUser.ERPCode,
                    DeviceID = DeviceSettings.DeviceId,
                    WarehouseCode = DeviceSettings.CurrentWarehouseCode,
                    ItemCode = CurrentItem.ItemCode,
                    ItemCodeDesc = CurrentItem.ItemCodeDesc,
                    UOM = CurrentUOM,
                    Qty = 1,
                    BinLocation = CurrentBinCode.NullToEmptyString(),
                    Lotsn = CurrentSerial.NullToEmptyString(),
                    CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                    AccumulateQty = false,
                    BatchNo = BatchNo,
                    Valuation = CurrentItem.Valuation,
                    QtyRange = (int)SerialRange.Quantity,
                    PalletID = (CurrentPallet == null) ? string.Empty : CurrentPallet.PalletID,
                    PalletType = (CurrentPallet == null) ? string.Empty : CurrentPallet.PalletType
                };
                oResponse =
                   await DesktopClient.PostJsonResponseSetAsync(string.Format("Populate/PostPopulateRcptTransaction?companyCode={0}",
                       DeviceSettings.CurrentCompanyCode), oReceipt, string.Format("Please wait while {0} serials are created...", SerialRange.Quantity), true);

            }
            else
            {
                oResponse =
                await DesktopClient.GetJsonAsync<ResponseSet>(
                    string.Format(
                        "Populate/PopulateRcptTransaction?masUserID={0}&deviceID={1}&warehouseCode={2}&itemCode={3}&uom={4}&qty={5}&binLocation={6}&lotsn={7}&companyCode={8}&accumulateQty={9}&batchNo={10}&qtyRange={11}&palletID={12}&palletType={13}",
                        DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(), DeviceSettings.DeviceId.ToUrlFriendly(),
                        DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), CurrentItem.ItemCode.ToUrlFriendly(),
                        CurrentUOM.ToUrlFriendly(), 1, CurrentBinCode.ToUrlFriendly(), CurrentSerial.ToUrlFriendly(),
                            DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(), false,
                            BatchNo.ToUrlFriendly(), SerialRange.Quantity,
                            (CurrentPallet == null) ? string.Empty : CurrentPallet.PalletID.ToUrlFriendly(),
                            (CurrentPallet == null) ? string.Empty : CurrentPallet.PalletType.ToUrlFriendly()),
                    string.Format("Please wait while {0} serials are created...", SerialRange.Quantity),
                    true, 90);
            }

            // A missing response may still mean the serials were created, so the message points to
            // the Review, and the field is cleared instead of being resent.
            if (oResponse == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please check the Review before attempting to add these serials again in case the connection timed out from the server taking so long to create the new serials.", false);
                CurrentField.Text = CurrentField.Value = string.Empty;
                return;
            }

            if (!oResponse.BooleanValue && !string.IsNullOrEmpty(oResponse.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                CurrentField.Text = CurrentField.Value = string.Empty;
                return;
            }

            DesktopClient.PlaySuccess();

            // The range quantity is cached with the start serial for label printing, converted to
            // an int.
            AddPrintDataToCache(CurrentSerial, Convert.ToInt32(SerialRange.Quantity));

            // After a range, the flow returns to an empty Item prompt for the next item.
            CurrentField = GetField("Item"); AdjustVisibleFields(CurrentField.Name); CurrentField.Value = "";
            DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);

            if (DeviceSettings.PrinterConfig.PrintMethod == LabelPrintMethod.Auto
                || DeviceSettings.PrinterConfig.PrintMethod == LabelPrintMethod.Prompt)
                await DoPrintAsync();

            if (DeviceSettings.HasInventoryAutoSend)
                await PostAsync(false);
        }

        /// <summary>
        /// The action form always asks for confirmation before sending.
        /// </summary>
        public override async Task PostAsync()
        {
            await PostAsync(true);
        }

        /// <summary>
        /// Submits the collected receipt through PostUrl. A false BooleanValue shows the server's
        /// message. A positive Int32Value starts CheckTranStatus. Zero or less reports that nothing
        /// was collected. Afterwards the PalletNo prompt is kept if it was current, and the Item
        /// prompt is used otherwise, with the input cleared.
        /// </summary>
        public override async Task PostAsync(bool warn = true) //PT: 164344 - handling posting without a confirmation window
        {
            if (warn)
            {
                if (await DesktopClient.ShowMessageBoxAsync("Confirmation", "Do you want to submit the items you have received to the server?", true) == DialogResult.No)
                {
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    CurrentField.Value = string.Empty; DesktopClient.SetInputText(string.Empty);
                    return;
                }
            }
            ResponseSet oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(PostUrl);

            if (oResponse != null)
            {
                if (!oResponse.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error",
                        string.Format("The server returned this message while trying to submit your collected data:\n{0}", oResponse.ErrorDescription), false);
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                }
                else
                {
                    if (oResponse.Int32Value > 0)
                    {
                        await CheckTranStatus(ExtensionMethod.TransactionCode.InventoryReceipts, "Collected data was sent to be imported. Press OK to continue or Results to see order status.");
                    }
                    else
                    {
                        await DesktopClient.ShowMessageBoxAsync("No Data", "You must specify items received before submitting to the server.", false);
                    }
                }
            }
            else
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
            }

            if (CurrentField.Name.Equals("PalletNo"))
            {
                AdjustVisibleFields("PalletNo");
                DesktopClient.ActivateInputFor("PalletNo", string.Empty);
            }
            else
            {
                AdjustVisibleFields("Item");
                DesktopClient.ActivateInputFor("Item", string.Empty);
            }

            CurrentField.Value = string.Empty; DesktopClient.SetInputText(string.Empty);
        }

        /// <summary>
        /// Flips range mode, marks the range button and relabels the current field "Start Serial"
        /// or "Serial". The view is then redrawn for that field.
        /// </summary>
        public override void ToggleSerialRangeMode()
        {
            IsSerialRangeMode = !IsSerialRangeMode;
            FieldActionSerialRange.IsSelected = IsSerialRangeMode;
            if (IsSerialRangeMode)
                CurrentField.LabelValue = "Start Serial";
            else
                CurrentField.LabelValue = "Serial";
            DesktopClient.UpdateView(CurrentField.Name, true);
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Picks the prompt after the bin from the item's Valuation. Items with neither "5" nor "6"
        /// but a GS1 quantity follow the GS1 quantity modes and return. Lot items take the GS1 lot
        /// or go to Lot. Serial items go to Expiration when dates are collected, otherwise they
        /// take the GS1 serial or go to Serial. Anything left falls through with CurrentField set
        /// by the last matching branch, Quantity for plain items.
        /// </summary>
        public virtual async Task SetInputAfterBinAsync()
        {
            //SGA-9770 - Quantity, Lot No, Serial Collection with AliasItem Support
            //PT: 163768 - Removing ScanEachItem gate, Updated to support Zebra Device
            if (!CurrentItem.Valuation.Contains("5")
            && !CurrentItem.Valuation.Contains("6")
            )
            {
                CurrentField = GetField("Quantity");
                if (GS1Barcode != null && GS1Barcode.Quantity > 0)
                {
                    CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                    //PT: 217630
                    if (ScanEach)
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                        await QuantityProceedAsync();
                    }
                    //SGA-9770 - End of
                    else
                    {
                        //PT: 216590
                        if (GS1QtyPrompt == GS1QtyPromptType.NoPromptAndSkip)
                        {
                            DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                            DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                            await QuantityProceedAsync();
                            return;
                        }
                        else if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
                            CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                        else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
                            CurrentField.Value = string.Empty;
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    }
                    return;
                }
            }

            if (CurrentItem.Valuation.Contains("5"))
            {
                if (GS1Barcode != null && !GS1Barcode.LotCode.IsNullOrEmpty())
                {
                    await AutoFillLotAsync(true);
                    await LotProceedAsync();
                    return;
                }
                else
                    CurrentField = GetField("Lot");
            }

            if (CurrentItem.Valuation.Contains("6"))
            {
                if (AllowPurchaseOrderReceivingCollectExpirationDate)
                {
                    CurrentField = GetField("ExpDate");
                    DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                    if (GS1Barcode != null && !GS1Barcode.ExpDate.IsNullOrEmpty())
                    {
                        DesktopClient.SetInputText(GS1Barcode.ExpDate);
                        await ExpDateProceedAsync();
                        return; //PT: 163768 - Exp handles the AliasItem
                    }
                    else
                    {
                        // The calculated default date is placed in the field and the input, and
                        // the prompt waits for confirmation.
                        DesktopClient.SetInputText(CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentItem.CalculateExpireDate());
                        DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);
                        return;
                    }
                }
                else
                {
                    GetField("QtyScanned").Visible = true;
                    GetField("QtyScanned").Value = QtyScanned.ToString(DeviceSettings.DigitPattern);
                    if (GS1Barcode != null && !GS1Barcode.SerialNo.Equals(string.Empty))
                    {
                        // AutoFillSerial is called without waiting before SerialProceedAsync reads
                        // the input.
                        AutoFillSerial();
                        await SerialProceedAsync();
                        return;
                    }
                    else
                        CurrentField = GetField("Serial");
                }
            }

            SetQuantityForScanEach(CurrentItem.ItemCode);

            // As in ItemProceedAsync, activation is skipped for scan-each items and for the
            // Quantity field.
            if (!ScanEachItem && !CurrentField.Name.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))
                DesktopClient.ActivateInputFor(CurrentField.Name, string.Empty);

            SetQuantityForScanEachItem();
        }

        /// <summary>
        /// Moves the Bin entry within Fields to set where the bin is asked for. Pallet mode or an
        /// item with MultiBinDisabled moves Bin from before Item to just before QtyScanned.
        /// Otherwise bin-first places Bin at Item's position, ahead of it, and the normal case
        /// places it just before QtyScanned. With the default order (Item, ItemDescription,
        /// Primary, UOM, Bin, QtyScanned), bin-first gives Bin, Item, ItemDescription, Primary,
        /// UOM, QtyScanned.
        /// </summary>
        public void RearrangeItemBinFields()
        {
            Field binField = GetField("Bin");
            Field itemField = GetField("Item");
            Field qtyScannedField = GetField("QtyScanned");

            bool bAllowForWarehouseAndItem = false;
            // Despite its name, the variable holds the item's MultiBinDisabled flag, and it is
            // false when there is no item.
            if (CurrentItem != null) { bAllowForWarehouseAndItem = CurrentItem.MultiBinDisabled; }

            if (UsePallet || bAllowForWarehouseAndItem) //PT: 252386, 175293 - moving BIN prompt if those conditions are met
            {
                if (Fields.IndexOf(binField) < Fields.IndexOf(itemField))
                {
                    binField.ReadOnly = false;
                    Fields.Remove(binField);
                    Fields.Insert(Fields.IndexOf(qtyScannedField), binField);
                }
            }
            else
            {
                int iReorderTo;
                if (AllowInventoryReceiptsBinFirst)
                    iReorderTo = Fields.IndexOf(itemField);
                else
                    iReorderTo = Fields.IndexOf(qtyScannedField);

                // The target index is read before Bin is removed. Bin sits after the target, so
                // removing it does not shift the target, and the insert lands just before it.
                if (Fields.IndexOf(binField) > iReorderTo)
                {
                    binField.ReadOnly = false;
                    Fields.Remove(binField);
                    Fields.Insert(iReorderTo, binField);
                }
            }
        }

        /// <summary>
        /// Converts a scanned quantity into the quantity sent to the server by dividing by
        /// PopulateConversion. The GS1 quantity is used in place of the scan only when the GS1 item
        /// parsed, its quantity is non-zero, the device flag checked here is off and the mode is
        /// NoPromptAndSkip. With PopulateConversion 12, 24 becomes 2. The result is also stored as
        /// the item's print quantity.
        /// </summary>
        public override decimal GetPopulateQty(decimal scannedQty)
        {
            decimal qty = scannedQty;

            //PT: 164344
            if (GS1Barcode == null || !GS1Barcode.ParseItemStatusOK)
                qty = scannedQty / _CurrentUOM.PopulateConversion;
            else if (GS1Barcode.Quantity == 0 || DeviceSettings.HasPrivaTo) //PT: 163956
                qty = scannedQty / _CurrentUOM.PopulateConversion;
            else if (GS1QtyPrompt == GS1QtyPromptType.NoPromptAndSkip)
                qty = GS1Barcode.Quantity / _CurrentUOM.PopulateConversion;
            else
                qty = scannedQty / _CurrentUOM.PopulateConversion;

            CurrentItem.QtyToPrint = qty;
            return qty;
        }
        #region Protected Functions
        /// <summary>
        /// Builds the prompt list in display order, with both Item field variants, and then applies
        /// profile settings. The serial range button exists only with the range mod key. The UOM
        /// field loses its actions when the UOM prompt is off and becomes editable otherwise.
        /// Pallet actions depend on the pallet setup. The batch fields are removed when batches are
        /// off. CurrentField starts at whichever field is first after that.
        /// </summary>
        protected virtual void CreateInputFields()
        {
            if (DeviceSettings.HasModKey("WH_SERIAL_RANGE_RECEIVING"))
            {
                FieldActionSerialRange = new FieldAction("SerialRange",
                 Properties.Resources.Tool_Select_Range, Properties.Resources.Tool_Select_Range_Selected, "Single", "Range", false, ToggleSerialRangeMode);
            }

            // 252392: Toggle Label Option
            _ItemField = new Field(ShowImage)
            {
                Name = "Item",
                Visible = false,
                Label = "Item",
                ReadOnly = false,
                Actions = new List<FieldAction>() {
                        new FieldAction("Enter", Properties.Resources.Tool_Enter, ItemProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
                        DesktopClient.CreatePalletAction(TogglePalletItem, false, "Pallet"),
                        new FieldAction("Send", Properties.Resources.Tool_Process, Post),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint || DeviceSettings.PrinterConfig.AllowPLTPrint, PrintQuantity),
                        new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard),
                        DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt)
                    },
                ContextActions = new List<FieldAction>()
                    {
                        new FieldAction("Review", Properties.Resources.Review_btn, OpenReview)
                    }
            };

            // Used in pallet mode. It has no pallet toggle or scan-item print, but adds a Next
            // action for generating a pallet ID.
            _PalletItemField = new Field(ShowImage)
            {
                Name = "Item",
                Visible = false,
                Label = "Item",
                ReadOnly = false,
                Actions = new List<FieldAction>() {
                    new FieldAction("Enter", Properties.Resources.Tool_Enter, ItemProceed),
                    DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
                    new FieldAction("Send", Properties.Resources.Tool_Process, Post),
                    DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity), //SGA-10797
                    //SGA-10797 - Connect IT: Possible Lookup feature for pallets in Inventory Receipt collection screen
                    DesktopClient.CreateNextBatchAction(DesktopClient.AppHeaderModel.IsLiveMode, NextPallet),
                    new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard),
                    DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt)
                },
                ContextActions = new List<FieldAction>()
                    {
                        new FieldAction("Review", Properties.Resources.Review_btn, OpenReview)
                    }
            };

            //PT: SGA-10797 - Connect IT: Possible Lookup feature for pallets in Inventory Receipt collection screen
            Field Primary = new Field { Name = "Primary", Label = "Primary", Visible = false, ReadOnly = true, Actions = new List<FieldAction>() };


            Fields = new List<Field>() {
                new Field() {
                    // The order of this list is the prompt order. Later code moves Bin, swaps the
                    // Item and Lot entries and removes the batch fields by identity or name.
                    Name = "BatchNo",
                    ReadOnly = false,
                    Visible = true,
                    Label = "Batch #",
                    MaxLength = 5,
                    NeedPadding0 = true,
                    ReadString = "batch number",
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, BatchProceed),
                            DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBatchNumber && DesktopClient.AppHeaderModel.IsLiveMode, BatchLookup),
                            DesktopClient.CreateNextBatchAction(DesktopClient.AppHeaderModel.IsLiveMode, BatchNext),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        }
                },
                 new Field() {
                    Name = "BatchComment",
                    ReadOnly = false,
                    Visible = false,
                    Label = "Comment",
                    MaxLength = 30, AllowsEmpty = true,
                    ReadString = "batch comment",
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, BatchCommentProceed),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        }
                },
                new Field() {
                    Name = "Warehouse",
                    ReadOnly = false,
                    Visible = false,
                    Label = "Warehouse",
                    MaxLength = 3,
                    NeedPadding0 = true,
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, WarehouseProceed),
                            DesktopClient.CreateLookupAction(true, WarehouseLookup),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        }
                },
                new Field() {
                    Name = "PalletType",
                    ReadOnly = false,
                    Visible = false,
                    Label = "Type",
                    MaxLength = 4,
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, PalletTypeProceed),
                            DesktopClient.CreateLookupAction(true, PalletTypeLookup),
                            new FieldAction("Pallet", Properties.Resources.Tool_Item, TogglePalletItem, "Item"),
                            DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPLTPrint, SetLabelType),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        }
                },
                new Field() {
                    Name = "PalletNo",
                    ReadOnly = false,
                    Visible = false,
                    Label = "Pallet No",
                    ReadString = "pallet number",
                    IsWidePrompt = true,
                    MaxLength = DeviceSettings.CurrentCompany.PalletSetup.PalletLength,
                    NeedPadding0 = true,
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, PalletProceed),
                            DesktopClient.CreateLookupAction(true, PalletLookup),
                            new FieldAction("Send", Properties.Resources.Tool_Process, Post),
                            new FieldAction("Pallet", Properties.Resources.Tool_Item, TogglePalletItem, "Item"),
                            DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPLTPrint, SetLabelType),
                            DesktopClient.CreateNextBatchAction(DesktopClient.AppHeaderModel.IsLiveMode, NextPallet),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        },
                    ContextActions = new List<FieldAction>()
                        {
                            new FieldAction("Review", Properties.Resources.Review_btn, OpenReview)
                        }
                },
                new Field() {
                    Name = "PalletDesc",
                    ReadOnly = false,
                    Visible = false,
                    Label = "Description",
                    MaxLength = 15, AllowsEmpty = true,
                    ReadString = "pallet description",
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, PalletDescProceed),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        }
                },
                _ItemField,
                new Field() {
                    Name = "ItemDescription",
                    Visible = false,
                    ReadOnly = true,
                    Actions = new List<FieldAction>()
                },
                Primary,
                new Field()
                {
                    Name = "UOM",
                    Label = "UOM",
                    Visible = false,
                    ReadOnly = true,
                    ReadString = "unit of measure",
                    Actions = new List<FieldAction>() {
                        new FieldAction("Enter", Properties.Resources.Tool_Enter, UOMProceed),
                        DesktopClient.CreateLookupAction(true, UOMLookup)
                        }
                },
                new Field() {
                    Name = "Bin",
                    Visible = false,
                    ReadOnly = false,
                    Label = "Bin",
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, BinProceed),
                            DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber, BinLookup),
                            //252394: PRT ADD to Bin field, So Print can get its value. Added to Bin by default:
                            DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity), //SGQA-11290 From PT: 132354, 158868
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        }
                },
                new Field() {
                    Name = "QtyScanned",
                    Visible = false,
                    ReadOnly = true,
                    Label = "Qty Scanned",
                    Actions = new List<FieldAction>()
                },
                new Field() {
                    Name = "Lot",
                    Visible = false,
                    ReadOnly =  false,
                    Label = "Lot",
                    MaxLength = HasModKey("WH_ACS_30_LOT_SERIAL")?30:15,
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, LotProceed),
                            DesktopClient.CreateNextLotAction(DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptNextLot, GetNextLotSerialNo),
                            DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        }
                },
                new Field() {
                    Name = "VendorLot",
                    Visible = false,
                    ReadOnly =  false,
                    Label = "Vendor Lot",
                    MaxLength = 15, AllowsEmpty = true,
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, VendorLotProceed),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        }
                },
                new Field() {
                    Name = "ExpDate",
                    Visible = false,
                    ReadOnly = false,
                    Label = "Expiration",
                    MaxLength = 10, AllowsEmpty = true,
                    IsDateSelector = DeviceSettings.CurrentProfile.AllowUseCalendarWidget,
                    ReadString = "expiration Date",
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, ExpDateProceed),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        },
                    ContextActions = new List<FieldAction>()
                        {
                            new FieldAction("Skip Date", Properties.Resources.DelItem_btn, SkipExpirationDate)
                        }
                },
                new Field() {
                    Name = "Quantity",
                    Visible = false,
                    ReadOnly = false,
                    Label = "Quantity",
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, QuantityProceed),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        }
                },
                new Field() {
                    Name="Serial",
                    Visible = false,
                    ReadOnly = false,
                    Label = "Serial",
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, SerialProceed),
                            DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptNextLot ? new FieldAction("Next", Properties.Resources.Tool_Next, GetNextLotSerialNo) : null,
                            FieldActionSerialRange,
                            new FieldAction("Send", Properties.Resources.Tool_Process, Post),
                            DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        },
                    ContextActions = new List<FieldAction>()
                        {
                            new FieldAction("Review", Properties.Resources.Review_btn, OpenReview)
                        }
                },
                new Field()
                {
                    Name = "EndSerial",
                    Visible = false,
                    ReadOnly = true,
                    Label = "End Serial",
                     Actions = new List<FieldAction>()
                },
                 new Field()
                {
                    Name = "RangeQuantity",
                    Visible = false,
                    ReadOnly = false,
                    NumericOnly = true,
                    Label = "Quantity",
                    TextChangedAction = (sender, args) => ComputeEndingSerialNumber(sender, args),
                    Actions = new List<FieldAction>() {
                            new FieldAction("Enter", Properties.Resources.Tool_Enter, RangeQuantityProceed),
                            new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                        }
                }
            };


            // Profile-based adjustments apply only when the user has a WMS profile.
            if (DeviceSettings.CurrentUser.WMSProfile != null)
            {
                if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptsDoPromptUOM == 0)
                {
                    // Clearing the UOM actions leaves a display-only field, which matches the
                    // ItemProceedAsync path that skips the UOM prompt.
                    GetField("UOM").Actions.Clear();
                }
                else
                {
                    GetField("UOM").ReadOnly = false;
                }
                // 252388: If the Use Pallet Prompt is Checked and
                SetupPalletReceiptUse(DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.HasInvReceivePallet);

                // Removing both batch fields makes Warehouse the first prompt.
                if (!DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptsBatches || !BatchSettingsRepository.BatchEnabledForInventory)
                {
                    Fields.Remove(GetField("BatchNo"));
                    Fields.Remove(GetField("BatchComment")); //PT: 156642
                }
            }
            GetField("ExpDate").ShowCalendarWidget = DeviceSettings.CurrentProfile.AllowUseCalendarWidget;
            // Without the calendar widget, the expiration date is typed as numbers only.
            GetField("ExpDate").NumericOnly = !GetField("ExpDate").ShowCalendarWidget;

            // The first field remaining after the removals above becomes the starting prompt.
            CurrentField = Fields[0];
        }

        /// <summary>
        /// Sets the UOM field to the item's purchase UOM with neutral conversions. CurrentAliasCode
        /// must already be set, because it decides alias conversion. Alias conversion needs a
        /// non-empty alias code, a Valuation without "6", an alias description and an AliasQty
        /// other than 1. Any exception is ignored and the purchase UOM is kept.
        /// </summary>
        protected void SetAliasUOM(ItemInfoSet item)
        {
            try
            {
                Type iType = item.GetType();
                CurrentField = GetField("UOM");

                _CurrentUOM = new UnitOfMeasure()
                {
                    UOM = item.PurchaseUnitOfMeasure,
                    UOMType = UnitOfMeasure.Type.Purchase,
                    ConversionFactor = item.PurchaseUMConvFctr,
                    DisplayConversion = 1,
                    PopulateConversion = 1
                };
                CurrentField.Value = CurrentUOM = _CurrentUOM.UOM;

                // Reflection confirms the alias properties exist on the runtime item type before
                // they are read.
                if (iType.GetProperty("AliasDescription") != null
                 && iType.GetProperty("AliasQty") != null
                 && item.AliasQty != 1)
                {
                    UseAliasConversionQty = (!CurrentAliasCode.Equals(string.Empty)
                                             && !CurrentItem.Valuation.Contains("6")
                                             && !item.AliasDescription.NullToEmptyString().Equals(string.Empty));
                }
                else
                {
                    UseAliasConversionQty = false;
                }

                if (UseAliasConversionQty)
                {
                    CurrentField.Value = item.AliasDescription;
                    _CurrentUOM.ConversionFactor = item.AliasQty;
                    // With AliasQty 12 and UomEachQty 1, DisplayConversion is 1/12 and
                    // PopulateConversion is 12. GetPopulateQty then turns 24 scanned into 2.
                    _CurrentUOM.DisplayConversion = item.UomEachQty / _CurrentUOM.ConversionFactor;
                    _CurrentUOM.PopulateConversion = item.AliasQty / item.UomEachQty;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sets the print icon for the screen and for both Item field variants, so swapping the
        /// Item field keeps the icon state.
        /// </summary>
        protected void TogglePrintButton(bool state)
        {
            DesktopClient.SetPrintIcon(state);
            DesktopClient.SetPrintIcon(state, new List<Field>() { _ItemField, _PalletItemField });
        }

        /// <summary>
        /// Passes the current batch to the review screen through the shared Settings dictionary,
        /// adding or overwriting the key. The input is cleared, and the review runs for the current
        /// warehouse.
        /// </summary>
        public override void OpenReview()
        {
            if (DesktopClient.Settings.ContainsKey("BatchNo"))
            {
                DesktopClient.Settings["BatchNo"] = BatchNo;
            }
            else
            {
                DesktopClient.Settings.Add("BatchNo", BatchNo);
            }
            CurrentField.Value = ""; DesktopClient.activeTextBox.Text = "";
            DesktopClient.RunApplication("InventoryReceiptReview", "Warehouse", DeviceSettings.CurrentWarehouseCode);
        }

        /// <summary>
        /// Builds fresh label data for the last receipt based on PrintLabelMethod. Item data takes
        /// the printer setup from the profile, the current item, UOM, bin, lot or serial, batch,
        /// pallet ID and expiration. Pallet data needs CurrentPallet to be set. Both use
        /// CurrentItem.QtyToPrint, which GetPopulateQty sets, and start with LabelsQty 0.
        /// </summary>
        protected void AddPrintDataToCache(string lotSerialNo, int rangeQty = 0)
        {
            if (PrintLabelMethod == PrintLabelType.Item || PrintLabelMethod == PrintLabelType.Both)
            {
                ITPrintData = new ITPrintData();
                ITPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.InvPrintDirectorID.NullToEmptyString().Trim();
                ITPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.InvPrinterName.NullToEmptyString().Trim();
                ITPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.InvLabelFileName.NullToEmptyString().Trim();
                ITPrintData.LabelsQty = 0;
                ITPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
                ITPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                ITPrintData.WarehouseCode = DeviceSettings.CurrentWarehouseCode.NullToEmptyString();
                ITPrintData.ItemCode = ITPrintData.PalletItem = CurrentItem.ItemCode;
                ITPrintData.ItemDescription = CurrentItem.ItemCodeDesc;
                ITPrintData.UOM = this.CurrentUOM;
                ITPrintData.BinLocation = CurrentBinCode.NullToEmptyString();
                ITPrintData.LotSerial = lotSerialNo;
                ITPrintData.Quantity = ITPrintData.PalletQty = CurrentItem.QtyToPrint;
                ITPrintData.RangeQty = rangeQty;
                ITPrintData.BatchNo = BatchNo;
                AddGS1DataForPrint(PrintTransType.INV); //PT: 158868
                // A missing pallet gives an empty pallet number on the item label.
                ITPrintData.PalletNo = CurrentPallet?.PalletID ?? string.Empty; //PT:219440
                ITPrintData.Expiration = (_ExpirationDate == null) ? "" : _ExpirationDate.Value.ToShortDateString();//PT: 164344
            }

            if (PrintLabelMethod == PrintLabelType.Pallet
             || PrintLabelMethod == PrintLabelType.Both)
            {
                PltPrintData = new PalletPrintData();
                PltPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.PltPrintDirectorID.NullToEmptyString().Trim();
                PltPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.PltPrinterName.NullToEmptyString().Trim();
                PltPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.PltLabelFileName.NullToEmptyString().Trim();
                PltPrintData.LabelsQty = 0;
                PltPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
                PltPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                PltPrintData.WarehouseCode = DeviceSettings.CurrentWarehouseCode.NullToEmptyString();
                PltPrintData.PalletNo = CurrentPallet.PalletID;
                PltPrintData.PalletItem = CurrentItem.ItemCode;
                PltPrintData.BinLocation = CurrentBinCode.NullToEmptyString();
                PltPrintData.ItemDescription = CurrentItem.ItemCodeDesc;
                PltPrintData.PalletQty = CurrentItem.QtyToPrint;
                AddGS1DataForPrint(PrintTransType.PLT); //PT: 158868
            }
        }

        /// <summary>
        /// Synchronous wrapper for the field action. The async work is started and not awaited.
        /// </summary>
        public void SetLabelType()
        {
            SetLabelTypeAsync();
        }

        /// <summary>
        /// Chooses which labels print and sets the method to Prompt. When only one label type is
        /// allowed, a yes or no question enables it, and "no" sets the method to NotDefined. When
        /// both are allowed, a four-button dialog maps Yes to Pallet, OK to Item, No to Both and
        /// Retry to off, and the print icon is updated.
        /// </summary>
        public virtual async Task SetLabelTypeAsync()
        {
            DeviceSettings.PrinterConfig.PrintMethod = LabelPrintMethod.Prompt;
            //135662 - Printing Ability Determined by Company
            if (!DeviceSettings.PrinterConfig.AllowINVPrint && DeviceSettings.PrinterConfig.AllowPLTPrint)
            {
                if (await DesktopClient.ShowMessageBoxAsync("Label Printing",
                    "Would you like to enable Pallet Labels to be printed?\n\nNote: Quantity of labels will need to be provided after each entry.", true) == DialogResult.Yes)
                {
                    PrintLabelMethod = PrintLabelType.Pallet;
                }
                else
                {
                    DeviceSettings.PrinterConfig.PrintMethod = LabelPrintMethod.NotDefined;
                }
            }
            else if (DeviceSettings.PrinterConfig.AllowINVPrint && !DeviceSettings.PrinterConfig.AllowPLTPrint)
            {
                if (await DesktopClient.ShowMessageBoxAsync("Label Printing",
                    "Would you like to enable Item Labels to be printed?\n\nNote: Quantity of labels will need to be provided after each entry.", true) == DialogResult.Yes)
                {
                    PrintLabelMethod = PrintLabelType.Item;
                }
                else
                {
                    DeviceSettings.PrinterConfig.PrintMethod = LabelPrintMethod.NotDefined;
                }
            }
            else
            {
                switch (await DesktopClient.ShowMessageBoxOptionsAsync("What type of Label would you like to have printed?\n\nNote: Quantity of labels will need to be provided after each entry.",
                "Pallet", "Items", "Both", "Cancel"))
                {
                    case DialogResult.Yes:
                        PrintLabelMethod = PrintLabelType.Pallet;
                        TogglePrintButton(true);
                        break;
                    case DialogResult.OK:
                        PrintLabelMethod = PrintLabelType.Item;
                        TogglePrintButton(true);
                        break;
                    case DialogResult.No:
                        PrintLabelMethod = PrintLabelType.Both;
                        TogglePrintButton(true);
                        break;
                    case DialogResult.Retry:
                        DeviceSettings.PrinterConfig.PrintMethod = LabelPrintMethod.NotDefined;
                        TogglePrintButton(false);
                        break;
                }
            }
            DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField);
        }

        /// <summary>
        /// Refills the actions of whichever field sits in the Item slot, in place. The pallet
        /// toggle is included only when enable is true. The print action here depends only on item
        /// printing.
        /// </summary>
        protected void SetupPalletReceiptUse(bool enable)
        {
            Fields[Fields.IndexOf(GetField("Item"))].Actions.Clear();
            List<FieldAction> itemActions = new List<FieldAction>();

            if (enable)
            {
                itemActions = new List<FieldAction>() {
                        new FieldAction("Enter", Properties.Resources.Tool_Enter, ItemProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
                        DesktopClient.CreatePalletAction(TogglePalletItem, false, "Pallet"),
                        new FieldAction("Send", Properties.Resources.Tool_Process, Post),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
                        new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard),
                        DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt)
                    };
            }
            else
            {
                itemActions = new List<FieldAction>() {
                        new FieldAction("Enter", Properties.Resources.Tool_Enter, ItemProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
                        new FieldAction("Send", Properties.Resources.Tool_Process, Post),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
                        new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard),
                        DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt)
                    };
            }

            Fields[Fields.IndexOf(GetField("Item"))].Actions.AddRange(itemActions);
        }

        /// <summary>
        /// async void wrapper so the toggle can be used as a field action. Exceptions from the
        /// toggle are shown in a message titled with the screen title.
        /// </summary>
        protected async void TogglePalletItem()
        {
            try
            {
                await TogglePalletItemAsync();
            }
            catch (Exception ex)
            {
                await DesktopClient.ShowMessageBoxAsync($"{Title} Error", ex.Message);
            }
        }

        /// <summary>
        /// Toggle between Pallet mode and Item mode
        /// </summary>
        protected async Task TogglePalletItemAsync()
        {
            // Switches between pallet and item receiving. Pallet mode uses the pallet Item field,
            // takes the print actions off Bin, Lot and Serial, loads the pallet types and goes to
            // the Type prompt. Item mode restores the normal field and actions, clears the pallet
            // and its label data and goes to Bin or Item. Both modes then reorder the Bin field
            // and activate the chosen field.
            UsePallet = !UsePallet;
            _IsNextPallet = false;

            if (UsePallet)
            {
                // Replacing the list entry swaps the whole field object, so both variants keep
                // their own action lists.
                Fields[Fields.IndexOf(GetField("Item"))] = _PalletItemField;
                GetField("Item").Visible = false; GetField("Bin").Visible = false;
                // PT: SGA-10567 - Pallet receipt/issue should show pallet type lookup list after toggle button is pushed
                CurrentField = GetField("PalletType");
                //135662 - Available printing determined by Company - preventing scenario where Pallet is not on but User is collecting Pallet on Inventory Receipt
                if (DeviceSettings.PrinterConfig.AllowPLTPrint)
                {
                    // Pallet labels are chosen when the company allows them, and item labels
                    // otherwise.
                    PrintLabelMethod = PrintLabelType.Pallet;
                }
                else
                {
                    PrintLabelMethod = PrintLabelType.Item;
                }
                GetField("Bin").Actions.RemoveAll(a => a.Name.ToLower().Contains("print"));
                Fields[Fields.IndexOf(GetField("Lot"))] = this.CreateLotField(LotProceed, false, DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptNextLot);
                GetField("Serial").Actions.RemoveAll(a => a.Name.ToLower().Contains("print"));
                //135662 KEY ADDITION - end

                //PT: SGA-10797 - Connect IT: Possible Lookup feature for pallets in Inventory Receipt collection screen
                await GetPalletTypeLookupAsync();
                // With a single pallet type, it is filled in and accepted at once. Otherwise the
                // company default type, if any, is filled in.
                if (_PalletTypeRepository.RecordList.Count == 1)
                {
                    CurrentField.Value = _PalletTypeRepository.RecordList[0].PalletType;

                    DesktopClient.SetInputText(CurrentField.Value);
                    await PalletTypeProceedAsync();
                }
                else
                {
                    if (DeviceSettings.CurrentCompany.PalletSetup != null
                    && !DeviceSettings.CurrentCompany.PalletSetup.PalletType.IsNullOrEmpty())
                    {
                        CurrentField.Value = DeviceSettings.CurrentCompany.PalletSetup.PalletType;
                    }
                    else { CurrentField.Value = string.Empty; }
                }
            }
            else
            {
                Fields[Fields.IndexOf(GetField("Item"))] = _ItemField;

                //135662 - Resetting the PrintLabel Method - Printing is on and prompting when the prompt is not allowed
                PrintLabelMethod = PrintLabelType.Item;

                GetField("PalletType").Visible = false;
                GetField("PalletNo").Visible = false;
                GetField("Bin").Actions.Clear();
                // The Bin actions are rebuilt with an item print action, because pallet mode
                // removed it.
                GetField("Bin").Actions = new List<FieldAction>() {
                    new FieldAction("Enter", Properties.Resources.Tool_Enter, BinProceed),
                    DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber, BinLookup),
                    DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
                    new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                };

                //PT: 252445 - Turning off prompt when the printer is off and update lot to allow Print Toggle
                Fields[Fields.IndexOf(GetField("Lot"))] = this.CreateLotField(LotProceed, DeviceSettings.PrinterConfig.AllowINVPrint, DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptNextLot);

                GetField("Serial").Actions.Clear();
                GetField("Serial").Actions = new List<FieldAction>() {
                    new FieldAction("Enter", Properties.Resources.Tool_Enter, SerialProceed),
                    DeviceSettings.CurrentUser.WMSProfile.AllowInventoryReceiptNextLot ? new FieldAction("Next", Properties.Resources.Tool_Next, GetNextLotSerialNo) : null,
                    FieldActionSerialRange,
                    DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
                    new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                };

                // Dropping the pallet and its label data stops pallet labels from printing in item
                // mode.
                CurrentPallet = null; PltPrintData = null;

                // AllowInventoryReceiptsBinFirst can be true here because UsePallet and
                // CurrentPallet are now cleared.
                if (AllowInventoryReceiptsBinFirst)
                {
                    CurrentField = GetField("Bin"); CurrentField.ReadOnly = false;
                    GetField("Item").Visible = false;
                }
                else
                {
                    CurrentField = GetField("Item");
                    GetField("Bin").Visible = false;
                }
                CurrentField.Value = string.Empty;
            }
            // Both modes reorder the Bin field after UsePallet changes, because the order depends
            // on it.
            RearrangeItemBinFields();
            CurrentField.Visible = true;

            //PT: SGQA-16377 - Toggle Issue.
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Get list of pallet types
        /// </summary>
        protected async Task GetPalletTypeLookupAsync()
        {
            // Loads the company's pallet types into _PalletTypeRepository. The cache is emptied
            // first, so after any failure it stays empty and PalletTypeLookupAsync loads it again
            // next time.
            Lookup<PalletInfoSet> oResponse = new Lookup<PalletInfoSet>();
            _PalletTypeRepository = new Lookup<PalletInfoSet>();

            try
            {
                oResponse = await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(string.Format("Pallet/PalletTypeLookup?companyCode={0}",
                                DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()),
                                "Please wait. Loading pallet types...");

                if (oResponse == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while loading pallet types.", false);
                    return;
                }
                if (oResponse.ErrorDescription != null && (!string.IsNullOrEmpty(oResponse.ErrorDescription)))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                    return;
                }
                if (oResponse.RecordList.Count == 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "No pallet types have been found.", false);
                    return;
                }
                _PalletTypeRepository = oResponse;
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - GetPalletTypeLookupAsync", string.Format("Error raised: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Returns the server's answer for one pallet type. After an exception the empty Lookup
        /// created at the start is returned instead of null.
        /// </summary>
        protected async Task<Lookup<PalletInfoSet>> ValidatePalletTypeAsync(string type)
        {
            Lookup<PalletInfoSet> oResponse = new Lookup<PalletInfoSet>();
            try
            {
                oResponse = await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(
                       string.Format("Pallet/ValidatePalletType?palletType={0}&companyCode={1}",
                       type.ToUrlFriendly(),
                       DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()),
                       "Please wait. Validating pallet type...");
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - ValidatePalletTypeAsync", string.Format("Error raised: {0}", ex.Message));
            }
            return oResponse;
        }

        /// <summary>
        /// Get list of pallets
        /// </summary>
        protected virtual async Task<Lookup<PalletLookup>> GetPalletLookupAsync()
        {
            // Returns pallets listed under the PalletAssembly transaction code. After an exception
            // the empty Lookup created at the start is returned.
            Lookup<PalletLookup> oResponse = new Lookup<PalletLookup>();
            try
            {
                oResponse = await DesktopClient.GetJsonAsync<Lookup<PalletLookup>>(string.Format("Pallet/PalletLookup?tranCode={0}&companyCode={1}",
                                (int)ExtensionMethod.TransactionCode.PalletAssembly,
                                DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()),
                                "Please wait. Loading pallets...");
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - GetPalletLookupAsync", string.Format("Error raised: {0}", ex.Message));
            }
            return oResponse;
        }

        /// <summary>
        /// Checks a pallet ID for the given transaction code. After an exception the empty Lookup
        /// created at the start is returned.
        /// </summary>
        protected async Task<Lookup<PalletInfoSet>> ValidatePalletAsync(string palletID, short tranCode)
        {
            Lookup<PalletInfoSet> oResponse = new Lookup<PalletInfoSet>();
            try
            {
                oResponse = await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(
                      string.Format("Pallet/ValidatePallet?palletID={0}&tranCode={1}&companyCode={2}",
                      palletID.ToUrlFriendly(),
                      tranCode,
                      DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()),
                      "Please wait. Validating  pallet...");
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - ValidatePalletAsync", string.Format("Error raised: {0}", ex.Message));
            }
            return oResponse;
        }

        /// <summary>
        /// Asks for the next counter value for CurrentPallet's type using the device's current
        /// company code. After an exception the empty ResponseSet is returned.
        /// </summary>
        protected async Task<ResponseSet> GetNextPalletAsync()
        {
            ResponseSet oResponse = new ResponseSet();
            try
            {
                oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(
                            string.Format("Pallet/GetNextPalletByType?palletType={0}&companyCode={1}",
                            CurrentPallet.PalletType.ToUrlFriendly(),
                            DeviceSettings.CurrentCompanyCode.ToUrlFriendly()),
                            "Please wait. Generating next pallet...");
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - GetNextPalletAsync", string.Format("Error raised: {0}", ex.Message));
            }
            return oResponse;
        }

        /// <summary>
        /// Creates the generated pallet on the server with the current warehouse, the validated bin
        /// and the pallet ID, type and description. It is called from BinProceedAsync while
        /// _IsNextPallet is set.
        /// </summary>
        protected async Task<ResponseSet> AddNextPalletAsync()
        {
            ResponseSet oResponse = new ResponseSet();
            //PT: SGA-10797 - Connect IT: Possible Lookup feature for pallets in Inventory Receipt collection screen
            try
            {
                oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(
                            string.Format("Pallet/CreateNewPallet?warehouseCode={0}&binID={1}&companyCode={2}&palletId={3}&palletType={4}&palletDesc={5}",
                            DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                            CurrentBinCode.ToUrlFriendly(),
                            DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                            CurrentPallet.PalletID.ToUrlFriendly(),
                            CurrentPallet.PalletType.ToUrlFriendly(),
                            CurrentPallet.PalletDesc.NullToEmptyString().ToUrlFriendly()),
                            "Please wait. Creating pallet...");
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InventoryReceiptApplication - AddNextPalletAsync", string.Format("Error raised: {0}", ex.Message));
            }
            return oResponse;
        }
        #endregion
        /// <summary>
        /// Unsubscribes itself, so each print registers the handler only once. It drops the cached
        /// item label so it cannot be printed twice, then re-activates the current prompt.
        /// </summary>
        protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, EventArgs e)
        {
            DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
            ITPrintData = null;
            DesktopClient.ActivateInputFor(CurrentField);
        }
    }
}
