/*
 * Drives the purchase-order receiving screen's callbacks. It builds the Item field's toolbar, with
 * or without a pallet toggle, and loads or validates pallet types and pallets from server
 * endpoints. It posts a serial-number range to populate the PO transaction, then updates the
 * current line's received quantities and caches print data. Closing handlers for the print and
 * review screens restore focus and reset state. After review, ReValidateItem re-reads the current
 * item's PO lines to resync CurrentItem, LineKey and QtyScanned. The methods share CurrentItem,
 * CurrentPallet, CurrentField and POPrintData, so a call's result depends on what earlier
 * callbacks left in them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.Services;
using RestSharp;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Handles the Purchase Order form
    /// </summary>
    public partial class PurchaseOrderApplication : EvtetroApplication
    {
        #region Field Callbacks

        /// <summary>   Method to set the action buttons up/down for the Item field. </summary>
        /// <param name="enable">   True to enable, false to disable. </param>
        protected virtual void SetupPalletReceiptUse(bool enable)
        {
            // The existing actions are cleared first, so calling this again replaces the toolbar
            // instead of appending a second set of buttons.
            Fields[Fields.IndexOf(GetField("Item"))].Actions.Clear();
            // This empty list is always replaced by one of the two branches below.
            List<FieldAction> actions = new List<FieldAction>();
            // The two lists are identical except that enabling adds the "Pallet" toggle between
            // the camera and Submit actions, so only button availability changes, not their
            // relative order.
            if (enable)
                actions = new List<FieldAction>
                {
                    new FieldAction("Enter", Resources.Tool_Enter, ItemProceed),
                    DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber,
                        ItemLookup),
                    DesktopClient.CreateCameraAction(DeviceSettings.HasCamera ||
                                                     DeviceSettings.CurrentProfile.AllowReceivingItemPhoto,
                        TakePicture),
                    new FieldAction("Pallet", Resources.Tool_Pallet, TogglePalletItem),
                    new FieldAction("Submit", Resources.Tool_Submit, Post, "Send"),
                    DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPOPrint, PrintQuantity),
                    new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
                    DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt)
                };
            else
                actions = new List<FieldAction>
                {
                    new FieldAction("Enter", Resources.Tool_Enter, ItemProceed),
                    DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber,
                        ItemLookup),
                    DesktopClient.CreateCameraAction(DeviceSettings.HasCamera ||
                                                     DeviceSettings.CurrentProfile.AllowReceivingItemPhoto,
                        TakePicture),
                    new FieldAction("Submit", Resources.Tool_Submit, Post, "Send"),
                    DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPOPrint, PrintQuantity),
                    new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
                    DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt)
                };
            // Buttons appear in the order of the list, so reordering the entries above changes the
            // toolbar layout.
            Fields[Fields.IndexOf(GetField("Item"))].Actions.AddRange(actions);
        }

        #endregion

        #region PalletType

        /// <summary>
        /// The repository is reset to an empty lookup before the request and assigned only when the
        /// response exists, has no error and has records. On a null response, an error description,
        /// an empty list or an exception, it stays empty. Exceptions are only logged, with no
        /// message to the user.
        /// </summary>
        protected async Task GetPalletTypeLookupAsync()
        {
            Lookup<PalletInfoSet> response = new Lookup<PalletInfoSet>();
            _PalletTypeRepository = new Lookup<PalletInfoSet>();
            try
            {
                response = await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(
                    $"Pallet/PalletTypeLookup?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}",
                    "Please wait. Loading pallet types...");

                // A null result from GetJsonAsync is treated as an internal failure rather than a
                // server-reported error.
                if (response == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error",
                        "Internal error has occured while loading pallet types.");
                    return;
                }

                // A server-side error takes priority over the record check, so a failed response
                // is never inspected for records.
                if (!string.IsNullOrEmpty(response.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription);
                    return;
                }

                // An empty list is reported to the user and leaves the repository empty.
                if (response.RecordList.Count == 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "No pallet types have been found.");
                    return;
                }

                _PalletTypeRepository = response;
            }
            catch (Exception e)
            {
                LogWriterClass.WriteLog("PurchaseOrderApplication - GetPalletTypeLookupAsync",
                    $"Error raised: {e.Message}");
            }
        }

        /// <summary>
        /// The lookup is returned unchecked. Callers get an empty lookup if the request threw, and
        /// whatever GetJsonAsync returned, possibly null, otherwise. They must check null,
        /// ErrorDescription and RecordList themselves.
        /// </summary>
        protected async Task<Lookup<PalletInfoSet>> ValidatePalletTypeAsync(string type)
        {
            var oResponse = new Lookup<PalletInfoSet>();
            try
            {
                oResponse = await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(
                    $"Pallet/ValidatePalletType?palletType={type.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}",
                    "Please wait. Validating pallet type...");
            }
            catch (Exception e)
            {
                LogWriterClass.WriteLog("PurchaseOrderApplication - ValidatePalletTypeAsync",
                    $"Error raised: {e.Message}");
            }

            return oResponse;
        }

        #endregion

        #region PalletID

        /// <summary>
        /// The orderNo query value is either the remembered item's warehouse code wrapped in single
        /// quotes or the PO number. For example, warehouse 01 is sent as '01' before URL encoding,
        /// and a missing PO sends an empty order number.
        /// </summary>
        protected virtual async Task<Lookup<PalletLookup>> GetPalletLookupAsync()
        {
            var oResponse = new Lookup<PalletLookup>();
            string warehouseOrPODocNo = string.Empty;
            if (CurrentItem != null && RememberCurrentItem)
            {
                warehouseOrPODocNo = $"'{CurrentItem.WarehouseCode}'";
            }
            else
            {
                // Falling back to an empty PO keeps the query well-formed when no purchase order
                // is loaded yet.
                var po = CurrentPurchaseOrder ?? new POInfoSet { PurchaseOrderNo = string.Empty };

                warehouseOrPODocNo = po.PurchaseOrderNo;
            }

            try
            {
                // The transaction code is the integer value of the PurchaseOrder enum member, so
                // the server receives a number, not the member name.
                oResponse = await DesktopClient.GetJsonAsync<Lookup<PalletLookup>>(string.Format(
                        "Pallet/PalletLookup?tranCode={0}&companyCode={1}&orderNo={2}", (int)ExtensionMethod.TransactionCode.PurchaseOrder,
                        DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                        warehouseOrPODocNo.ToUrlFriendly()), "Please wait. Loading pallets...");
            }
            catch (Exception e)
            {
                LogWriterClass.WriteLog("PurchaseOrderApplication - GetPalletLookupAsync",
                    $"Error raised: {e.Message}");
            }

            return oResponse;
        }

        /// <summary>
        /// Like the other lookups, this returns an empty lookup on exception and otherwise passes
        /// the server's result through unchanged for the caller to inspect.
        /// </summary>
        protected async Task<Lookup<PalletInfoSet>> ValidatePalletAsync(string palletID, short tranCode)
        {
            var oResponse = new Lookup<PalletInfoSet>();
            try
            {
                oResponse = await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(
                    $"Pallet/ValidatePallet?palletID={palletID.ToUrlFriendly()}&tranCode={tranCode}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}",
                    "Please wait. Validating  pallet...");
            }
            catch (Exception e)
            {
                LogWriterClass.WriteLog("PurchaseOrderApplication - ValidatePalletAsync",
                    $"Error raised: {e.Message}");
            }

            return oResponse;
        }

        /// <summary>
        /// Reads CurrentPallet.PalletType while building the URL inside the try. If CurrentPallet
        /// is null, the resulting exception is logged and an empty ResponseSet is returned.
        /// </summary>
        protected async Task<ResponseSet> GetNextPalletAsync()
        {
            var oResponse = new ResponseSet();
            try
            {
                oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(
                    $"Pallet/GetNextPalletByType?palletType={CurrentPallet.PalletType.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompanyCode.ToUrlFriendly()}",
                    "Please wait. Generating next pallet...");
            }
            catch (Exception e)
            {
                LogWriterClass.WriteLog("PurchaseOrderApplication - GetNextPalletAsync",
                    $"Error raised: {e.Message}");
            }

            return oResponse;
        }
        #endregion

        #region PostQuantityField

        /// <summary>
        /// Callback for when an Invoice number is entered.
        /// </summary>
        public override async Task InvoiceProceedAsync()
        {
            // The invoice number is kept in CurrentVendorInvoiceNo because
            // RangeQuantityProceedAsync later sends it as UDF_3 in the populate request.
            CurrentField.Value = CurrentVendorInvoiceNo = DesktopClient.GetInputText();
            DesktopClient.Announce();
            DesktopClient.PlaySuccess();
            await SetInputAfterPOAsync();
        }

        /// <summary>
        /// Proceed with populating the PO item.
        /// </summary>
        public override async Task RangeQuantityProceedAsync()
        {
            // Three checks run in order, each showing a message, refocusing input and returning:
            // ending serial longer than 15 characters, more than 1000 serials, then over-receipt.
            // Only this first check refocuses the current field object; the others refocus
            // RangeQuantity by name.
            if (SerialRange.EndingSerial.Length > 15)
            {
                await DesktopClient.ShowMessageBoxAsync("Serial Error",
                    "The range of serial numbers generated by this quantity will exceed the max length of 15.");
                DesktopClient.ActivateInputFor(CurrentField);
                return;
            }

            if (SerialRange.Quantity > 1000)
            {
                await DesktopClient.ShowMessageBoxAsync("Warning",
                    "The limit is 1000 new serials at a time.  Please set the quantity to 1000 or less.");
                DesktopClient.ActivateInputFor("RangeQuantity");
                return;
            }
            // Blocks only when all three hold: the total would exceed the ordered quantity, the
            // profile forbids over-receipts, and the line has a non-empty Valuation. For example,
            // received 8 plus range 5 against ordered 10 gives 13 > 10, which is blocked unless
            // over-receipts are allowed or Valuation is empty.
            if ((CurrentItem.QuantityReceived + SerialRange.Quantity > CurrentItem.QuantityOrdered) &&
                !DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts &&
                !CurrentItem.Valuation.Equals(string.Empty))
            {
                await DesktopClient.ShowMessageBoxAsync("Warning",
                    "Receiving quantity cannot be greater than quantity on the order for this line item.");
                DesktopClient.ActivateInputFor("RangeQuantity");
                return;
            }

            ResponseSet response;
            // A ConnectIt version of at least 16.0524, or any non-live mode, uses the POST body.
            // That body also carries expiration date, vendor lot, invoice number, batch comment
            // and catch-weight flag with a 45 second timeout. Otherwise the legacy GET query
            // string is used, without those fields and with a 90 second timeout.
            if (DesktopClient.ConnectItVersion() >= 16.0524 || !DesktopClient.AppHeaderModel.IsLiveMode)
            {
                // Qty is 1 per serial while QtyRange carries the number of serials to create.
                // AccumulateQty is fixed to false here, whereas the GET path sends ScanEach as
                // accumulateQty.
                PopulatePOItem poItem = new PopulatePOItem
                {
                    MasUserID = DeviceSettings.CurrentUser.ERPCode,
                    DeviceID = DeviceSettings.DeviceId,
                    WarehouseCode = CurrentItem.WarehouseCode,
                    ItemCode = CurrentItem.ItemCode,
                    Valuation = CurrentItem.Valuation,
                    UOM = CurrentUOM,
                    Qty = 1,
                    BinLocation = CurrentBinCode,
                    Lotsn = CurrentSerial,
                    CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                    AccumulateQty = false,
                    PalletID = CurrentPallet == null ? string.Empty : CurrentPallet.PalletID,
                    BatchNo = BatchNo,
                    LineKey = LineKey,
                    PurchaseOrderNo = PONumber,
                    AllowMultiUser = DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMultiUseOrder,
                    QtyRange = (int) SerialRange.Quantity,
                    AllowOverReceive = DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts,
                    UDF_1 = _ExpirationDate?.ToShortDateString() ?? "",
                    UDF_2 = _VendorLot.NullToEmptyString(),
                    UDF_3 = CurrentVendorInvoiceNo,
                    BatchComment = CurrentBatchComment,
                    ExpirationDate = _ExpirationDate == null ? string.Empty : _ExpirationDate.Value.ToShortDateString(),
                    IsCatchWeightItem = CurrentItem.IsCatchWeight
                };

                response = await DesktopClient.PostJsonResponseSetAsync(
                    $"Populate/PostPopulatePOTransaction?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}",
                    poItem, connectionTimeout: 45);
            }
            else
                response = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format(
                    "Populate/PopulatePOTransaction?masUserID={0}&deviceID={1}&warehouseCode={2}&itemCode={3}&uom={4}&qty={5}&binLocation={6}&lotsn={7}&companyCode={8}&accumulateQty={9}&batchNo={10}&lineKey={11}&purchaseOrderNo={12}&allowMultiUser={13}&qtyRange={14}&palletID={15}&allowOverReceipt={16}",
                    DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(), DeviceSettings.DeviceId.ToUrlFriendly(),
                    CurrentItem.WarehouseCode.ToUrlFriendly(), CurrentItem.ItemCode.ToUrlFriendly(),
                    CurrentUOM.ToUrlFriendly(), 1, CurrentBinCode.ToUrlFriendly(), CurrentSerial.ToUrlFriendly(),
                    DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(), ScanEach,
                    BatchNo.ToUrlFriendly(), LineKey,
                    PONumber.ToUrlFriendly(), DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMultiUseOrder,
                    SerialRange.Quantity,
                    CurrentPallet == null ? string.Empty : CurrentPallet.PalletID.ToUrlFriendly(),
                    DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts),
                    $"Please wait while {SerialRange.Quantity} serials are created...", connectionTimeout: 90);

            // A null response may mean the server timed out while still creating serials, so the
            // user is told to check Review before retrying, and the entry is cleared.
            if (response == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error",
                    "There was a communication error to the server.  Please check the Review before attempting to add these serials again in case the connection timed out from the server taking so long to create the new serials.");
                CurrentField.Text = CurrentField.Value = string.Empty;
                return;
            }
            // The request counts as failed only when BooleanValue is false and a description is
            // present. A false result with an empty description falls through and still updates
            // the quantities.
            if (!response.BooleanValue && !string.IsNullOrEmpty(response.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription);
                CurrentField.Text = CurrentField.Value = string.Empty;
                return;
            }
            // The server's DecimalValue is taken as the line's new total, and both the received
            // and scanned counts are overwritten with it rather than incremented.
            CurrentItem.QuantityReceived = response.DecimalValue;
            CurrentItem.QtyScanned = response.DecimalValue;

            // Print data is cached starting at CurrentSerial for the range's quantity, so
            // DoPrintAsync has item labels to print afterwards.
            AddPrintDataToCache(CurrentSerial, Convert.ToInt32(SerialRange.Quantity));
            await QuantitySerialProceedAsync(CurrentItem);
        }

        #endregion

        #region PrintLabelApplication Handler

        /// <summary>
        /// Continues execution after the print application is closed.
        /// </summary>
        /// <param name="sender">   Print Application that closed. </param>
        /// <param name="e">        Event information for the closing. </param>
        protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, EventArgs e)
        {
            // The handler removes itself so it runs once per print session. DoPrintAsync
            // re-subscribes it before each print.
            DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;

            // Clearing the item print data means the next DoPrintAsync reports nothing to print
            // until new receipts are cached.
            POPrintData = null;

            DesktopClient.ActivateInputFor(CurrentField);
        }

        #endregion
        #region ReviewApplication Handler
        /// <summary>
        /// Updates the Application after the review closes
        /// </summary>
        /// <param name="sender">   Review Application that closed. </param>
        /// <param name="e">        Event information for the closing. </param>
        public override void ReviewApplicationClosing(object sender, EventArgs e)
        {
            // Delegates entirely to the base class; the PO-specific work after a review happens in
            // OPOReview_OnEvtetroApplicationClosing.
            base.ReviewApplicationClosing(sender, e);
        }
        /// <summary>
        /// Runs when the PO review screen closes. It unsubscribes itself only when the sender is a
        /// PurchaseOrderReviewApplication, optionally hides and resets the last-serials display,
        /// then starts re-validation of the current item.
        /// </summary>
        public virtual void OPOReview_OnEvtetroApplicationClosing(object sender, EventArgs e)
        {
            PurchaseOrderReviewApplication instance = sender as PurchaseOrderReviewApplication;
            if (instance != null) instance.OnEvtetroApplicationClosing -= OPOReview_OnEvtetroApplicationClosing;

            // The last-serials field is only managed when the device has the WH_SHOW_SERIALS mod
            // key.
            if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
            {
                GetField("LastSerials").Visible = false;
                ResetLastSerials();
            }

            // ReValidateItem is started on the thread pool and not awaited, so this handler
            // returns immediately and exceptions from the task are not observed here.
            Task.Run(() => ReValidateItem());
        }

        /// <summary>   Re-validates the item after the review closes.
        ///             </summary>
        public virtual async Task ReValidateItem()
        {
            // Does nothing when no item is current. Otherwise it fetches the PO lines for the
            // item, passing the fixed alias value *RESOLVED* and the GS1 AdditionalId when a GS1
            // barcode is held.
            if (CurrentItem != null)
            {
                Lookup<POItemLines> poItemLines = await DesktopClient.GetJsonAsync<Lookup<POItemLines>>(
                    string.Format("POOrder/GetLines4POItem?itemCode={0}&companyCode={1}&purchaseOrderNo={2}&allowMiscItems={3}&aliasItemCode={4}&deviceID={5}",
                        CurrentItem.ItemCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                        PONumber.ToUrlFriendly(),
                        DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMiscItems, "*RESOLVED*",
                        GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId), "Please wait. Checking scans...");

                // Each of the three failure exits does the same reset: clear the field value,
                // unlock the screen, refocus the field and clear bIsValidating.
                if (poItemLines == null)
                {
                    CurrentField.Value = string.Empty;
                    DesktopClient.UnlockScreen();
                    DesktopClient.ActivateInputFor(CurrentField);
                    bIsValidating = false;
                    return;
                }

                if (!string.IsNullOrEmpty(poItemLines.ErrorDescription))
                {
                    CurrentField.Value = string.Empty;
                    DesktopClient.UnlockScreen();
                    DesktopClient.ActivateInputFor(CurrentField);
                    bIsValidating = false;
                    return;
                }

                if (poItemLines.RecordList.Any() == false)
                {
                    CurrentField.Value = string.Empty;
                    DesktopClient.UnlockScreen();
                    DesktopClient.ActivateInputFor(CurrentField);
                    bIsValidating = false;
                    return;
                }

                // When over-receipts are not allowed, lines are kept only if they still have an
                // open quantity or an empty Valuation. For example, ordered 10 and received 10
                // gives 0, so that line is dropped unless its Valuation is empty.
                if (!DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts)
                {
                    List<POItemLines> newPOLines = new List<POItemLines>();
                    poItemLines.RecordList.ForEach(l =>
                    {
                        if (l.QuantityOrdered - l.QuantityReceived > 0 || l.Valuation.Equals(string.Empty))
                            newPOLines.Add(l);
                    });

                    // Filtering can empty the list, in which case neither branch below runs and
                    // CurrentItem keeps its previous values.
                    poItemLines.RecordList = newPOLines;
                }

                // With several candidate lines, CurrentItem is replaced only if its existing
                // LineKey matches one of them. Otherwise the current line is left untouched.
                if (poItemLines.RecordList.Count > 1)
                {
                    if (!CurrentItem.LineKey.IsNullOrEmpty() &&
                        poItemLines.RecordList.Any(s => s.LineKey == CurrentItem.LineKey))
                    {
                        // The key is copied before CurrentItem is replaced, so the lookup and the
                        // LineKey assignment both use the original line's key.
                        string key = CurrentItem.LineKey;
                        CurrentItem = poItemLines.RecordList.First(s => s.LineKey == key);
                        LineKey = key;
                        // The cast to int truncates the received quantity, so 2.75 displays as 2
                        // in QtyScanned.
                        QtyScanned = (int)CurrentItem.QuantityReceived;
                        GetField("QtyScanned").Value = QtyScanned.ToString(DeviceSettings.DigitPattern);
                        DesktopClient.UpdateView("QtyScanned");
                    }
                }
                else if (poItemLines.RecordList.Count == 1)
                {
                    // A single remaining line is adopted regardless of its LineKey, and its
                    // received quantity becomes the scanned count.
                    CurrentItem = poItemLines.RecordList.First();
                    LineKey = CurrentItem.LineKey;
                    QtyScanned = (int) CurrentItem.QuantityReceived;
                    GetField("QtyScanned").Value = QtyScanned.ToString(DeviceSettings.DigitPattern);
                    DesktopClient.UpdateView("QtyScanned");
                }

                // Quantities are redisplayed and focus restored whether or not CurrentItem was
                // changed above.
                DisplayQuantities("ReValidateItem");
                DesktopClient.ActivateInputFor(CurrentField);
            }
        }
        #endregion

        /// <summary>
        /// Prepares a print job.
        /// </summary>
        public override async Task DoPrintAsync()
        {
            // No data exists when the label method's required set is missing. Item needs
            // POPrintData, Pallet needs PltPrintData, and Both needs both. For example, Both with
            // item data but no pallet data prompts. The prompt appears only when a print method is
            // defined.
            if (((PrintLabelMethod == PrintLabelType.Item && POPrintData == null) ||
                 (PrintLabelMethod == PrintLabelType.Pallet && PltPrintData == null) ||
                 (PrintLabelMethod == PrintLabelType.Both && (POPrintData == null || PltPrintData == null))) &&
                DeviceSettings.PrinterConfig.PrintMethod != PrintConfig.LabelPrintMethod.NotDefined)
            {
                var btnText = "Cancel";
                var promptText =
                    $"There is no data to print.\n\nPress Cancel to turn off Manual Printing.";

                btnText = "Cancel Manual Printing";
                promptText = $"There is no data to print.";

                // Any reply other than DialogResult.Yes turns manual printing off by resetting the
                // print method to NotDefined and clearing the print icon.
                var reply = await DesktopClient.ShowMessageBoxAsync("Print", promptText, "Ok", "", btnText);
                if (reply != DialogResult.Yes)
                {
                    DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                    DesktopClient.SetPrintIcon(false);
                }

                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }

            // Removing before adding keeps exactly one subscription even if DoPrintAsync runs
            // several times before the print screen closes. The handler then removes itself on
            // close.
            DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
            DesktopClient.OnPrintApplicationClosing += DesktopClient_OnPrintApplicationClosing;

            // Opens the print preparation screen. Its closing raises OnPrintApplicationClosing,
            // which clears POPrintData and refocuses the current field.
            DesktopClient.ShowPrintPrepare();
        }
    }
}
