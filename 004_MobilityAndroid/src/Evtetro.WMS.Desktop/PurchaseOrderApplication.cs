/*
 * Drives the purchase-order receiving screen: each handler reads the active input, checks it with
 * the server, updates shared state such as BatchNo, PONumber, CurrentPurchaseOrder, CurrentItem
 * and CurrentPallet, and then moves CurrentField to the next prompt. Init must run first, because
 * it builds the input fields that every later GetField call depends on. The usual path goes from
 * the batch handlers to PONumber. POProceedAsync then either opens the vendor invoice prompt or
 * calls SetInputAfterPOAsync. That method locks the header record and sends the cursor to Bin,
 * Item or the pallet prompts. Receiving a quantity or serial ends in QuantitySerialProceedAsync,
 * which caches label data, picks the next field and may print.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Evtetro.Common;

namespace Evtetro.WMS.Desktop
{
    public partial class PurchaseOrderApplication : EvtetroApplication
    {
        /// <summary>
        /// Copied from CurrentPurchaseOrder.UseMultiBin in POProceedAsync. When it is false,
        /// GetNextLotSerialNoAsync refuses the multi-bin next-lot request and the Primary field
        /// stays read-only.
        /// </summary>
        protected bool _UseMultiBin;
        /// <summary>
        /// Batch service used by BatchProceedAsync and BatchLookupAsync. POLookupAsync declares a
        /// local of the same name and a different type, which hides this field inside that method.
        /// </summary>
        protected PurchaseOrderService _service;
        /// <summary>
        /// Taken from the input in POProceedAsync. It is then reused in the server URLs, the header
        /// lock and the picture file name.
        /// </summary>
        protected string PONumber = "";
        /// <summary>
        /// Cleared by Init and POLookupAsync so that no earlier search results carry over.
        /// </summary>
        protected SortableBindingList<PurchaseOrderLookup> _orders = new SortableBindingList<PurchaseOrderLookup>();
        protected Lookup<PalletInfoSet> _PalletTypeRepository = new Lookup<PalletInfoSet>();
        /// <summary>
        /// Passed as InvoiceNo when the header record is locked (null becomes empty). It is reset
        /// to empty when the entered PO has no lines.
        /// </summary>
        protected string CurrentVendorInvoiceNo = string.Empty;

        /// <summary>
        /// Line being received. Its Valuation string is tested for "5" (lot) and "6" (serial).
        /// POProceedAsync clears it, and QuantitySerialProceedAsync clears it while a pallet is
        /// active.
        /// </summary>
        public POItemLines CurrentItem;

        protected Field _ItemField;
        protected Field _PalletItemField;
        protected Field _binField;
        protected bool _IsNextPallet;
        protected bool RememberCurrentItem;

        /// <summary>
        /// Default screen in OneByOne mode. It creates the batch service and starts with an empty
        /// action list.
        /// </summary>
        public PurchaseOrderApplication()
            : base("Purchase Order", "Receiving", ApplicationMode.OneByOne)
        {
            _service = new PurchaseOrderService();
            Actions = new List<FieldAction>();
        }

        /// <summary>
        /// Lets derived screens supply their own title, key and mode while keeping the same service
        /// and empty action list.
        /// </summary>
        public PurchaseOrderApplication(string title, string key, ApplicationMode mode)
            : base(title, key, mode)
        {
            _service = new PurchaseOrderService();
            Actions = new List<FieldAction>();
        }

        /// <summary>
        /// The base Init runs first so base state exists before the profile settings and
        /// transaction code are applied here.
        /// </summary>
        public async override Task Init(string firstField = null, string firstFieldValue = null)
        {
            await base.Init(firstField, firstFieldValue);

            // Scan-each permission comes from the user's WMS profile, while the scan-each option
            // flag comes from the device's current profile.
            this.ShowsScanEach = DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderScanningInEaches;
            this.ShowsScanEachOption = DeviceSettings.CurrentProfile.AllowPurchaseOrderScanEachOptions;

            this.TranCode = ExtensionMethod.TransactionCode.PurchaseOrder;
            this.GS1QtyPrompt = (GS1QtyPromptType)DeviceSettings.CurrentProfile.AllowQuantityFromGS1Scan;
            // A company with a null ERP code is sent as an empty companyCode parameter. The user
            // code is used as it is.
            this.PostUrl = string.Format("POOrder/ProceedPOTran?userID={0}&companyCode={1}",
                                            DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
                                            ((DeviceSettings.CurrentCompany.ERPCode == null) ? "" : DeviceSettings.CurrentCompany.ERPCode).ToUrlFriendly());

            // Fields must exist before PONumber is reset below and before input is activated.
            CreateInputFields();

            // Each fresh start drops pallet mode, the expiration date, serial range mode and
            // earlier lookup results, and defaults printing to item labels.
            this.UsePallet = false;
            this._ExpirationDate = null;
            this._orders.Clear();
            this.GetField("PONumber").Value = "";
            this.IsSerialRangeMode = false;
            this.PrintLabelMethod = PrintLabelType.Item;

            await Task.Delay(100);

            DesktopClient.ActivateInputFor(CurrentField);

            // Vendor lot and expiration-date fields are checked only when the device reports that
            // feature.
            if (DeviceSettings.HasVendorLotExpirationDate)
            {
                this.CheckForVendorLotExpDateFields();
            }
        }


        /// <summary>
        /// Runs after a quantity or serial is accepted for CurrentItem. Label data is cached by
        /// valuation: neither "5" nor "6" caches an empty string, "5" caches the lot code, and "6"
        /// caches the serial except in serial range mode. A valuation holding both caches both.
        /// </summary>
        public async override Task QuantitySerialProceedAsync(CurrentItemModel currentItem)
        {
            DisplayQuantities("QuantitySerialProceedAsync");

            String sLabelData = String.Empty;

            // MI & W1 = not show
            if (!this.CurrentItem.Valuation.Contains("5") && !this.CurrentItem.Valuation.Contains("6")) { this.AddPrintDataToCache(sLabelData, 0); }

            // MI & W1 = Lot
            if (this.CurrentItem.Valuation.Contains("5"))
            {
                sLabelData = this.CurrentLotCode;
                this.AddPrintDataToCache(sLabelData, 0);
            }
            // MI & W1 = Serial
            if (this.CurrentItem.Valuation.Contains("6"))
            {
                sLabelData = this.CurrentSerial;

                if (!this.IsSerialRangeMode)
                {
                    this.AddPrintDataToCache(sLabelData, 0);
                }
            }

            // Shows the line's running count, formatted with the device digit pattern.
            this.GetField("QtyScanned").Value = this.CurrentItem.QtyScanned.ToString(DeviceSettings.DigitPattern);

            // Catch-weight lines show both the weight and the quantity totals.
            if (this.CurrentItem.IsCatchWeight == true)
            {
                this.GetField("WeightScanned").Visible = true;
                this.GetField("WeightScanned").Value = this.WeightScanned.ToString(DeviceSettings.DigitPattern);
                this.GetField("QtyScanned").Visible = true;
            }

            // Picks the next field in priority order: scan-each goes back to Item, a covered
            // quantity (for example 10 scanned of 10 ordered) goes to Item, range mode goes to
            // Serial, and a non-serial line goes to Item. A serial line outside range mode that is
            // not yet covered keeps the current field.
            if (this.ScanEachItem == true || (this.CurrentItem.Valuation.Contains("6") && this.ScanEach == true))
            {
                this.GetField("QtyScanned").Visible = true;
                CurrentField = this.GetField("Item");
                this.AdjustVisibleFields("Item");
            }
            else if (this.CurrentItem.QtyScanned >= this.CurrentItem.QuantityOrdered)
            {
                // quantity covered - send cursor back to item field
                CurrentField = this.GetField("Item");
                //Fix to execute triggers again 
                DesktopClient.activeTextBox.Handled = true;
                this.AdjustVisibleFields("Item");
            }
            else if (IsSerialRangeMode)
            {
                CurrentField = this.GetField("Serial");
                this.AdjustVisibleFields("Serial");
            }
            else if (!this.CurrentItem.Valuation.Contains("6"))
            {
                CurrentField = this.GetField("Item");
                this.AdjustVisibleFields("Item");
            }
            // An active pallet overrides the choice above. It returns to PalletNo when the profile
            // or the WH_RBO_PALLETS key asks for it, otherwise to Item. It also drops CurrentItem
            // so the next scan starts a new line.
            if (this.CurrentPallet != null)
            {
                if (DeviceSettings.CurrentProfile.ReceivingReturnsToPalletPrompt
                    || DeviceSettings.HasModKey("WH_RBO_PALLETS"))
                {
                    CurrentField = this.GetField("PalletNo");
                }
                else
                {
                    CurrentField = this.GetField("Item");
                }

                this.CurrentItem = null;
                this.AdjustVisibleFields(CurrentField);
            }

            // The chosen field and the input box are both emptied. The input text is cleared after
            // a 200 ms wait following activation.
            CurrentField.Value = "";
            DesktopClient.ActivateInputFor(CurrentField.Name);

            await Task.Delay(200);
            await DesktopClient.SetInputTextAsync(string.Empty);

            // Only the Auto and Prompt print methods print here. Any other method leaves the
            // cached label data unprinted.
            if ((DeviceSettings.PrinterConfig.PrintMethod == DataAccess.PrintConfig.LabelPrintMethod.Auto)
                || (DeviceSettings.PrinterConfig.PrintMethod == DataAccess.PrintConfig.LabelPrintMethod.Prompt))
            {
                await DoPrintAsync();
            }
        }


        public async override Task TakePictureAsync()
        {
            // The file name combines the PO number with the local time, so each picture for the
            // same PO gets its own name.
            await DesktopClient.TakeAPictureAsync(string.Format("PO{0}_ITEM_{1}.jpg", PONumber, DateTime.Now.ToString("yyyyMMddhhmmss")));
        }


        /// <summary>
        /// Fetches a lot or serial number from one of two sources. If the user profile allows
        /// next-lot, the number is generated per item. Otherwise, if the device has the multi-bin
        /// next-lot key, it is generated per PO, and only for multi-bin orders. Each source returns
        /// early with a message on a null response, an error description or an empty value.
        /// </summary>
        public async override Task GetNextLotSerialNoAsync()
        {
            try
            {
                ResponseSet oResponse = new ResponseSet();

                if (DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderNextLot)
                {
                    // The item-based request waits up to 60 seconds behind a busy message.
                    oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(
                                                        string.Format("IMRcptItem/GetNextLotSerialNo?itemCode={0}&companyCode={1}",
                                                        this.CurrentItem.ItemCode.ToUrlFriendly(),
                                                        Evtetro.WMS.Desktop.Services.DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
                                                        "Please wait. Retrieving next Lot/Serial number...",
                                                        true,
                                                        60,
                                                        CompressionRequestMode.DefaultCompression);

                    if (oResponse == null)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while retrieving next Lot/Serial number.", false, false, false);
                        return;
                    }

                    if (oResponse.ErrorDescription != null && !oResponse.ErrorDescription.IsNullOrEmpty())
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false, false, false);
                        return;
                    }

                    if (oResponse.StringValue.IsNullOrEmpty())
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", "Next Lot/Serial number has not been received. Please try again or scan it manually.", false, false, false);
                        return;
                    }
                }
                else if (DeviceSettings.HasMBNextLot)
                {
                    if (!this._UseMultiBin)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error",
                            "You cannot use this Next Lot feature because it has been designed for Multi-Bin systems only.", false, false, false);
                        return;
                    }

                    // The multi-bin request is keyed by PO number, not item, and a null company
                    // code is sent as empty.
                    oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(
                                                            string.Format("POOrder/GetNextMBLotNo?purchaseOrderNo={0}&companyCode={1}",
                                                            this.PONumber.ToUrlFriendly(),
                                                            ((DeviceSettings.CurrentCompany.ERPCode == null) ? "" : DeviceSettings.CurrentCompany.ERPCode).ToUrlFriendly()),
                                                            "Please wait. Retrieving next Lot number...",
                                                            true,
                                                            60,
                                                            CompressionRequestMode.DefaultCompression);

                    if (oResponse == null)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while retrieving next Lot number.", false, false, false);
                        return;
                    }

                    if (oResponse.ErrorDescription != null && !oResponse.ErrorDescription.IsNullOrEmpty())
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false, false, false);
                        return;
                    }

                    if (oResponse.StringValue.IsNullOrEmpty())
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", "Next Lot number has not been received. Please try again or scan it manually.", false, false, false);
                        return;
                    }
                }

                // MI & W1 = Lot
                if (this.CurrentItem.Valuation.Contains("5"))
                {
                    this.CurrentLotCode = oResponse.StringValue;
                    this.CurrentField = this.GetField("Lot");
                    DesktopClient.ActivateInputFor(this.CurrentField.Name);
                    DesktopClient.SetInputText(this.CurrentLotCode);
                    await this.LotProceedAsync();
                }

                // MI & W1 = Serial
                if (this.CurrentItem.Valuation.Contains("6"))
                {
                    this.GetField("QtyScanned").Visible = true;
                    this.GetField("QtyScanned").Value = this.QtyScanned.ToString(DeviceSettings.DigitPattern);
                    this.CurrentSerial = oResponse.StringValue;
                    this.CurrentField = this.GetField("Serial");
                    DesktopClient.ActivateInputFor(this.CurrentField.Name);
                    DesktopClient.SetInputText(this.CurrentSerial);
                    await this.SerialProceedAsync();
                }

                // Scan-each quantities are applied after the proceed calls. Focus is then restored
                // unless the cursor is on Quantity or scan-each by item is active.
                this.SetQuantityForScanEach(this.CurrentItem.ItemCode);

                if (!this.ScanEachItem && !this.CurrentField.Name.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))
                {
                    DesktopClient.ActivateInputFor(this.CurrentField.Name);
                }

                this.SetQuantityForScanEachItem();
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("PurchaseOrderApplication - GetNextLotSerialNoAsync", string.Format("Error raised: {0}", ex.Message), String.Empty);
            }
        }


        /// <summary>
        /// Validates the typed batch number with the screen locked. An error description stops with
        /// a message and keeps focus on the batch field. After acceptance the cursor moves to
        /// BatchComment or PONumber.
        /// </summary>
        public async override Task BatchProceedAsync()
        {
            BatchNo = CurrentField.Value = DesktopClient.GetInputText();

            DesktopClient.LockScreen("Loading... Please wait", true);
            ResponseSet resp = await this._service.ValidatePOBatchNumberAsync(BatchNo);
            DesktopClient.UnlockScreen();

            if(!resp.ErrorDescription.IsNullOrEmpty())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }

            // With Int32Value -999, StringValue is read as the batch owner. An empty owner, or one
            // matching the user's ERP code (case-insensitive), continues without asking. A
            // different owner must be confirmed with Yes.
            if (resp.Int32Value == -999)
            {
                if (!string.IsNullOrEmpty(resp.StringValue) && !resp.StringValue.ToUpper().Equals(DeviceSettings.CurrentUser.ERPCode.ToUpper()))
                {
                    if (await DesktopClient.ShowMessageBoxAsync("Existing Batch", string.Format("This batch belongs to {0}.\nDo you wish to add to it?", resp.StringValue),
                                                                    true, false, false) != DialogResult.Yes)
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        return;
                    }
                }
            }
            else if (!resp.BooleanValue)
            {
                if (!resp.BooleanValue && await DesktopClient.ShowMessageBoxAsync("New Batch", "Do you wish to create this as a new batch?",
                                                                true, false, false) != DialogResult.Yes)
                {
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    return;
                }
            }

            // A comment from an earlier batch is dropped before the comment prompt is decided.
            CurrentBatchComment = null;
            CurrentField.Value = BatchNo;

            DesktopClient.PlaySuccess();

            // The comment prompt appears only with the REC_COLLECT_BATCH_DESCRIPTION option and a
            // BatchComment field on the screen.
            if (DeviceSettings.CurrentProfile.HasOptionKey("REC_COLLECT_BATCH_DESCRIPTION"))
            {
                Field BatchCommentField = this.Fields.FirstOrDefault(f => f.Name == "BatchComment");
                if (BatchCommentField != null)
                {
                    CurrentField = GetField("BatchComment");
                    CurrentField.ReadOnly = false;

                    // A comment returned by the server, or BooleanValue true, is shown read-only
                    // and skips to PONumber, with "NO COMMENT" when the text is empty. Otherwise
                    // BatchComment stays editable for BatchCommentProceedAsync.
                    if (!resp.String2Value.IsNullOrEmpty() || resp.BooleanValue)
                    {
                        CurrentField.Value = resp.String2Value;

                        if (string.IsNullOrEmpty(resp.String2Value) && resp.BooleanValue)
                        {
                            CurrentField.Value = "NO COMMENT";
                        }

                        CurrentField.ReadOnly = true;
                        CurrentField.Visible = true;
                        DesktopClient.Announce(true);
                        CurrentField = GetField("PONumber");
                    }
                }
                else
                {
                    CurrentField = GetField("PONumber");
                }
            }
            else
            {
                CurrentField = GetField("PONumber");
            }

            DesktopClient.ActivateInputFor(CurrentField.Name);
        }


        /// <summary>
        /// The trimmed filter text from the active box is matched on the client against every open
        /// batch. Results are sorted by number, and the chosen batch goes through
        /// BatchProceedAsync, so the ownership and new-batch prompts still apply. Cancelling the
        /// lookup changes nothing.
        /// </summary>
        public async override Task BatchLookupAsync()
        {
            string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

            DesktopClient.LockScreen("Loading... Please wait", true);
            var r = await this._service.GetPOBatchNumbersAsync();
            DesktopClient.UnlockScreen();

            if (!string.IsNullOrEmpty(r.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Server Error", string.Format("The server return this error:\n{0}", r.ErrorDescription), false, false, false);
                return;
            }

            // An empty list is reported before the lookup opens, and a typed number can still
            // create a batch.
            if (r.RecordList.Count == 0)
            {
                await DesktopClient.ShowMessageBoxAsync("No Available Batches", "There are no open batch numbers for Receiving.  You may enter your own number to create a new batch.", false, false, false);
                return;
            }

            var items = r.RecordList
                .Select(s => new { s.BatchNo, s.Comment })
                .Where(b => ExtensionMethod.ContainsOrStartsWith(b.BatchNo, strFilter))
                .OrderBy(b => b.BatchNo)
                ;

            var batch = await DesktopClient.ShowLookupAsync("Batch Lookup", null, items.ToSortedBindingList());

            if (batch != null)
            {
                DesktopClient.SetInputText(batch.BatchNo);
                await this.BatchProceedAsync();
            }
        }


        /// <summary>
        /// Asks the server for the next PO-module batch number and places it in the field and the
        /// input. Unlike BatchProceedAsync, it runs no ownership or new-batch prompt.
        /// </summary>
        public async override Task BatchNextAsync()
        {
            var resp = await DesktopClient.GetJsonAsync<ResponseSet>(
                string.Format("SalesOrderCommon/GetNextBatchNo?moduleCode={0}&companyCode={1}",
                                DeviceSettings.BatchModuleCode.PurchaseOrder.ToUrlFriendly(),
                                DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
                "Loading... Please wait", true, 60,
                CompressionRequestMode.DefaultCompression
                );
            // A null response means the request itself failed.
            if (resp == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false, false, false);
                return;
            }

            // A returned number wins over any error text. If both are empty, the flow continues
            // with BatchNo unchanged.
            if (!string.IsNullOrEmpty(resp.StringValue))
            {
                BatchNo = CurrentField.Value = resp.StringValue;
                DesktopClient.SetInputText(BatchNo);
            }
            else if (!string.IsNullOrEmpty(resp.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);
                return;
            }

            CurrentBatchComment = null;

            // The option key decides whether an editable comment prompt comes next or the cursor
            // goes straight to PONumber.
            if (DeviceSettings.CurrentProfile.HasOptionKey("REC_COLLECT_BATCH_DESCRIPTION"))
            {
                CurrentField = this.GetField("BatchComment");
                CurrentField.ReadOnly = false;
            }
            else
            {
                CurrentField = this.GetField("PONumber");
            }

            DesktopClient.ActivateInputFor(CurrentField.Name);
        }


        /// <summary>
        /// Stores the trimmed text as both the field value and CurrentBatchComment, which
        /// SetInputAfterPOAsync later sends with the header lock. It then moves to PONumber.
        /// </summary>
        public async override Task BatchCommentProceedAsync()
        {
            bool exceptionRaised = false;
            string strException = string.Empty;

            try
            {
                CurrentField.Value = CurrentBatchComment = DesktopClient.activeTextBox.Text.Trim();
                DesktopClient.PlaySuccess();

                CurrentField = this.GetField("PONumber");

                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("PurchaseOrderApplication - BatchCommentProceedAsync", string.Format("Error raised: {0}", ex.Message), String.Empty);
                exceptionRaised = true;
                strException = ex.Message;
            }

            // The error message is shown after the catch block has logged the failure.
            if (exceptionRaised)
            {
                await DesktopClient.ShowMessageBoxAsync("Error",
                            string.Format("Error raised: {0}", strException), false, false, false);
            }
        }


        /// <summary>
        /// Validates the entered PO with the screen locked. The previous order, item, pallet, item
        /// code and scanned quantity are cleared first, so a failed check leaves none of the old
        /// PO's state behind.
        /// </summary>
        public async override Task POProceedAsync()
        {
            DesktopClient.LockScreen("Please wait. Validating Purchase Order..", true);
            this.CurrentPurchaseOrder = null;
            this.CurrentItem = null;
            this.CurrentPallet = null;

            this.CurrentField.Value = DesktopClient.GetInputText();
            this.PONumber = this.CurrentField.Value;

            _previousItemCode = string.Empty;
            QtyScanned = 0;

            Lookup<POInfoSet> r = await DesktopClient.GetJsonAsync<Lookup<POInfoSet>>(
                                          string.Format("POOrder/ValidatePurchaseOrder?purchaseOrderNo={0}&masUserID={1}&companyCode={2}",
                                          this.PONumber.ToUrlFriendly(),
                                          DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
                                          DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()),
                                          "", true, 60, CompressionRequestMode.DefaultCompression);

            if (r == null)
            {
                await DesktopClient.ShowMessageBoxAsync(this.Title, "Internal error has occured while validating Purchase Order.", false, false, false);
                DesktopClient.UnlockScreen();
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }

            // An empty record list with error text shows that text. Without error text it is
            // treated as a PO with no lines, and the PO and invoice inputs are cleared.
            if (r.RecordList == null || r.RecordList.Count == 0)
            {
                if (!string.IsNullOrEmpty(r.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", r.ErrorDescription, false, false, false);
                    DesktopClient.UnlockScreen();
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    return;
                }
                else
                {
                    await DesktopClient.ShowMessageBoxAsync("Warning", string.Format("Purchase order {0} does not have any lines.  Please select a different PO to work on.", PONumber), false, false, false);
                    DesktopClient.UnlockScreen();
                    CurrentField = this.GetField("PONumber");
                    CurrentField.Value = CurrentVendorInvoiceNo = DesktopClient.activeTextBox.Text =
                            string.Empty;
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    return;
                }
            }

            // Only the first returned record is used as the current order.
            this.CurrentPurchaseOrder = r.RecordList[0];

            var orderInUse = false;

            // In live mode the server's UsedByDiffUser flag decides. Otherwise InUseUser is
            // compared, trimmed, with the user's ERP code, so "AB " and "AB" match. The multi-use
            // permission overrides both checks.
            if (DesktopClient.AppHeaderModel.IsLiveMode)
            {
                orderInUse = CurrentPurchaseOrder.UsedByDiffUser && !DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMultiUseOrder;
            }
            else if (!string.IsNullOrEmpty(CurrentPurchaseOrder.InUseUser))
            {
                orderInUse = !CurrentPurchaseOrder.InUseUser.Trim().Equals(DeviceSettings.CurrentUser.ERPCode.Trim()) && !DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMultiUseOrder;
            }

            if (orderInUse == true)
            {
                await DesktopClient.ShowMessageBoxAsync("Order In Use",
                    $"This Purchase Order is in use by {r.RecordList[0].InUseUser.NullToEmptyString()}.  You will not be able to work on it until the other user gets out.",
                    false, false, false);
                DesktopClient.UnlockScreen();
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }

            // A finished order is blocked unless over-receipts are allowed. Yes opens the review,
            // and any other answer clears the input and unlocks.
            if (CurrentPurchaseOrder.IsFinished && !DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts)
            {
                if (await DesktopClient.ShowMessageBoxAsync("Order is finished", "This Purchase Order has been finished. OverReceipts is not allowed.\nWould you like to review data collected ?", true, false, false) == DialogResult.Yes)
                {
                    this.OpenReview();
                }
                else
                {
                    DesktopClient.SetInputText(string.Empty);
                    DesktopClient.UnlockScreen();
                }

                return;
            }

            // The warehouse code is set before the profile check is called and set again once it
            // passes.
            DeviceSettings.CurrentWarehouseCode = CurrentPurchaseOrder.POWarehouseCode;
            if (!await this.IsWarehouseAllowedForProfileAsync(CurrentPurchaseOrder.POWarehouseCode.NullToEmptyString(),
                                                                ExtensionMethod.TransactionCode.PurchaseOrder, true))
            {
                this.CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor("PONumber");
                return;
            }

            DeviceSettings.CurrentWarehouseCode = CurrentPurchaseOrder.POWarehouseCode;

            _UseMultiBin = CurrentPurchaseOrder.UseMultiBin;
            // Primary is editable only when the device allows changing it and the order is
            // multi-bin.
            this.GetField("Primary").ReadOnly = !DeviceSettings.HasChangePrimary || !_UseMultiBin;

            // With the WH_VENDOR_INVOICE key the invoice prompt comes first. SetInputAfterPOAsync
            // is not called from this method in that case.
            if (DeviceSettings.HasModKey("WH_VENDOR_INVOICE"))
            {
                this.CurrentField = GetField("InvoiceNo");
                this.CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
                this.CurrentField.Visible = true;
                DesktopClient.ActivateInputFor(CurrentField);
            }
            else
            {
                await this.SetInputAfterPOAsync();
            }
        }


        /// <summary>
        /// Locks the PO header for this user, then picks the first receiving field. Newer clients
        /// send a full shipping record with batch, invoice, warehouse and comment, and older ones
        /// send only the PO number.
        /// </summary>
        protected virtual async Task SetInputAfterPOAsync()
        {
            if (DesktopClient.ConnectItVersion() > 17.0425)
            {
                // Insert record into WMS_Shippping for Purchase Order

                PopulateShippingItem PO = new PopulateShippingItem()
                {
                    CompanyCode = DeviceSettings.CurrentCompanyCode,
                    DeviceID = DeviceSettings.DeviceId,
                    ShipperID = this.ShipperId,
                    BatchNo = this.BatchNo,
                    OrderNo = this.PONumber,
                    MasUserID = DeviceSettings.CurrentUser.ERPCode,
                    WarehouseCode = DeviceSettings.CurrentWarehouseCode,
                    InvoiceNo = CurrentVendorInvoiceNo.NullToEmptyString(),
                    BatchComment = CurrentBatchComment
                };
                await LockHeaderRecord(ExtensionMethod.TransactionCode.PurchaseOrder, PO);
            }
            else
            {
                await LockHeaderRecord(PONumber, ExtensionMethod.TransactionCode.PurchaseOrder);
            }

            // Bin-first applies only when the profile allows it and the order or current line is
            // multi-bin (see AllowPurchaseOrderBinFirst). The Bin field is then made editable.
            if (AllowPurchaseOrderBinFirst)
            {
                CurrentField = GetField("Bin");
                CurrentField.ReadOnly = false;
            }
            else
            {
                // Pallet receiving needs company pallet setup, the device pallet permission and
                // live mode all at once.
                var palletOn = DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.HasPoReceivePallet && DesktopClient.AppHeaderModel.IsLiveMode;

                // When the profile default is 1, UsePallet is forced false before the toggle, so
                // the toggle always starts from the same state. CurrentField is left as the toggle
                // sets it.
                if (palletOn && DeviceSettings.CurrentProfile.DefaultPurchaseOrderItemPalletPrompt == 1)
                {
                    this.UsePallet = false;
                    await TogglePalletItemAsync();
                }
                else
                {
                    // Otherwise the toggle runs only when pallet mode is already on, and the
                    // cursor then goes to Bin or Item.
                    if (palletOn && UsePallet)
                    {
                        await TogglePalletItemAsync();
                    }

                    if (AllowPurchaseOrderBinFirst)
                    {
                        CurrentField = GetField("Bin");
                    }
                    else
                    {
                        CurrentField = GetField("Item");
                    }
                }
            }

            DesktopClient.PlaySuccess();
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// The trimmed active text filters a paged PO list, and its queued pages are loaded behind
        /// a lock. A chosen order is trimmed and sent through POProceedAsync, so the full
        /// validation runs. Cancelling clears both the input and the field.
        /// </summary>
        public async override Task POLookupAsync()
        {
            this._orders.Clear();

            string strFilter = DesktopClient.activeTextBox.Text.Trim();

            PurchaseOrderBindingService _service = new PurchaseOrderBindingService(strFilter);
            DesktopClient.LockScreen("Loading purchase orders...", true);
            await _service.LoadQueuedPages();

            DesktopClient.UnlockScreen();

            PurchaseOrderLookup selectedOrder = await DesktopClient.ShowBoundPOLookupAsync("PO Lookup", _service);
            if (selectedOrder == null)
            {
                DesktopClient.activeTextBox.Text = string.Empty;
                CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }

            DesktopClient.SetInputText(selectedOrder.Order.Trim());
            await this.POProceedAsync();
        }

        /// <summary>
        /// Validates the typed pallet type. A null result, error text or an empty list each clear
        /// the input and stop. A match stores the first record as CurrentPallet and moves to
        /// PalletNo, pre-filled with the same typed value.
        /// </summary>
        public async override Task PalletTypeProceedAsync()
        {
            try
            {
                string strInputValue = DesktopClient.activeTextBox.Text.Trim();

                Lookup<PalletInfoSet> result = await this.ValidatePalletTypeAsync(strInputValue);

                if (result == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating pallet type.", false, false, false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }
                else if (result.ErrorDescription != null && !string.IsNullOrEmpty(result.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", result.ErrorDescription, false, false, false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }
                else if (result.RecordList != null && result.RecordList.Count > 0)
                {
                    this.CurrentPallet = result.RecordList[0];
                    this.CurrentField.Value = this.CurrentField.Text = strInputValue;
                    this.CurrentField = this.GetField("PalletNo");
                    this.CurrentField.Value = strInputValue;
                }
                else
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Invalid pallet type.", false, false, false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("PurchaseOrderApplication - PalletTypeProceed", string.Format("Error raised: {0}", ex.Message), String.Empty);
            }
        }

        #region Scanning Helpers



        /// <summary>
        /// Combines the profile's bin-first flag with the multi-bin flag of the current line, or of
        /// the order when no line is active. With no order either, it is false. For example, a
        /// multi-bin order with a non-multi-bin current line gives false.
        /// </summary>
        protected virtual bool AllowPurchaseOrderBinFirst
        {
            get
            {
                bool bInsideItemLine = false;

                if (CurrentItem == null)
                {
                    if (CurrentPurchaseOrder != null)
                    {
                        bInsideItemLine = CurrentPurchaseOrder.UseMultiBin;
                    }
                }
                else
                {
                    bInsideItemLine = CurrentItem.UseMultiBin;
                }

                return (DeviceSettings.CurrentProfile.AllowPurchaseOrderBinFirst && bInsideItemLine);
            }
        }

        /// <summary>
        /// True when either next-lot source used by GetNextLotSerialNoAsync is enabled.
        /// </summary>
        protected virtual bool IsNextLotAllowed
        {
            get
            {
                return (DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderNextLot ||
                        DeviceSettings.HasMBNextLot);
            }
        }


        /// <summary>
        /// True only when the device allows scan-each serials and the last GS1 barcode carries a
        /// non-empty serial number.
        /// </summary>
        protected virtual bool UseGS1ScanEachSerial
        {
            get
            {
                return (DeviceSettings.HasScanEachSerial
                    && this.GS1Barcode != null
                    && !this.GS1Barcode.SerialNo.IsNullOrEmpty()
                    );
            }
        }
        #endregion
    }
}
