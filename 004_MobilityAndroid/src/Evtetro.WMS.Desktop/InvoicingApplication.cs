/*
 * Drives a barcode-scanning invoicing workflow: the user picks an optional batch, then a sales
 * order, then items, bins, lots or serials and quantities. Each accepted scan is posted to the
 * server straight away through a populate request. Each prompt is a Field whose Enter action calls
 * into one of the proceed methods. Each proceed method checks its input with the server, updates
 * shared state (BatchNo, SONumber, CurrentItem, CurrentBinCode, CurrentLotCode, the cached order
 * lines in _soItems) and moves CurrentField to the next prompt. Lookup methods fetch candidates,
 * show a picker and pass the choice to the matching proceed method. PostAsync and DoPost then ask
 * the server to import the collected transaction, sometimes after a tracking number is collected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Plugin.CurrentActivity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using Evtetro.Common;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Invoicing screen built on EvtetroApplication. CreateInputFields, AllowInvoicingBinFirst,
    /// DoPost, SetInputAfterBinAsync, PostScanEachSOItem and UnresolvedLookupAsync are virtual, so
    /// a subclass can change the prompt set or the posting steps while keeping the proceed chain.
    /// </summary>
    public class InvoicingApplication : EvtetroApplication
    {
        /// <summary>
        /// The sales order line being worked on. ItemProceedAsync sets it from the server or from
        /// _soItems. BinLookupAsync and BinProceedAsync reset it to null in bin-first mode so that
        /// bin checks are not tied to a previous item. Most quantity, lot and serial steps read it
        /// without a null check, so an item must be accepted before those prompts run.
        /// </summary>
        public SOItemLines CurrentItem;
        /// <summary>
        /// Sales order lookup rows; Init and SOLookupAsync clear it at the start of each pass.
        /// </summary>
        protected SortableBindingList<SalesOrderLookup> _orders = new SortableBindingList<SalesOrderLookup>();

        /// <summary>
        /// Server wrapper used for batch validation, batch listing, sales order validation and bin
        /// lookup; other calls go straight through DesktopClient.
        /// </summary>
        protected readonly SalesOrderService _service;

        /// <summary>
        /// Bin-first mode needs both the profile flag and a multi-bin current warehouse. The single
        /// &amp; evaluates both sides. When this is true, the Bin prompt comes before Item, the bin
        /// code survives item changes, and the unresolved and line lookups are filtered by bin.
        /// </summary>
        protected virtual bool AllowInvoicingBinFirst
        {
            get
            {
                return DeviceSettings.CurrentProfile.AllowInvoicingBinFirst & DeviceSettings.CurrentWarehouse.IsMultiBin;
            }
        }

        /// <summary>
        /// Per-order cache of line records already fetched for scanned items. SOProceedAsync
        /// replaces it, ItemProceedAsync searches and extends it, the posting paths copy the new
        /// shipped quantity into the matching line, and closing the review screen clears it so the
        /// lines are fetched again.
        /// </summary>
        protected List<SOItemLines> _soItems = new List<SOItemLines>();

        /// <summary>
        /// Default invoicing screen. It passes a fixed title and key and the OneByOne mode to the
        /// base class and starts with an empty action list.
        /// </summary>
        public InvoicingApplication() : base("Invoicing", "Invoicing", ApplicationMode.OneByOne)
        {
            _service = new SalesOrderService();
            Actions = new List<FieldAction>();
        }

        /// <summary>
        /// Lets a subclass supply its own title, key and mode while reusing the same service and
        /// empty action list.
        /// </summary>
        public InvoicingApplication(string title, string key, ApplicationMode mode) : base(title, key, mode)
        {
            _service = new SalesOrderService();
            Actions = new List<FieldAction>();
        }

        /// <summary>
        /// Runs base initialisation first, because the settings read next come from the device
        /// profile and user loaded there. It then builds the prompts and activates the first one.
        /// </summary>
        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            await base.Init(firstField, firstFieldValue);

            ShowsScanEach = DeviceSettings.CurrentUser.WMSProfile.AllowInvoicingScanEaches;
            ShowsScanEachOption = DeviceSettings.CurrentProfile.AllowInvoiceScanEachOptions;
            TranCode = ExtensionMethod.TransactionCode.Invoicing;
            GS1QtyPrompt = (GS1QtyPromptType)DeviceSettings.CurrentProfile.AllowInvoicingQuantityFromGS1Scan;

            // Must run before anything calls GetField: it rebuilds Fields and points CurrentField
            // at the first prompt, which the last step activates.
            CreateInputFields();
            _orders.Clear();
            // Default import endpoint for DoPost, keyed by user and company. DoPost replaces it
            // only when a tracking number has been captured.
            PostUrl = String.Format("Invoicing/ProceedInvoicingTran?userID={0}&companyCode={1}",DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly());

            await Task.Delay(100);

            DesktopClient.ActivateInputFor(CurrentField);
        }

            /// <summary>
            /// Opens the print preparation screen. With no cached print data the user gets a
            /// message instead, unless printing is manual. The close handler is attached first so
            /// SOPrintData is cleared and input returns to the current prompt when printing ends.
            /// </summary>
            public override async Task DoPrintAsync()
        {
            if (SOPrintData == null && DeviceSettings.PrinterConfig.PrintMethod != PrintConfig.LabelPrintMethod.Manual)
            {
                await DesktopClient.ShowMessageBoxAsync("Print", "There is no data to print.", false, false, false);
                return;
            }

            DesktopClient.OnPrintApplicationClosing += DesktopClient_OnPrintApplicationClosing;
            DesktopClient.ShowPrintPrepare();
        }

        /// <summary>
        /// Builds _CurrentUOM for the item and shows the unit on the UOM prompt. It starts from the
        /// sales unit at a 1:1 display and populate ratio. When an alias with its own quantity was
        /// scanned, it switches to alias units: display divides by the alias quantity and populate
        /// multiplies by it. Any exception is caught here and leaves whatever was already set.
        /// </summary>
        protected void SetAliasUOM(SOItemLines item)
        {
            try
            {
                // The reflection checks confirm that the runtime type exposes the alias properties
                // before AliasQty and AliasDescription are used.
                Type itemType = item.GetType();

                 // Side effect: CurrentField now points at the UOM prompt. Callers that need
                 // another prompt must set CurrentField again afterwards.
                 CurrentField = GetField("UOM");
                _CurrentUOM = new UnitOfMeasure()
                {
                    UOM = item.SalesUnitOfMeasure,
                    UOMType = UnitOfMeasure.Type.Sales,
                    ConversionFactor = item.SalesUMConvFctr,
                    DisplayConversion = 1M,
                    PopulateConversion = 1M
                };

                CurrentField.Value = CurrentUOM = item.SalesUnitOfMeasure;

                // With this setting on, an alias quantity of 0 counts as the "plain" value instead
                // of 1. That changes which alias quantities count as a real pack size.
                bool HasDefaultAliasQtyZero = DeviceSettings.HasDefaultAliasQtyZero;

                if (itemType.GetProperty("AliasDescription") != null && itemType.GetProperty("AliasQty") != null && item.AliasQty > 0)
                {
                    // && binds tighter than ||. The alias path is considered when the alias
                    // quantity differs from the plain value, or when a non-empty alias code
                    // differs from the item code. It is then used only for a non-empty alias code,
                    // a valuation without "6" and a non-empty alias description. Example: AliasQty
                    // 12, plain value 1, alias "CASE12" on item "WIDGET" gives true.
                    if (item.AliasQty != (HasDefaultAliasQtyZero ? 0 : 1) || !CurrentAliasCode.IsNullOrEmpty() && CurrentAliasCode != item.ItemCode)
                        UseAliasConversionQty = !CurrentAliasCode.Equals(String.Empty) && !CurrentItem.Valuation.Contains("6") && !item.AliasDescription.Equals(String.Empty);
                    else
                        UseAliasConversionQty = false;
                }
                else
                    UseAliasConversionQty = false;

                // Worked example: AliasQty 12 and UomEachQty 1 give DisplayConversion 1/12 and
                // PopulateConversion 12. One scan then posts 12 units, and a shipped quantity of
                // 24 displays as 2. The UOM prompt shows the alias description instead of the
                // sales unit.
                if (UseAliasConversionQty)
                {
                    _CurrentUOM.UseDisplayQtyUOM = true;

                    CurrentField.Value = item.AliasDescription;


                    _CurrentUOM.ConversionFactor = item.AliasQty;
                    _CurrentUOM.DisplayConversion = item.UomEachQty / _CurrentUOM.ConversionFactor;
                    _CurrentUOM.PopulateConversion = _CurrentUOM.ConversionFactor / item.UomEachQty;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Chooses the next prompt after a post succeeds and advances the scanned counter. Without
        /// scan-each, it depends on what was just scanned (lot, serial or bin). With scan-each, it
        /// either counts the unit and returns to Item, or moves to Quantity.
        /// </summary>
        public override async Task QuantitySerialProceedAsync(CurrentItemModel currentItem)
        {
            // The serial path reaches here with ScanEach false, as the trailing note says, so the
            // lot, serial and bin state decides the next prompt.
            if (!ScanEach) // Passed from Serial proceed
            {
                CurrentField.Visible = false;
                DesktopClient.activeTextBox.Text = "";

                // After a lot quantity posts, the lot is cleared so the next item needs a new lot.
                // When the finish-item button is enabled, the prompt stays on Lot so more lots can
                // be entered for the same line until Finish Item is pressed.
                if (CurrentLotCode.Length > 0) // A lot has been scanned
                {
                    CurrentLotCode = "";
                    CurrentField = GetField("Item");

                    if (DeviceSettings.HasFinishItemButton)
                        CurrentField = GetField("Lot");
                }
                else if (CurrentSerial.NullToEmptyString().Length > 0) // a serial was scanned
                {
                    // The line is complete when shipped equals ordered minus backordered, for
                    // example ordered 5, backordered 1, shipped 4. Without over-ship permission
                    // the flow returns to Item instead of asking for another serial.
                    if (CurrentItem.QuantityShipped == CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered &&
                        !DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments)
                    {
                        CurrentField = GetField("Item");
                        CurrentField.Value = "";
                        DesktopClient.activeTextBox.Text = "";
                        AdjustVisibleFields("Item");
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                        return;
                    }

                    // Each posted serial counts as one unit. The prompt stays where it is, with
                    // its text cleared, ready for the next serial of the same line.
                    QtyScanned++;
                    GetField("QtyScanned").Value = QtyScanned.ToString(DeviceSettings.DigitPattern);
                    CurrentField.Value = "";
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    return;
                }
                else if (CurrentBinCode.NullToEmptyString().Length > 0) // a bin was scanned - using Single Bin profile
                {
                    if (!AllowInvoicingBinFirst)
                        CurrentBinCode = "";

                    CurrentField = GetField("Item");
                }
                else
                {
                    CurrentField = GetField("Item");
                }

                // Clears both the stored value and the shown text of the Item prompt.
                // AdjustVisibleFields then sets up the visible prompts for Item.
                CurrentField.Value = CurrentField.Text = "";
                AdjustVisibleFields(CurrentField.Name);

                DesktopClient.ActivateInputFor(CurrentField.Name, "");
            }
            else
            {
                // Scan-each path: counted units go back to Item for the next scan, whether they
                // are scan-each items or serial-tracked items. Other items stop at Quantity, with
                // the running count copied from the line when a QtyScanned prompt exists.
                CurrentField.Value = "";
                if (ScanEachItem || (currentItem.Valuation.Contains("6") && ScanEach))
                {

                    QtyScanned++; 
                    GetField("QtyScanned").Value = QtyScanned.ToString(DeviceSettings.DigitPattern);
                    GetField("QtyScanned").Visible = true;
                    CurrentField = GetField("Item");
                    AdjustVisibleFields("Item");
                    CurrentField.Value = CurrentField.Text = "";
                }
                else
                {
                    // A QtyScanned prompt is optional in Fields, so its presence is checked before
                    // it is shown or filled from CurrentItem.QtyScanned.
                    CurrentField = GetField("Quantity");
                    if (Fields.Any(f => f.Name.Equals("QtyScanned")))
                    {
                        GetField("QtyScanned").Visible = ScanEach;
                        GetField("QtyScanned").Value = CurrentItem.QtyScanned.ToString(DeviceSettings.DigitPattern);
                    }
                }

                DesktopClient.ActivateInputFor(CurrentField.Name, "");
            }

        }

        /// <summary>
        /// Checks the typed batch number with the server. Depending on the reply it may ask whether
        /// to join another user's batch or create a new one. It then clears the batch comment and
        /// moves to BatchComment or SONumber. A declined prompt or a server error keeps the user on
        /// the batch prompt.
        /// </summary>
        public override async Task BatchProceedAsync()
        {
            BatchNo = CurrentField.Value = DesktopClient.GetInputText();

            DesktopClient.LockScreen("Loading... Please wait");
            var resp = await _service.ValidateInvoicingBatchNumberAsync(BatchNo);
            DesktopClient.UnlockScreen();

            if (!resp.ErrorDescription.IsNullOrEmpty())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);

                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                return;
            }

            // An Int32Value of -999 takes the "Existing Batch" path, where a different owner in
            // StringValue (compared without case) must be confirmed. Otherwise a false
            // BooleanValue leads to the "New Batch" confirmation, and declining either prompt
            // returns to the batch field.
            if (resp.Int32Value == -999)
            {
                if (!String.IsNullOrEmpty(resp.StringValue) && !resp.StringValue.ToUpper().Equals(DeviceSettings.CurrentUser.ERPCode.ToUpper()))
                {
                    DialogResult r = await DesktopClient.ShowMessageBoxAsync("Existing Batch", String.Format("This batch belongs to {0}.\nDo you wish to add to it?", resp.StringValue), true, false, false);

                    if (r != DialogResult.Yes)
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                        return;
                    }
                }
            }
            else if (!resp.BooleanValue && await DesktopClient.ShowMessageBoxAsync("New Batch", "Do you wish to create this as a new batch?", true, false, false) != DialogResult.Yes)
            {
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                return;
            }

            // Reset so a comment from a previous batch is never posted with this one.
            // BatchCommentProceedAsync sets it again when the comment prompt is used.
            CurrentBatchComment = null;

            CurrentField.Value = BatchNo;
            DesktopClient.PlaySuccess();
            
            // With the batch description option, the comment prompt becomes editable. If the
            // server returned a comment in String2Value, or set BooleanValue, the comment is shown
            // read-only and the flow skips to SONumber. Otherwise the user stays on BatchComment
            // and types one.
            if (DeviceSettings.CurrentProfile.HasOptionKey("INV_COLLECT_BATCH_DESCRIPTION"))
            {
                CurrentField = GetField("BatchComment");
                CurrentField.ReadOnly = false;

                if (resp.String2Value.IsNullOrEmpty() == false || resp.BooleanValue)
                {
                    CurrentField.Value = resp.String2Value;
                    // A batch with BooleanValue set but no stored comment shows "NO COMMENT" so
                    // the read-only prompt is not blank.
                    if (resp.String2Value.IsNullOrEmpty() && resp.BooleanValue)
                        CurrentField.Value = "NO COMMENT";

                    CurrentField.ReadOnly = true;
                    CurrentField.Visible = true;
                    DesktopClient.Announce(true);
                    CurrentField = GetField("SONumber");
                }
            }
            else
                CurrentField = GetField("SONumber");

            DesktopClient.ActivateInputFor(CurrentField.Name, "");
        }

        /// <summary>
        /// Lists open invoicing batches, filtered by the text typed so far. The chosen batch is put
        /// into the input box and goes through the same checks as a typed number.
        /// </summary>
        public override async Task BatchLookupAsync()
        {
            string strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();
            DesktopClient.LockScreen("Loading... Please wait");
            Lookup<BatchNumber> resp = await _service.GetInvoicingBatchNumbersAsync();
            DesktopClient.UnlockScreen();

            if (!String.IsNullOrEmpty(resp.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Server Error", string.Format("The server return this error:\n{0}", resp.ErrorDescription), false, false, false);
                return;
            }

            if (resp.RecordList.Count == 0)
            {
                await DesktopClient.ShowMessageBoxAsync("No Available Batches", "There are no open batch numbers for Invoicing.  You may enter your own number to create a new batch.", false, false, false);
                return;
            }

            // Keeps batches whose number matches the filter under ContainsOrStartsWith and sorts
            // them by batch number. An empty filter is passed through to that helper unchanged.
            var batchList = resp.RecordList.Select(s => new { BatchNo = s.BatchNo, Comment = s.Comment}).Where(b => b.BatchNo.ContainsOrStartsWith(strFilter)).OrderBy(b => b.BatchNo);

            var r = await DesktopClient.ShowLookupAsync("Batch Lookup", null, batchList.ToSortedBindingList());

            if (r != null)
            {
                DesktopClient.SetInputText(r.BatchNo);

                await BatchProceedAsync();
            }
        }

        /// <summary>
        /// Stores the trimmed comment for later populate calls and moves on to SONumber. An
        /// exception is logged and shown after the try block, so the message box is awaited outside
        /// the catch.
        /// </summary>
        public override async Task BatchCommentProceedAsync()
        {
            bool bPopMsg = false;
            string strMsg = String.Empty;

            try
            {
                CurrentField.Value = CurrentBatchComment = DesktopClient.activeTextBox.Text.Trim();
                DesktopClient.PlaySuccess();

                CurrentField = GetField("SONumber");
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("InvoicingApplication - BatchCommentProceedAsync", String.Format("Error raised: {0}", ex.Message), "");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", String.Format("Error raised: {0}", strMsg), false, false, false);
            }
        }

        /// <summary>
        /// Asks the server for the next sales order batch number for this company. The number is
        /// put into the prompt and input box; then the flow goes to the comment prompt or straight
        /// to SONumber. A null reply is treated as a communication failure.
        /// </summary>
        public override async Task BatchNextAsync()
        {
            ResponseSet resp = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("SalesOrderCommon/GetNextBatchNo?moduleCode={0}&companyCode={1}",
                DeviceSettings.BatchModuleCode.SalesOrder.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()), compression: CompressionRequestMode.GZip);

            if (resp == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false, false, false);
                return;
            }

            // The number wins when StringValue is set, even if an error text is also present. The
            // error text is shown only when no number came back.
            if (!string.IsNullOrEmpty(resp.StringValue))
            {
                BatchNo = CurrentField.Value = resp.StringValue;
                DesktopClient.SetInputText(BatchNo);
            }
            else if (!string.IsNullOrEmpty(resp.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);
                return ;
            }

            // As in BatchProceedAsync, a new batch starts without a comment.
            CurrentBatchComment = null;

            if (DeviceSettings.CurrentProfile.HasOptionKey("INV_COLLECT_BATCH_DESCRIPTION"))
            {
                CurrentField = GetField("BatchComment");
                CurrentField.ReadOnly = false;
            }
            else
                CurrentField = GetField("SONumber");

            DesktopClient.ActivateInputFor(CurrentField.Name, "");
        }

        /// <summary>
        /// Validates the scanned order and binds it as the current sales order. The checks run in a
        /// fixed order: exists, not locked by another user, batch matches, warehouse allowed,
        /// customer not on hold. It then caches the order's item aliases, locks the header record
        /// and positions input on Bin or Item.
        /// </summary>
        public override async Task SOProceedAsync()
        {
            CurrentField.Value = DesktopClient.GetInputText();
            SONumber = CurrentField.Value;
            DesktopClient.Announce(true);

            // Clears per-order state before validation, so a failed order leaves no lines,
            // previous item or counts from the order before.
            _soItems = new List<SOItemLines>();
            _previousItemCode = string.Empty;
            QtyScanned = 0;

            DesktopClient.LockScreen("Please wait. Validating Sales Order...");
            var result = await _service.ValidateSalesOrder(SONumber, (int)ExtensionMethod.TransactionCode.Invoicing, false);

            // An empty record list means the order did not validate. The server's error text is
            // shown when it is not empty; otherwise a generic message is shown.
            if (result.RecordList == null || result.RecordList.Count == 0)
            {
                if (result.ErrorDescription != String.Empty)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", result.ErrorDescription, false, false, false);
                }
                else
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error", "The server was not able to validate this sales order number.", false, false, false);
                }

                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                return;
            }

            // Another user holds the order and this profile does not allow multi-use orders, so
            // the order is refused outright.
            if (result.RecordList[0].UsedByDiffUser && !DeviceSettings.CurrentUser.WMSProfile.AllowInvoicingPackingMultiUseOrder)
            {
                await DesktopClient.ShowMessageBoxAsync("Order In Use",
                    string.Format("This Sales Order is in use by {0}.  You will not be able to work on it until the other user gets out.", result.RecordList[0].InUseUser.NullToEmptyString()), false, false, false);

                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                return;
            }

            // Even with multi-use allowed, a held order can only be joined from the same batch.
            // The message names the holding user and the order's batch.
            if (result.RecordList[0].UsedByDiffUser && !result.RecordList[0].BatchNo.NullToEmptyString().Equals(BatchNo.NullToEmptyString()))
            {
                await DesktopClient.ShowMessageBoxAsync("Order In Use",
                   string.Format("This Sales Order already exists {0} for user {1}. You cannot work on this Sales Order unless the batch match {2}.",
                   !string.IsNullOrEmpty(result.RecordList[0].BatchNo) ? String.Format("in batch {0}", result.RecordList[0].BatchNo) : "",
                   result.RecordList[0].InUseUser, result.RecordList[0].BatchNo.NullToEmptyString()), false, false, false);

                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                return;
            }

            // Applies only when batch prompts exist. An order already assigned to a different
            // non-empty batch must be worked under that batch.
            if (Fields.Any(f => f.Name.Equals("BatchNo")) && !result.RecordList[0].BatchNo.NullToEmptyString().Equals(string.Empty) && !result.RecordList[0].BatchNo.NullToEmptyString().Equals(BatchNo.NullToEmptyString()))
            {
                await DesktopClient.ShowMessageBoxAsync("Wrong Batch", string.Format("This Sales Order already exists in batch {0}, please change your batch number to continue with this order.", result.RecordList[0].BatchNo.NullToEmptyString()), false, false, false);
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                return;
            }

            DesktopClient.UnlockScreen();
            // Everything after this point relies on CurrentSalesOrder, for example warehouse
            // checks, credit hold messages, header locking and the tracking-number post URL.
            CurrentSalesOrder = result.RecordList[0].SalesOrder;

            // Preloads the alias cache, so ItemProceedAsync can resolve alias barcodes for this
            // order without a server round trip.
            if (result.RecordList[0].ItemsWithAliases.Any())
                ItemsAndAliasesRepository.Instance.AddNewRange(result.RecordList[0].ItemsWithAliases);

            // The order's warehouse becomes the device's working warehouse before the profile
            // check and later bin and lot lookups.
            DeviceSettings.CurrentWarehouseCode = result.RecordList[0].SOWarehouseCode;

            // If the profile may not invoice from this warehouse, the order number is cleared and
            // the SO prompt is reactivated.
            if (!await IsWarehouseAllowedForProfileAsync(CurrentSalesOrder.WareHouseCode.NullToEmptyString(),ExtensionMethod.TransactionCode.Invoicing))
            {
                CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor("SONumber", "");
                return;
            }

            // A credit-hold flag of "Y" blocks the order unless the profile allows invoicing
            // customers on hold.
            if (result.RecordList[0].CustomerCreditHold.NullToEmptyString().Equals("Y") && !DeviceSettings.CurrentProfile.AllowInvoicingCustomerOnHold)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", string.Format("This customer {0} is on a credit hold.", CurrentSalesOrder.CustomerNo), false, false, false);
                CurrentField.Value = string.Empty;
                return;
            }

            // Locks the order header for invoicing. EvtetroApplicationClosing releases the lock
            // when the screen closes.
            await LockHeaderRecord(CurrentSalesOrder.SalesOrderNo, ExtensionMethod.TransactionCode.Invoicing);

            DesktopClient.PlaySuccess();

            QtyScanned = 0;

            // Reorders Bin in Fields before the first item prompt is shown, so the prompt sequence
            // matches the bin-first setting.
            RearrangeItemBinFields();

            if (AllowInvoicingBinFirst)
                CurrentField = GetField("Bin");
            else
                CurrentField = GetField("Item");

            DesktopClient.ActivateInputFor(CurrentField.Name, "");
        }

        /// <summary>
        /// Shows a paged sales order picker filtered by the typed text, the user's warehouses and
        /// the current batch. The chosen order goes through SOProceedAsync; cancelling clears the
        /// prompt.
        /// </summary>
        public override async Task SOLookupAsync()
        {
            _orders.Clear();

            string barcode = DesktopClient.activeTextBox.Text.TrimEnd();

            // This local SalesOrderBindingService hides the _service field inside this method. The
            // boolean arguments include the profile's multi-use permission, so orders held by
            // others are listed only when that is allowed.
            SalesOrderBindingService _service = new SalesOrderBindingService(barcode, ExtensionMethod.TransactionCode.Invoicing, DeviceSettings.UserWarehouseList,BatchNo, "", DeviceSettings.CurrentProfile.AllowInvoicingPackingMultiUseOrder, false, false);
                        
            DesktopClient.LockScreen("Loading sales orders...", true);
            await _service.LoadQueuedPages();
            DesktopClient.UnlockScreen();

            SalesOrderLookup r = await DesktopClient.ShowBoundSOLookupAsync("Item Lookup", _service);

            if (r == null)
            {
                DesktopClient.activeTextBox.Text = string.Empty;
                CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                return;
            }

            // The order number is trimmed before it goes into the input box, because
            // SOProceedAsync reads the box rather than the lookup row.
            DesktopClient.SetInputText(r.SalesOrderNo.TrimEnd());

            await SOProceedAsync();


        }

        /// <summary>
        /// Plain Enter on the Item prompt: no line key is known, so a multi-line item asks the user
        /// to pick a line.
        /// </summary>
        public override async Task ItemProceedAsync()
        {
            await ItemProceedAsync(String.Empty);
        }
        /// <summary>
        /// Resolves a scanned code to one sales order line and prepares the bin, lot, serial or
        /// quantity prompt that follows. It tries GS1 parsing, the alias cache, multi-item alias
        /// choice, a scan-each fast post, the local line cache and finally a server line lookup, in
        /// that order. A lineKey from the unresolved lookup picks the line directly.
        /// </summary>
        public override async Task ItemProceedAsync(string lineKey)
        {
            // Resets the unit and alias mode for the new item, so conversions from the previous
            // item cannot change this item's quantities.
            _CurrentUOM = new UnitOfMeasure();
            UseAliasConversionQty = false;
            bool bPopMsg = false;
            string strMsg = String.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait");

                string strBarcode = DesktopClient.activeTextBox.Text.Trim();

                GS1Barcode = null;

                // With GS1 enabled, a parsed barcode's item code replaces the scanned text.
                // GS1Barcode stays set so lot, serial, expiration and quantity data can be used
                // later. A failed parse leaves the raw text and no GS1 data.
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

                //CHeck if the strcode if found in Alias cache
                ItemWithAlias itemalias = ItemsAndAliasesRepository.Find(strBarcode);

                //check if we find it
                if (itemalias != null)
                {
                    //found something
                    CurrentField.Value = DesktopClient.activeTextBox.Text = itemalias.ItemCode;
                    CurrentAliasCode = itemalias.AliasItemNo;

                    // Marker value: the alias is already resolved locally. It is sent as the alias
                    // code in the lookups that follow, and is replaced with the alias description
                    // or number once a line is chosen.
                    strBarcode = "*^RESOLVED^*";
                }
                else if (DeviceSettings.HasAliasListMultiItems)
                {
                    // When an alias can map to several items, the helper picks one. Null means the
                    // user backed out, so processing stops. An empty string keeps the scanned
                    // code, and anything else replaces it.
                    string result = await this.GetAvailItems4Alias(strBarcode, SONumber, ExtensionMethod.TransactionCode.Invoicing);

                    //if null we should stop as 
                    if (result == null)
                    {
                        DesktopClient.UnlockScreen();
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                        return;
                    }

                    if (!result.Equals(String.Empty))
                    {
                        DesktopClient.SetInputText(result);
                    }
                    else
                    {
                        DesktopClient.SetInputText(strBarcode);
                    }

                    
                }

                // From here the Item prompt holds the resolved item code, not the raw barcode or
                // alias.
                GetField("Item").Value = DesktopClient.GetInputText().Trim();

                Lookup<SOItemLines> oValidationResult = new Lookup<SOItemLines>();

                //bool for scanning on the fly                
                bool bOnTheFly = false;

                // Scan-each fast path on server versions 17.06121 and later: one request both
                // finds the line and posts one unit. If it posts, the method finishes here. If
                // not, the lines it returned become the validation result and no second lookup is
                // sent.
                if (DesktopClient.ConnectItVersion() >= 17.06121 && ScanEachItem )
                {
                    ResponseRecordList<SOItemLines> response = await this.PostScanEachSOItem(DesktopClient.GetInputText(), strBarcode);

                    //now here, if is false then we should continue the the current one, since we have data already.
                    if (response.BooleanValue)
                    {
                        DesktopClient.PlaySuccess();

                        // Lot and serial are cleared because a fast-posted scan-each item has no
                        // lot or serial step.
                        CurrentItem = response.RecordList[0];
                        CurrentLotCode = "";
                        CurrentSerial = "";

                        //check that if we have alias and we need to replace it
                        if (itemalias != null)
                        {
                            CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
                            CurrentItem.AliasDescription = itemalias.AliasItemDesc;

                            // For alias quantities above 1 the description is used as the alias
                            // code, otherwise the alias number. The same rule applies later in the
                            // normal path.
                            strBarcode = itemalias.UDF_Alias_Qty > 1 ? itemalias.AliasItemDesc.NullToEmptyString() : itemalias.AliasItemNo.NullToEmptyString();
                        }
                        else
                        {
                            // The fast path found the item by a code not in the alias cache, so an
                            // entry is added. Later scans of the same code then resolve locally.
                            ItemWithAlias value = new ItemWithAlias()
                            {
                                ItemCode = CurrentItem.ItemCode,
                                CompanyCode = DeviceSettings.CurrentCompanyCode,
                                ItemCodeDesc = CurrentItem.ItemCodeDesc,
                                Valuation = CurrentItem.Valuation,
                                AliasItemNo = strBarcode,
                                AliasItemDesc = CurrentItem.AliasDescription,
                                UDF_Alias_Qty = CurrentItem.AliasQty
                            };

                            // The cache key joins item code, alias number and company with double
                            // bars, for example "WIDGET||CASE12||01".
                            value.ID = $"{value.ItemCode}||{value.AliasItemNo.NullToEmptyString()}||{value.CompanyCode}";

                            ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias>() { value });
                        }

                        SetCurrentItem(CurrentItem);

                        // The server reply's DecimalValue becomes the line's shipped and scanned
                        // totals. The counter is set one lower because
                        // QuantitySerialProceedAsync's scan-each branch adds one, so it ends equal
                        // to the server total.
                        CurrentItem.QuantityShipped = CurrentItem.QtyScanned = response.DecimalValue;
                        QtyScanned = (int)(response.DecimalValue - 1);
                    
                        // Keeps the cached copy of the line in step with the new shipped quantity,
                        // so later over-ship checks on cached lines see it.
                        var item = _soItems.FirstOrDefault(l => l.LineKey == CurrentItem.LineKey && l.ItemCode == CurrentItem.ItemCode);
                        if (item != null)
                        {
                            item.QuantityShipped = CurrentItem.QuantityShipped;
                        }
                        await QuantitySerialProceedAsync(CurrentItem);
                        return;
                     
                    }
                    else
                    {
                        // Marks that the fast-path reply already stands in for a server lookup, so
                        // the version-specific request below is built but not sent.
                        bOnTheFly = true;

                        oValidationResult = new Lookup<SOItemLines>()
                        {
                            RecordList = response.RecordList,
                            ErrorDescription = response.ErrorDescription
                        };
                    }
                }
                else
                {
                    // Otherwise the cached lines for this item code come first. ErrorDescription
                    // stays null, so a server lookup follows only when the cache has no matching
                    // line.
                    oValidationResult = new Lookup<SOItemLines>()
                    {
                        RecordList = _soItems.Where(l => l.ItemCode == CurrentField.Value).ToList()
                    };
                }

                // Reaches the server when no line is known yet or the fast path reported an error.
                // The request differs by server version: a JSON POST from 20.11201, query strings
                // with device id and optional bin from 16.0914, and a shorter query string before
                // that.
                if (!oValidationResult.RecordList.Any() || !oValidationResult.ErrorDescription.IsNullOrEmpty())
                {
                    string strQuery = string.Empty;

                    if (DesktopClient.ConnectItVersion() >= 20.11201)
                    {
                        strQuery = "Invoicing/PostGetLines4SOItem?companyCode=" + DeviceSettings.CurrentCompanyCode;

                       // The bin is sent only in bin-first mode, so the server can match lines to
                       // the bin the user already chose. The GS1 additional id goes as DeviceID
                       // when a GS1 barcode was parsed.
                       var dataModel = new RequestLookupShipping()
                        {
                            CompanyCode = DeviceSettings.CurrentCompanyCode,
                            OrderNo = SONumber,
                            ItemCode = DesktopClient.activeTextBox.Text.TrimEnd(),
                            TransactionCode = (int)ExtensionMethod.TransactionCode.Invoicing,
                            WarehouseCode = string.Empty,
                            AliasItemCode = strBarcode,
                            DeviceID = GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId.Trim(),
                            BinLocation = AllowInvoicingBinFirst ? CurrentBinCode : string.Empty,
                            ScanEach = false,
                            HasShipAllocated = DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot,
                            MasUserID = DeviceSettings.CurrentUser.ERPCode,
                            DefaultAliasQtyZero = DeviceSettings.HasDefaultAliasQtyZero
                        };

                        if (!bOnTheFly)
                            oValidationResult = await DesktopClient.PostJsonAsync<Lookup<SOItemLines>>(strQuery, dataModel, "", false, 45);
                    }
                    else
                    {
                        if (DesktopClient.ConnectItVersion() >= 16.0914)
                        {
                            if (AllowInvoicingBinFirst)
                            {
                                strQuery = string.Format("Invoicing/GetLines4SOItem?itemCode={0}&companyCode={1}&salesOrderNo={2}&aliasItemCode={3}&deviceID={4}&binCode={5}",
                                    DesktopClient.GetInputText().TrimEnd().ToUrlFriendly(),
                                    DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                                    SONumber.ToUrlFriendly(),
                                    strBarcode.ToUrlFriendly(),
                                    GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId.ToUrlFriendly(),
                                    CurrentBinCode.ToUrlFriendly());
                            }
                            else
                            {
                                strQuery = string.Format("Invoicing/GetLines4SOItem?itemCode={0}&companyCode={1}&salesOrderNo={2}&aliasItemCode={3}&deviceID={4}",
                                    DesktopClient.GetInputText().TrimEnd().ToUrlFriendly(),
                                    DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                                    SONumber.ToUrlFriendly(),
                                    strBarcode.ToUrlFriendly(),
                                    GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId.ToUrlFriendly());
                            }
                        }
                        else
                        {
                            strQuery = string.Format("Invoicing/GetLines4SOItem?itemCode={0}&companyCode={1}&salesOrderNo={2}&aliasItemCode={3}",
                                DesktopClient.GetInputText().TrimEnd().ToUrlFriendly(),
                                DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                                SONumber.ToUrlFriendly(),
                                strBarcode.ToUrlFriendly());
                        }

                        if (!bOnTheFly)
                            oValidationResult = await DesktopClient.GetJsonAsync<Lookup<SOItemLines>>(strQuery, compression: CompressionRequestMode.GZip);
                    }

                    // A null reply and a reply with error text both stop processing here with a
                    // message box, whether the result came from the server or the fast path.
                    if (oValidationResult == null)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating item.", false, false, false);
                        DesktopClient.UnlockScreen();
                        return;
                    }

                    if (oValidationResult.ErrorDescription != null && !string.IsNullOrEmpty(oValidationResult.ErrorDescription))
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", oValidationResult.ErrorDescription, false, false, false);
                        DesktopClient.UnlockScreen();
                        return;
                    }

                    // Kit handling trims the lines to the ones this kit mode can post. In
                    // ProcessKitParent mode, lines marked KitParentItem with a kit line key are
                    // removed. In ProcessAllKitComponents mode, non-parent lines with a kit line
                    // key are removed.
                    if (InvoiceSalesKit == KitProcessMethod.ProcessKitParent)
                    {
                        oValidationResult.RecordList.RemoveAll(i => i.KitParentItem && !i.SalesKitLineKey.IsNullOrEmpty());
                    }

                    if (InvoiceSalesKit == KitProcessMethod.ProcessAllKitComponents)
                    {
                        oValidationResult.RecordList.RemoveAll(i => !i.KitParentItem && !i.SalesKitLineKey.IsNullOrEmpty());
                    }


                    // If no lines are left after the kit filter, the scan fails with "Item not
                    // found."
                    if (oValidationResult.RecordList.Count == 0)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", "Item not found.", false, false, false);
                        DesktopClient.UnlockScreen();
                        return;
                    }

                    // Lines are cached only when the profile does not allow multi-use orders. With
                    // multi-use, every scan that misses the cache asks the server again.
                    if (!DeviceSettings.CurrentProfile.AllowInvoicingPackingMultiUseOrder)
                    {
                        _soItems.AddRange(oValidationResult.RecordList);
                    }
                }

                // Remembers the item before this scan. If the new line is for a different item,
                // the scanned counter is reset further down.
                if(CurrentItem != null)
                {
                    PreviousItemCode = CurrentItem.ItemCode;
                }
                
                // An item on several lines needs one chosen line. The line key from the unresolved
                // lookup is used when given; otherwise the user picks from a list. A key that is
                // not in the list throws, and the outer catch shows the exception text.
                if (oValidationResult.RecordList.Count > 1)
                {
                    //The item was selected from the unresolved screen
                    //set up the line key for items
                    if(!lineKey.Equals(string.Empty))
                    {
                        CurrentItem = oValidationResult.RecordList.First(s => s.LineKey == lineKey);
                        CurrentField.Value = CurrentItem.ItemCode;
                        LineKey = lineKey;
                    }
                    else
                    {
                        // Each choice shows the open ordered quantity. For example, ordered 10
                        // with 2 backordered shows "QtyOrdered: 8".
                        var lines = oValidationResult.RecordList.Select(s => new
                        {
                            s.LineKey,
                            Description = "QtyOrdered: " + (s.QuantityOrdered - s.QuantityBackOrdered).ToString(DeviceSettings.DigitPattern)
                        });

                        var selected = await DesktopClient.ShowLookupAsync("Line Key Lookup", String.Format("Item exists more than once in this Sales Order.\r\nPlease select line key for item {0}", oValidationResult.RecordList[0].ItemCode), lines.ToSortedBindingList());

                        if (selected != null)
                        {
                            CurrentItem = oValidationResult.RecordList.First(s => s.LineKey == selected.LineKey);
                            CurrentField.Value = CurrentItem.ItemCode;
                            LineKey = selected.LineKey;
                        }
                        else
                        {
                            // Cancelling the line choice leaves CurrentItem unchanged and returns
                            // to the Item prompt.
                            DesktopClient.UnlockScreen();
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
                // Copies the cached alias quantity and description onto the chosen line, so
                // SetAliasUOM can switch to alias units and the alias code is set below.
                if (itemalias != null)
                {
                    CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
                    CurrentItem.AliasDescription = itemalias.AliasItemDesc.NullToEmptyString();

                    strBarcode = itemalias.UDF_Alias_Qty > 1 ? itemalias.AliasItemDesc.NullToEmptyString(): itemalias.AliasItemNo.NullToEmptyString();
                }

                // SetCurrentItem runs after CurrentItem has its alias data, so anything it updates
                // sees the final line.
                SetCurrentItem(CurrentItem);

                /*********************************  TAKE PICTURE *******************************************/
                if (DeviceSettings.CurrentProfile.AllowInvoicingItemPhoto)
                    DesktopClient.SendPicture(CurrentField);

                // The line's own warehouse wins. Otherwise the order's warehouse is used, so
                // lookups and posts for this item use the right warehouse.
                if (CurrentItem.WarehouseCode != null)
                    DeviceSettings.CurrentWarehouseCode = CurrentItem.WarehouseCode;
                else
                    DeviceSettings.CurrentWarehouseCode = CurrentSalesOrder.WareHouseCode;

                // A line with an empty valuation takes the order's warehouse on the line itself as
                // well.
                if (CurrentItem.Valuation.Equals(string.Empty))
                    CurrentItem.WarehouseCode = CurrentSalesOrder.WareHouseCode;

                // This check runs for each item, not just for the order, because lines can carry
                // their own warehouse. A refused warehouse clears the prompt and returns to Item.
                if (!await IsWarehouseAllowedForProfileAsync(CurrentItem.WarehouseCode.NullToEmptyString(), ExtensionMethod.TransactionCode.Invoicing, false))
                {
                    CurrentField.Value = string.Empty;
                    DesktopClient.ActivateInputFor("Item", "");
                    return;
                }

                // When the scanned code differs from the item code, ignoring case, it is kept as
                // the alias code. That makes alias conversion possible in SetAliasUOM.
                if (!string.Equals(CurrentItem.ItemCode, strBarcode, StringComparison.OrdinalIgnoreCase))
                    CurrentAliasCode = strBarcode;
                else
                    CurrentAliasCode = string.Empty;

                // The scanned counter carries over between scans of the same item and resets when
                // the item changes.
                QtyScannedEach = 0;
                if (CurrentItem != null && !PreviousItemCode.Equals(CurrentItem.ItemCode))
                    QtyScanned = 0;

                CurrentLotCode = "";
                CurrentSerial = "";

                // Outside bin-first mode the bin belongs to the previous item, so it is cleared.
                // Bin-first keeps the chosen bin.
                if (!AllowInvoicingBinFirst)
                    CurrentBinCode = "";

                GetField("ItemDescription").Value = CurrentItem.ItemCodeDesc;
                GetField("ItemDescription").Visible = true;

                // Multi-bin warehouses are marked in the label, for example "WH1 | (MB) Main";
                // others show "WH1 | Main".
                var multibin = DeviceSettings.CurrentWarehouse.IsMultiBin ? " | (MB) " : " | ";

                GetField("Warehouse").Value = DeviceSettings.CurrentWarehouseCode + multibin + DeviceSettings.CurrentWarehouse.Description.NullToEmptyString();
                GetField("Warehouse").Visible = true;

                GetField("UOM").Visible = true;

                /*********************************  WORK IN UOMs *******************************************/
                    SetAliasUOM(CurrentItem);
                /******************************************************************************************/

                DesktopClient.PlaySuccess();

                // Runs after SetAliasUOM because the shipped and ordered figures are scaled by the
                // display conversion it sets.
                DisplayQuantities();

                // A bin step is needed only in multi-bin warehouses, for items with multi-bin
                // enabled and item codes that do not start with "/" or "*". In bin-first mode the
                // bin is known, so lot, serial or quantity comes next. Otherwise the Bin prompt
                // opens, prefilled with the item's default bin.
                if (DeviceSettings.CurrentWarehouse.IsMultiBin && !CurrentItem.MultiBinDisabled && !CurrentItem.ItemCode.StartsWith("/") && !CurrentItem.ItemCode.StartsWith("*"))
                {
                    if (AllowInvoicingBinFirst)
                    {
                        await SetInputAfterBinAsync();
                        return;
                    }
                    else
                    {
                        // setting prompt for bin
                        CurrentField = GetField("Bin");
                        GetField("Bin").ReadOnly = false;
                        GetField("Bin").Focusable = true;
                        CurrentField.Value = CurrentItem.WhseBinLocation.NullToEmptyString();
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");

                        //check for scan each to plase qty.
                        SetQuantityForScanEachItem();
                    }
                }
                else
                {
                    // Without a bin step, the item's default bin is used, shown read-only and
                    // skipped by focus. Input then moves to the lot, serial or quantity step.
                    GetField("Bin").Value = this.CurrentBinCode = CurrentItem.WhseBinLocation.NullToEmptyString();
                    GetField("Bin").Visible = true;
                    GetField("Bin").ReadOnly = true;
                    GetField("Bin").Focusable = false;
                    await SetInputAfterBinAsync();
                }
            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false, false);
            }
        }

        /// <summary>
        /// Lists the items on the current order that match the typed filter and sends the chosen
        /// code through ItemProceedAsync. Cancelling returns to the Item prompt. The server reply's
        /// RecordList is read without a null check.
        /// </summary>
        public override async Task ItemLookupAsync()
        {
            string strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();
            Lookup<ItemLookup> resp = await DesktopClient.GetJsonAsync<Lookup<ItemLookup>>(string.Format("SalesOrderCommon/SOItemLookup?salesOrderNo={0}&companyCode={1}",
                SONumber.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()), compression: CompressionRequestMode.GZip);

            if (!string.IsNullOrEmpty(resp.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);
                return;
            }

            var itemList = resp.RecordList.Select(s => new
            {
                s.ItemCode,
                Description = string.Format("{0}",
                    s.ItemDescription
                )
            }).Where(i => i.ItemCode.ContainsOrStartsWith(strFilter));

            var r = await DesktopClient.ShowLookupAsync("Item Lookup", null, itemList.ToSortedBindingList());

            if (r != null)
            {
                DesktopClient.SetInputText(r.ItemCode);

                await ItemProceedAsync(string.Empty);
            }
            else
                DesktopClient.ActivateInputFor("Item", "");
        }

        /// <summary>
        /// Shows bins holding stock for the current item, or for any item in bin-first mode. The
        /// total allocated to this order is in the title, and allocated bins are coloured green.
        /// The chosen bin goes through BinProceedAsync, and errors are logged and shown after the
        /// try block.
        /// </summary>
        public override async Task BinLookupAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait");

                // In bin-first mode the bin comes before the item, so the lookup is not tied to
                // the last item and lists bins for the order as a whole.
                if (AllowInvoicingBinFirst)
                {
                    CurrentItem = null;
                }

                Lookup<BinQtyAllocated> resp = await _service.BinLookup(DeviceSettings.CurrentWarehouseCode,
                    CurrentItem == null ? "" : CurrentItem.ItemCode , SONumber.NullToEmptyString(),
                    (int)ExtensionMethod.TransactionCode.Invoicing);

                DesktopClient.UnlockScreen();

                var resp2 = resp.RecordList;
                if (resp2.Count == 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("No Stock", "There are no bins with product available for this item.", false, false, false);
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    return;
                }

                string strTitle = string.Empty;
                // The title appears only when at least one bin has allocation. It sums the
                // allocation across all listed bins.
                if (resp.RecordList.Any(r => r.QtyAllocated > 0))
                    strTitle = string.Format("Allocated for SO: {0}\n  Tot Qty: {1}", this.SONumber, resp.RecordList.Sum(r => r.QtyAllocated).ToString(DeviceSettings.DigitPattern));

                var lookupList = resp2.Select(w => new
                {
                    Bin = w.BinID,
                    Description = string.Format("Qty Avail: {0}\nAlloc to SO: {1}", w.QtyOnHand.ToString(DeviceSettings.DigitPattern), w.QtyAllocated.ToString(DeviceSettings.DigitPattern)),
                    Color = (w.QtyAllocated > 0) ? "Green" : null
                }).ToSortedBindingList();


                string strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();
                // A filter equal to the item's default bin, which ItemProceedAsync puts into the
                // Bin prompt, does not narrow the list. Other filters are matched without case.
                if (!string.IsNullOrEmpty(strFilter))
                {
                    if (strFilter != CurrentItem?.WhseBinLocation.NullToEmptyString())
                        lookupList = resp2.Select(w => new
                        {
                            Bin = w.BinID,
                            Description = string.Format("Qty Avail: {0}\nAlloc to SO: {1}", w.QtyOnHand.ToString(DeviceSettings.DigitPattern), w.QtyAllocated.ToString(DeviceSettings.DigitPattern)),
                            Color = (w.QtyAllocated > 0) ? "Green" : null
                        }).Where(i => i.Bin.ToUpper().ContainsOrStartsWith(strFilter.ToUpper())).ToSortedBindingList();
                }

                var r = await DesktopClient.ShowLookupAsync("Bin Lookup", strTitle, lookupList);

                if (r != null)
                {
                    DesktopClient.SetInputText(r.Bin);
                    await BinProceedAsync();
                }

            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("InvoicingApplication.BinLookup", String.Format("Error raised: {0}", ex.Message), "");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync(Title + " Error", strMsg, false, false, false);
            }
        }

        /// <summary>
        /// Checks the entered bin for the current warehouse, item and order, then continues.
        /// Bin-first goes to Item; otherwise it goes to the lot, serial or quantity step. An empty
        /// bin, a null reply, server error text or a false BooleanValue each stop with a message.
        /// </summary>
        public override async Task BinProceedAsync()
        {
            bool bPopMsg = false;
            string strMsg = String.Empty;

            try
            {
                string strInput = CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

                if (strInput.IsNullOrEmpty())
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "The bin prompt cannot be empty;", false, false, false);
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }

                DesktopClient.Announce(true);

                // Bin-first starts a new bin context, so the previous item is dropped and the bin
                // is checked without an item.
                if (AllowInvoicingBinFirst)
                {
                    CurrentItem = null;
                }

                CurrentBinCode = strInput;

                ResponseSet resp = new ResponseSet();

                // Server versions after 17.0303 also take a tranCode, which is passed as the fixed
                // value 22. Older servers get the same query without it.
                if (DesktopClient.ConnectItVersion() > 17.0303)
                    resp = await DesktopClient.GetJsonAsync<ResponseSet>(String.Format("SalesOrderCommon/ValidateBin?warehouseCode={0}&binCode={1}&companyCode={2}&itemCode={3}&salesOrderNo={4}&tranCode={5}",
                        DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                        this.CurrentBinCode.ToUrlFriendly(),
                        DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                        CurrentItem == null ? "" : CurrentItem.ItemCode.ToUrlFriendly(),
                        this.SONumber.ToUrlFriendly(),22
                        ), compression: CompressionRequestMode.GZip);
                else
                    resp = await DesktopClient.GetJsonAsync<ResponseSet>(String.Format("SalesOrderCommon/ValidateBin?warehouseCode={0}&binCode={1}&companyCode={2}&itemCode={3}&salesOrderNo={4}",
                        DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                        this.CurrentBinCode.ToUrlFriendly(),
                        DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                        CurrentItem == null ? "" : CurrentItem.ItemCode.ToUrlFriendly(),
                        this.SONumber.ToUrlFriendly()
                        ), compression: CompressionRequestMode.GZip);


                if (resp == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server. Please try again.", false, false, false);
                    return;
                }

                if (!String.IsNullOrEmpty(resp.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);
                    return;
                }

                // BooleanValue false means the server did not accept the bin for this item and
                // order. The message says it was not found with enough quantity.
                if (!resp.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", String.Format("The selected bin '{0}' was not found with sufficient quantity for this item.", this.CurrentBinCode), false, false, false);
                    return;
                }

                DesktopClient.PlaySuccess();
           
                if (AllowInvoicingBinFirst)
                {
                    CurrentField = GetField("Item");
                    DesktopClient.ActivateInputFor(CurrentField);
                }
                else
                {
                    // With the qty-available option, the bin's available quantity from
                    // DecimalValue replaces the line's value, so the QtyAvail prompt shows stock
                    // for this bin.
                    if (DeviceSettings.CurrentProfile.HasOptionKey("INV_InvoicingShowsQtyAvail"))
                        CurrentItem.QuantityAvailable = resp.DecimalValue;

                    await SetInputAfterBinAsync();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("InvoicingApplication.BinProceed", String.Format("Error raised: {0}", ex.Message), "");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync(Title + " Error", strMsg, false, false, false);
            }
        }

        /// <summary>
        /// Lists lots for the current item, bin and order with on-hand and allocated quantities. It
        /// drops expired lots when the profile enforces sell-by dates, sorts by sell-by date, and
        /// passes the choice to LotProceedAsync with Quantity set to the lot's on-hand amount.
        /// </summary>
        public override async Task LotLookupAsync()
        {
            string strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();
            Lookup<LotSnLookup> resp = await DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>(String.Format("SalesOrderCommon/LotSnLookup?warehouseCode={0}&itemCode={1}&binCode={2}&tranCode={3}&salesOrderNo={4}&companyCode={5}",
                DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                CurrentItem.ItemCode.ToUrlFriendly(),
                CurrentBinCode.ToUrlFriendly(), (int)ExtensionMethod.TransactionCode.Invoicing, 
                SONumber.ToUrlFriendly(),
                DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()), compression: CompressionRequestMode.GZip);

            if (!String.IsNullOrEmpty(resp.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);
                return;
            }

            bool allexpired = false;

            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
                List<LotSnLookup> list = new List<LotSnLookup>();
                // Expiry filter for items that track expiration. Each parseable date goes through
                // CalculateSellByDate and is written back as a short date. A sell-by date before
                // today is dropped only when enforcement is on. Unparseable or empty dates are
                // kept.
                Action<LotSnLookup> AddToListIfNotExpired = (LotSnLookup lot) =>
                {
                    if (!lot.ExpireDate.IsNullOrEmpty())
                    {
                        DateTime date = default(DateTime);
                        if (DateTime.TryParse(lot.ExpireDate, out date))
                        {
                            DateTime date2 = CalculateSellByDate(date);
                            lot.ExpireDate = date2.ToShortDateString();
                            if (!DeviceSettings.CurrentProfile.AllowSalesOrdersAndIssuesEnforceExpirationDate || date2.Date >= DateTime.Now.Date)
                            {
                                list.Add(lot);
                            }
                            else
                            {
                                // The flag records that at least one lot was dropped. Together
                                // with an empty list it shows the all-expired message.
                                allexpired = true;
                            }
                        }
                        else
                        {
                            list.Add(lot);
                        }
                    }
                    else
                    {
                        list.Add(lot);
                    }
                };
                resp.RecordList.ForEach(AddToListIfNotExpired);
                resp.RecordList = list;
                // When every lot was dropped as expired, the user is told and returned to the
                // prompt instead of seeing an empty picker. A valuation containing "5" gives the
                // lot wording, anything else the serial wording.
                if (!list.Any() && allexpired)
                {
                    await DesktopClient.ShowMessageBoxAsync("Expired", "All " + (CurrentItem.Valuation.Contains("5") ? "lots have" : "serials have") + " expired and your current permissions prevent using one passed its expiration or use by date.");
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }
            }
            // Default rows in server order, used when no lot has a date. The filter is applied
            // only later, on the binding list.
            var lookupList = resp.RecordList.Select(s => new
            {
                Lot = s.LotSerialNo,
                HIDEME_Qty = s.QtyOnHand,
                Description = string.Format("Qty Avail: {0}\nAlloc this SO: {1}{2}",
                    s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                    s.QtyAllocated.ToString(DeviceSettings.DigitPattern),
                   string.IsNullOrEmpty(s.ExpireDate)?"":"\nSell By: " + s.ExpireDate),
                Color = (s.QtyAllocated > 0) ? "Green" : null
            }).ToList();
            // When any lot has a date, the list is rebuilt. Dated lots come first, sorted by
            // parsed date, with unparseable dates sorted as DateTime.MaxValue. Undated lots
            // follow, sorted by lot number, and both groups are filtered by the typed text.
            if (resp.RecordList.Any(s => !string.IsNullOrEmpty(s.ExpireDate)))
            {
                 lookupList = resp.RecordList.Where(s =>s.LotSerialNo.ContainsOrStartsWith(strFilter) && !string.IsNullOrEmpty(s.ExpireDate)).OrderBy(s => { DateTime d; return DateTime.TryParse(s.ExpireDate, out d) ? d : DateTime.MaxValue; }) .Select(s => new
                {
                    Lot = s.LotSerialNo,
                    HIDEME_Qty = s.QtyOnHand,
                    Description = string.Format("Qty Avail: {0}\nAlloc this SO: {1}{2}",
                        s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                        s.QtyAllocated.ToString(DeviceSettings.DigitPattern),
                       string.IsNullOrEmpty(s.ExpireDate) ? "" : "\nSell By: " + s.ExpireDate),
                    Color = (s.QtyAllocated > 0) ? "Green" : null
                }).ToList();
                lookupList.AddRange(resp.RecordList.Where(s =>s.LotSerialNo.ContainsOrStartsWith(strFilter) && string.IsNullOrEmpty( s.ExpireDate)).OrderBy(s => string.IsNullOrEmpty(s.ExpireDate)).ThenBy(s => s.LotSerialNo).Select(s => new
                {
                    Lot = s.LotSerialNo,
                    HIDEME_Qty = s.QtyOnHand,
                    Description = string.Format("Qty Avail: {0}\nAlloc this SO: {1}{2}",
                        s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                        s.QtyAllocated.ToString(DeviceSettings.DigitPattern),
                       string.IsNullOrEmpty(s.ExpireDate) ? "" : "\nSell By: " + s.ExpireDate),
                    Color = (s.QtyAllocated > 0) ? "Green" : null
                }).ToList());
            }

            string strTitle = string.Empty;

            // The title appears only when something is allocated to this order. It shows how many
            // lots carry an allocation and the total allocated.
            if (resp.RecordList.Any(r => r.QtyAllocated > 0))
                strTitle = string.Format("Allocated for SO: {0}\n No. Lots: {1}   Tot Qty: {2}", 
                    this.SONumber, resp.RecordList.Count(r => r.QtyAllocated > 0), 
                    resp.RecordList.Sum(r => r.QtyAllocated).ToString(DeviceSettings.DigitPattern));
             

            var bindingList = lookupList.ToSortedBindingList();

            // The typed filter is applied again, without case, to the lot column of the rows built
            // above.
            if (!string.IsNullOrEmpty(strFilter))
            {
                bindingList = lookupList.Where(i => i.Lot.ToUpper().ContainsOrStartsWith(strFilter.ToUpper())).ToSortedBindingList();
            }

            var r = await DesktopClient.ShowLookupAsync("Lot Lookup", strTitle, bindingList);

            // The chosen lot goes into the input box and its on-hand quantity into Quantity before
            // LotProceedAsync reads them.
            if (r != null)
            {
                DesktopClient.SetInputText(r.Lot);
                GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(r.HIDEME_Qty);
                await LotProceedAsync();
            }
        }

        /// <summary>
        /// Accepts a lot for the current item. When validation applies, it checks the lot with the
        /// server, enforces the sell-by check and shows the available quantity. Then it resets the
        /// scanned counter, shows quantities and either uses the GS1 quantity as GS1QtyPrompt says
        /// or moves to the Quantity prompt.
        /// </summary>
        public override async Task LotProceedAsync()
        {
            CurrentField.Value = DesktopClient.activeTextBox.Text.TrimEnd();
            CurrentLotCode = CurrentField.Value;

            // Server validation runs only when the valuation is exactly "5" and the WH_FAKE_LOT
            // mod key is off. With that key, the Lot prompt accepts any text, including an empty
            // one, as set up in SetInputAfterBinAsync.
            if (!DeviceSettings.HasModKey("WH_FAKE_LOT") && CurrentItem.Valuation == "5")
            {
                ResponseSet resp = await DesktopClient.GetJsonAsync<ResponseSet>(String.Format("Invoicing/ValidateLotSerial?itemCode={0}&lotSerialNo={1}&companyCode={2}&warehouseCode={3}&binCode={4}&salesOrderNo={5}",
                    CurrentItem.ItemCode.ToUrlFriendly(),
                    CurrentLotCode.ToUrlFriendly(),
                    DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                    DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                    CurrentBinCode.ToUrlFriendly(),
                    SONumber.ToUrlFriendly()), compression: CompressionRequestMode.GZip);

                if (!String.IsNullOrEmpty(resp.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);
                    return;
                }

                if (!resp.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Lot not valid!", false, false, false);
                    return;
                }

                // Clears the gate that SerialProceedAsync polls, because lot entry runs a server
                // check and the sell-by prompt.
                bIsValidating = false;

                // The server's expiration date is stored on the line and in _ExpirationDate.
                // CheckForMissingSellByDateAsync may change _ExpirationDate, which is copied back.
                // A false result clears the entry and keeps the user on Lot.
                _ExpirationDate = CurrentItem.ExpirationDate = resp.DateTimeNullable;

                if (await CheckForMissingSellByDateAsync())
                {
                    CurrentItem.ExpirationDate = _ExpirationDate;
                }
                else
                {
                    DesktopClient.SetInputText(string.Empty);
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    return;
                }

                // A null available quantity counts as zero. It is used by the optional QtyAvail
                // display and by the lot-QOH quantity prefill in SetInputToQty.
                QtyAvailable = resp.DecimalValue.NullToZeroDecimal();

                if (DeviceSettings.CurrentProfile.HasOptionKey("INV_InvoicingShowsQtyAvail"))
                {
                    GetField("QtyAvail").Value = QtyAvailable.ToString(DeviceSettings.DigitPattern);
                    GetField("QtyAvail").Visible = true;

                    DesktopClient.UpdateView("QtyAvail");
                }
            }

            // A new lot starts a new count, so units scanned under an earlier lot are not added.
            QtyScanned = 0;

            DisplayQuantities();

            GetField("QtyOrdShp").Visible = true;

            DesktopClient.PlaySuccess();

            // A GS1 barcode carries a quantity. With scan-each, or with DoNotPrompt, that quantity
            // is typed into the input box and posted at once. PrefillPromptAndStop leaves it in
            // Quantity for the user to confirm. DoNotUse clears Quantity.
            if (GS1Barcode != null)
            {
                CurrentField = GetField("Quantity");
                CurrentField.ValueAsDecimal = GS1Barcode.Quantity;

                if (ScanEach)
                {
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                    await QuantityProceedAsync();
                }
                else
                {
                    if (GS1QtyPrompt == GS1QtyPromptType.DoNotPrompt)
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                        DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                        await QuantityProceedAsync();
                    }
                    else if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
                    {
                        CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                    }
                    else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
                    {
                        CurrentField.Value = string.Empty;
                    }

                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                }
            }
            else
                SetInputToQty();
        }

        /// <summary>
        /// Works like LotLookupAsync for serial numbers: same request, same expiry filter and date
        /// ordering, with the serial's on-hand quantity kept as text. The chosen serial goes
        /// through SerialProceedAsync with Quantity set from that text.
        /// </summary>
        public override async Task SerialLookupAsync()
        {
            string strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();
            Lookup<LotSnLookup> resp = await DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>(String.Format("SalesOrderCommon/LotSnLookup?warehouseCode={0}&itemCode={1}&binCode={2}&tranCode={3}&salesOrderNo={4}&companyCode={5}",
                    DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                    CurrentItem.ItemCode.ToUrlFriendly(),
                    CurrentBinCode.ToUrlFriendly(),
                    (int)ExtensionMethod.TransactionCode.Invoicing,
                    SONumber.ToUrlFriendly(),
                    DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()), compression: CompressionRequestMode.GZip);


            if (!String.IsNullOrEmpty(resp.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);
                return;
            }

            // The same expiry rule as for lots: a serial is dropped only when its parsed sell-by
            // date is before today and the profile enforces expiration. The flag is set by any
            // dropped serial.
            bool allexpired = false;
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
                List<LotSnLookup> list = new List<LotSnLookup>();
                Action<LotSnLookup> AddToListIfNotExpired = (LotSnLookup serial) =>
                {
                    if (!serial.ExpireDate.IsNullOrEmpty())
                    {
                        DateTime date = default(DateTime);
                        if (DateTime.TryParse(serial.ExpireDate, out date))
                        {
                            DateTime date2 = CalculateSellByDate(date);
                            serial.ExpireDate = date2.ToShortDateString();
                            if (!DeviceSettings.CurrentProfile.AllowSalesOrdersAndIssuesEnforceExpirationDate || date2.Date >= DateTime.Now.Date)
                            {
                                list.Add(serial);
                            }
                            else
                            {
                                allexpired = true;
                            }
                        }
                        else
                        {
                            list.Add(serial);
                        }
                    }
                    else
                    {
                        list.Add(serial);
                    }
                };
                resp.RecordList.ForEach(AddToListIfNotExpired);
                resp.RecordList = list;
                if (!list.Any() && allexpired)
                {
                    await DesktopClient.ShowMessageBoxAsync("Expired", "All " + (CurrentItem.Valuation.Contains("5") ? "lots have" : "serials have") + " expired and your current permissions prevent using one passed its expiration or use by date.");
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }
            }
            // HIDEME_Qty is formatted text here, unlike the numeric value in the lot lookup.
            // Convert.ToDecimal parses it back when a row is chosen.
            var lookupList = resp.RecordList.Select(s => new
            {
                Serial = s.LotSerialNo,
                Description = string.Format(" Qty Avail: {0}\n Alloc this SO: {1}{2}",
                    s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                    s.QtyAllocated.ToString(DeviceSettings.DigitPattern),
                   string.IsNullOrEmpty(s.ExpireDate) ? "" : "\nSell By: " + s.ExpireDate),
                Color = (s.QtyAllocated > 0) ? "Green" : null,
                HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern)
            }).ToList();
            if (resp.RecordList.Any(s => !string.IsNullOrEmpty(s.ExpireDate)))
            {
                lookupList = resp.RecordList.Where(s => s.LotSerialNo.ContainsOrStartsWith(strFilter) && !string.IsNullOrEmpty(s.ExpireDate)).OrderBy(s => { DateTime d; return DateTime.TryParse(s.ExpireDate, out d) ? d : DateTime.MaxValue; }).Select(s => new
                {
                    Serial = s.LotSerialNo,
                    Description = string.Format(" Qty Avail: {0}\n Alloc this SO: {1}{2}",
                        s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                         s.QtyAllocated.ToString(DeviceSettings.DigitPattern),
                       string.IsNullOrEmpty(s.ExpireDate) ? "" : "\nSell By: " + s.ExpireDate),
                    Color = (s.QtyAllocated > 0) ? "Green" : null,
                    HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern)
                }).ToList();
                lookupList.AddRange(resp.RecordList.Where(s => s.LotSerialNo.ContainsOrStartsWith(strFilter) && string.IsNullOrEmpty(s.ExpireDate)).OrderBy(s => string.IsNullOrEmpty(s.ExpireDate)).ThenBy(s => s.LotSerialNo).Select(s => new
                {
                    Serial = s.LotSerialNo,
                    Description = string.Format(" Qty Avail: {0}\n Alloc this SO: {1}{2}",
                        s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                         s.QtyAllocated.ToString(DeviceSettings.DigitPattern),
                       string.IsNullOrEmpty(s.ExpireDate) ? "" : "\nSell By: " + s.ExpireDate),
                    Color = (s.QtyAllocated > 0) ? "Green" : null,
                    HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern)
                }).ToList());
            }
            var bindingList = lookupList.ToSortedBindingList();
            if (!string.IsNullOrEmpty(strFilter))
            {
                bindingList = lookupList.Where(i => i.Serial.ToUpper().ContainsOrStartsWith(strFilter.ToUpper())).ToSortedBindingList();

            }
            // The result is used as dynamic because the rows are anonymous objects. Serial and
            // HIDEME_Qty are then read by name at run time.
            var r = await DesktopClient.ShowLookupAsync("Serial Lookup", bindingList: bindingList) as dynamic;

            if (r != null)
            {
                DesktopClient.SetInputText(r.Serial);
                GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(r.HIDEME_Qty);
                await SerialProceedAsync();
            }
        }

        /// <summary>
        /// Posts one serial-numbered unit of the current line. Calls wait on the bIsValidating gate
        /// so two serial scans never post at once. It refuses when the line is full and
        /// over-shipping is off, trims and checks the serial length, and validates with the server
        /// when required. Then it posts one unit, stores the returned totals, advances the prompt
        /// and queues print data.
        /// </summary>
        public override async Task SerialProceedAsync()
        {
            // Polls every 500 ms while another serial or lot check is running. Each exit path
            // below clears the flag, so a later scan can continue.
            while (bIsValidating)
                await Task.Delay(500);

            bIsValidating = true;

            Stopwatch timer = Stopwatch.StartNew();

            // Ordered minus backordered is the most that can ship. For example, 6 ordered, 1
            // backordered and 5 shipped means no more serials unless over-shipping is allowed.
            if (CurrentItem.QuantityShipped == CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered
                && !DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments)
            {
                await DesktopClient.ShowMessageBoxAsync("Warning", "Shipping quantity cannot be greater than quantity on the order for this line item.", false, false, false);
                bIsValidating = false;

                CurrentField = GetField("Item");
                CurrentField.Value = "";
                DesktopClient.activeTextBox.Text = "";
                DesktopClient.activeTextBox.Handled = true;
                AdjustVisibleFields("Item");
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                return;
            }

            CurrentField.Value = DesktopClient.activeTextBox.Text.TrimEnd();
            string strSerial = DesktopClient.GetInputText().TrimEnd();

            // With this device setting, only the last 15 characters are kept. For example, a
            // 20-character scan drops its first 5 characters.
            if (DeviceSettings.HasDobbs_Stanford)
            {
                int length = strSerial.Length - 15;
                if (length > 0)
                    strSerial = strSerial.Substring(length);
            }

            // SerialFieldLength is raised to 40 in CreateInputFields when the WH_40DIGITSERIAL mod
            // key is set. Longer serials are refused before any server call.
            if (strSerial.Length > SerialFieldLength)
            {
                await DesktopClient.ShowMessageBoxAsync("Warning", String.Format("Serial Number is longer than {0} characters. Please re-enter new serial number.", SerialFieldLength), false, false, false);
                bIsValidating = false;

                return;
            }

            CurrentSerial = strSerial;

            // Starts as accepted, so serials that need no server validation go straight to the
            // post below.
            ResponseSet resp = new ResponseSet() { BooleanValue = true};

            // Server validation runs when the device setting requires it or the item tracks
            // expiration dates. A reply mentioning "duplicated" gets a clearer already-scanned
            // message.
            if (DeviceSettings.HasArlington || CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
                 resp = await DesktopClient.GetJsonAsync<ResponseSet>(String.Format("Invoicing/ValidateLotSerial?itemCode={0}&lotSerialNo={1}&companyCode={2}&warehouseCode={3}&binCode={4}&salesOrderNo={5}",
                    CurrentItem.ItemCode.ToUrlFriendly(),
                    CurrentSerial.ToUrlFriendly(),
                    DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                    DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                    CurrentBinCode.ToUrlFriendly(),
                    SONumber.ToUrlFriendly()), compression: CompressionRequestMode.GZip);

                if (!String.IsNullOrEmpty(resp.ErrorDescription))
                {
                    if (resp.ErrorDescription.Contains("duplicated"))
                        await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Serial number {0} has been already scanned.", CurrentSerial), false, false, false);
                    else
                        await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);

                    bIsValidating = false;
                    return;
                }

                bIsValidating = false;

                CurrentItem.ExpirationDate = _ExpirationDate = resp.DateTimeNullable;

                if (await CheckForMissingSellByDateAsync())
                {
                    CurrentItem.ExpirationDate = _ExpirationDate;
                }
                else
                {
                    DesktopClient.SetInputText(string.Empty);
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    return;
                }

                // When the server returns an asset number, the user must confirm it. Declining
                // clears the serial and keeps the prompt open without posting.
                if (DeviceSettings.HasArlington && resp.BooleanValue && !String.IsNullOrEmpty(resp.StringValue))
                {
                    if(!await DesktopClient.ConfirmAssetNumber(resp.StringValue))
                    {
                        CurrentSerial = string.Empty;
                        bIsValidating = false;
                        DesktopClient.ActivateInputFor(CurrentField);
                        return;
                    }
                }
            }

            if (resp.BooleanValue)
            {
                ResponseSet popShippingResp = new ResponseSet();

                // Server versions from 16.0522, and non-live mode, get a JSON POST that can carry
                // the expiration date, batch comment and GS1 data. Older live servers get the
                // query-string GET without those fields.
                if (DesktopClient.ConnectItVersion() >= 16.0522 || !DesktopClient.AppHeaderModel.IsLiveMode)
                {
                    // A serial always posts a quantity of 1 with AccumulateQty false, in the unit
                    // from SetAliasUOM.
                    var dataModel = new PopulateShippingItem()
                    {
                        MasUserID = DeviceSettings.CurrentUser.ERPCode,
                        DeviceID = DeviceSettings.DeviceId,
                        WarehouseCode = DeviceSettings.CurrentWarehouseCode,
                        OrderNo = SONumber,
                        ItemCode = CurrentItem.ItemCode,
                        UOM = CurrentUOM,
                        Qty = 1,
                        AccumulateQty = false,
                        AllowOverShip = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments,
                        LineKey = LineKey,
                        BinLocation = CurrentBinCode.NullToEmptyString(),
                        Lotsn = CurrentSerial.NullToEmptyString(),
                        BatchNo = BatchNo.NullToEmptyString(),
                        CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                        AllowMultiUser = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderDirectedInvoicingMultiUseOrder,
                        Valuation = CurrentItem.Valuation,
                        ExpirationDate = CurrentItem.ExpirationDate?.ToShortDateString() ?? "",
                        BatchComment = CurrentBatchComment
                    };

                    if (GS1Barcode != null)
                    {
                        dataModel.MD_Dist_S1 = GS1Barcode.AdditionalId;
                        dataModel.MD_Dist_S2 = GS1Barcode.ExpDate;
                        dataModel.MD_Dist_S3 = GS1Barcode.ProdDate;
                    }

                    popShippingResp = await DesktopClient.PostJsonResponseSetAsync(string.Format("Populate/PostPopulateInvoicingTransaction?companyCode={0}",
                        DeviceSettings.CurrentCompanyCode), dataModel).ConfigureAwait(true);

                }
                else
                {
                    popShippingResp = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("Populate/PopulateInvoicingTransaction?masUserID={0}&deviceID={1}&warehouseCode={2}&salesOrderNo={3}&itemCode={4}&uom={5}&qty={6}&accumulateQty={7}&allowOverShip={8}&lineKey={9}&binLocation={10}&lotsn={11}&batchNo={12}&companyCode={13}&allowMultiUser={14}",
                        DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
                        DeviceSettings.DeviceId.ToUrlFriendly(),
                        DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                        SONumber.ToUrlFriendly(),
                        CurrentItem.ItemCode.ToUrlFriendly(),
                        CurrentUOM.ToUrlFriendly(),
                        "1",
                        false,
                        DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments,
                        LineKey,
                        CurrentBinCode.NullToEmptyString().ToUrlFriendly(),
                        CurrentSerial.NullToEmptyString().ToUrlFriendly(),
                        BatchNo.ToUrlFriendly(),
                        DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                        DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderDirectedInvoicingMultiUseOrder), compression: CompressionRequestMode.GZip);

                }


                // A refused post with error text shows it and clears the prompt. A refused post
                // without text only releases the gate.
                if (!popShippingResp.BooleanValue)
                {
                    if (!String.IsNullOrEmpty(popShippingResp.ErrorDescription))
                    {
                        if (popShippingResp.ErrorDescription.Contains("duplicated"))
                            await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Serial number {0} has been already scanned.", CurrentSerial), false, false, false);
                        else
                            await DesktopClient.ShowMessageBoxAsync("Error", popShippingResp.ErrorDescription, false, false, false);

                        CurrentField.Value = string.Empty;
                        bIsValidating = false;
                        return;
                    }

                    bIsValidating = false;
                }
                else
                {
                    bIsValidating = false;

                    // The reply's DecimalValue replaces the shipped and scanned totals, so the
                    // line shows the server's total rather than a count kept on the device.
                    CurrentItem.QuantityShipped = CurrentItem.QtyScanned = popShippingResp.DecimalValue;
                    DisplayQuantities(); ;
                    await QuantitySerialProceedAsync(CurrentItem);

                    DesktopClient.PlaySuccess();

                    // Queues a label for this one serial. With the Auto or Prompt print method,
                    // the print screen opens at once.
                    AddPrintDataToCache(CurrentSerial, 1);

                    if (DeviceSettings.PrinterConfig.PrintMethod == PrintConfig.LabelPrintMethod.Auto | DeviceSettings.PrinterConfig.PrintMethod == PrintConfig.LabelPrintMethod.Prompt)
                        await DoPrintAsync();
                }
            }
            else
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Serial not valid!", false, false, false);
                bIsValidating = false;
            }


            timer.Stop();
            LogWriterClass.WriteLog("Invoicing.SerialProceed", $"Time to save serial: {timer.ElapsedMilliseconds}ms");
        }

        /// <summary>
        /// Posts the entered or implied quantity for the current line. It works out the total,
        /// blocks or confirms over-shipping, and sends one or more populate requests with kit-aware
        /// endpoints. It then stores the returned totals and scanned count, updates the cached
        /// line, moves to the next prompt and queues print data.
        /// </summary>
        public override async Task QuantityProceedAsync()
        {
            CurrentField.Value = DesktopClient.activeTextBox.Text.TrimEnd();
            // GetNumberOfPopulateCalls decides how many populate requests this entry becomes. Each
            // request sends GetPopulateQty(qty), so the over-ship check uses their product.
            int iNumOfCalls = GetNumberOfPopulateCalls();

            //In Invoicing we need this action also when qty = 0 to send scan eaches even if the user dont put any qty
            if (!await QtyProceed(CurrentItem, ShowsScanEach))
                return;


             
            
            // Default quantity: the GS1 quantity when it is positive, otherwise 1. Outside
            // scan-each it is replaced by the parsed Quantity prompt, and text that does not parse
            // stops with an error.
            decimal qty = GS1Barcode != null && GS1Barcode.Quantity > 0 ? GS1Barcode.Quantity : 1;

            if (!ScanEach)
            {
                CurrentField.FormatText(DeviceSettings.CurrentCompany.NumberOfDecimalPlacesInQty);

                if (!decimal.TryParse(CurrentField.Value.NullToEmptyString(), out qty))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Not a valid quantity.", false, false, false);
                    DesktopClient.ActivateInputFor("Quantity", "");
                    return;
                }
            }

            // Total that will be posted. For example, 2 calls of 6 units each check 12 units
            // against the open quantity.
            decimal iValQty = (GetPopulateQty(qty) * iNumOfCalls);

            // Example: ordered 10, backordered 2, already shipped 7, entry 2, so 9 > 8. Without
            // permission this is refused. With permission the user must confirm the over-invoice.
            // In scan-each mode both refusal paths return to Item.
            if (CurrentItem.QuantityShipped + iValQty > CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered)
            {
                if (!DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments)
                {
                    await DesktopClient.ShowMessageBoxAsync("Warning", "Invoiced quantity cannot be greater than quantity on the order for this line item.", false, false, false);
                    DesktopClient.ActivateInputFor("Quantity", "");

                    if (ScanEach)
                    {
                        CurrentField = GetField("Item");
                        CurrentField.Value = "";
                        DesktopClient.activeTextBox.Handled = true;
                        AdjustVisibleFields("Item");
                    }

                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    return;
                }
                else
                {
                    if (await DesktopClient.ShowMessageBoxAsync("Over-Invoice Error", "Quantity entered exceeds quantity left to invoice.\nAre you sure you want to Over-Invoice?", true, false, false) == DialogResult.No)
                    {
                        if (ScanEach)
                        {
                            CurrentField = GetField("Item");
                            CurrentField.Value = "";
                            DesktopClient.activeTextBox.Handled = true;
                            AdjustVisibleFields("Item");
                        }

                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                        return;
                    }

                }
            }

            var popShippingResp = new ResponseSet();

            // Sends the populate requests one after another. An exception stops the loop and sets
            // the reply to null, which reports a communication error. Only the last reply is
            // checked afterwards.
            for (int i = 0; i < iNumOfCalls; i++)
            {
                try
                {
                    if (DesktopClient.ConnectItVersion() >= 16.0522 || !DesktopClient.AppHeaderModel.IsLiveMode)
                    {
                        var dataModel = new PopulateShippingItem()
                        {
                            MasUserID = DeviceSettings.CurrentUser.ERPCode,
                            DeviceID = DeviceSettings.DeviceId,
                            WarehouseCode = DeviceSettings.CurrentWarehouseCode,
                            OrderNo = SONumber,
                            ItemCode = CurrentItem.ItemCode,
                            UOM = CurrentUOM,
                            Qty = GetPopulateQty(qty),
                            AccumulateQty = false,
                            AllowOverShip = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments,
                            LineKey = LineKey,
                            BinLocation = CurrentBinCode.NullToEmptyString(),
                            Lotsn = CurrentLotCode.NullToEmptyString(),
                            BatchNo = BatchNo.NullToEmptyString(),
                            CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                            AllowMultiUser = DeviceSettings.CurrentProfile.AllowInvoicingPackingMultiUseOrder,
                            Valuation = CurrentItem.Valuation,
                            ExpirationDate = CurrentItem.ExpirationDate?.ToShortDateString() ?? "",
                            BatchComment = CurrentBatchComment,
                        };


                        if (GS1Barcode != null)
                        {
                            dataModel.MD_Dist_S1 = GS1Barcode.AdditionalId;
                            dataModel.MD_Dist_S2 = GS1Barcode.ExpDate;
                            dataModel.MD_Dist_S3 = GS1Barcode.ProdDate;
                        }
                        string strKitPostUrl = string.Empty;

                        // Items outside a kit, or any item when kit processing is off, use the
                        // normal populate endpoint. The HasParman setting switches it to its
                        // PARMAN_ variant. Kit lines send their kit keys and quantity per bill to
                        // a kit parent or all-components endpoint, chosen by the kit mode.
                        if ((InvoiceSalesKit == KitProcessMethod.None) || CurrentItem.SalesKitLineKey.IsNullOrEmpty() )
                        {
                            strKitPostUrl = string.Format("Populate/PostPopulateInvoicingTransaction?companyCode={0}",
                            DeviceSettings.CurrentCompanyCode);
                            if (DeviceSettings.HasParman)
                                {
                                strKitPostUrl = strKitPostUrl.Replace("Populate/Post", "Populate/PARMAN_Post");
                            }
                        }
                        else
                        {
                            dataModel.KitParentItem = CurrentItem.KitParentItem;
                            dataModel.SalesKitLineKey = CurrentItem.SalesKitLineKey;
                            dataModel.QuantityPerBill = CurrentItem.QuantityPerBill;

                            if (InvoiceSalesKit == KitProcessMethod.ProcessKitParent || InvoiceSalesKit == KitProcessMethod.ProcessKitParentComplete)
                            {
                                // Kit parent posts carry the total being posted and the line's
                                // open quantity. ProcessKitParentComplete also sends BillComplete
                                // "Y".
                                dataModel.MD_Line_N1 = iValQty; 
                                dataModel.MD_Line_N2 = CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered;
                                if (InvoiceSalesKit == KitProcessMethod.ProcessKitParentComplete)
                                {
                                    dataModel.BillComplete = "Y";
                                }
                                strKitPostUrl = string.Format("Populate/PostPopulateInvoiceKitParent?companyCode={0}",
                                DeviceSettings.CurrentCompanyCode);
                            }

                            if (InvoiceSalesKit == KitProcessMethod.ProcessAllKitComponents)
                            {
                                strKitPostUrl = string.Format("Populate/PostPopulateInvoiceAllKitComponents?companyCode={0}",
                                DeviceSettings.CurrentCompanyCode);
                            }
                        }

                         popShippingResp = await DesktopClient.PostJsonResponseSetAsync(strKitPostUrl, dataModel);
                    }
                    else
                        popShippingResp = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("Populate/PopulateInvoicingTransaction?masUserID={0}&deviceID={1}&warehouseCode={2}&salesOrderNo={3}&itemCode={4}&uom={5}&qty={6}&accumulateQty={7}&allowOverShip={8}&lineKey={9}&binLocation={10}&lotsn={11}&batchNo={12}&companyCode={13}&allowMultiUser={14}",
                       DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
                       DeviceSettings.DeviceId.ToUrlFriendly(),
                       DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                       SONumber.ToUrlFriendly(),
                       CurrentItem.ItemCode.ToUrlFriendly(),
                       CurrentUOM.NullToEmptyString().ToUrlFriendly(),
                       ScanEach ? _CurrentUOM.PopulateConversion : iValQty,
                       false,
                       DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments,
                       LineKey,
                       CurrentBinCode.NullToEmptyString().ToUrlFriendly(),
                       CurrentLotCode.NullToEmptyString().ToUrlFriendly(),
                       BatchNo.ToUrlFriendly(),
                       DeviceSettings.CurrentCompanyCode.NullToEmptyString().ToUrlFriendly(),
                       DeviceSettings.CurrentUser.WMSProfile.AllowInvoicingPackingMultiUseOrder),
                       statusMessage: "Writing collected data.."
                       ,asyncCall: true, compression: CompressionRequestMode.GZip);

                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error:{0}",ex.Message);
                    popShippingResp = null;
                    break;
                }
                    

            }

            DesktopClient.UnlockScreen();

            if (popShippingResp == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false, false, false);
                return;
            }

            // A non-empty StringValue is shown as an error and stops processing, even if
            // BooleanValue is true.
            if (!string.IsNullOrEmpty(popShippingResp.StringValue))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", popShippingResp.StringValue, false, false, false);
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                return;
            }

            if (!popShippingResp.BooleanValue && !string.IsNullOrEmpty(popShippingResp.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", popShippingResp.ErrorDescription, false, false, false);
                return;
            }

            // As in SerialProceedAsync, the server's DecimalValue becomes the line's shipped and
            // scanned totals.
            CurrentItem.QuantityShipped = CurrentItem.QtyScanned = popShippingResp.DecimalValue;

            // The counter is kept in display units, less one, so the scan-each increment in
            // QuantitySerialProceedAsync brings it to the total. For example, 24 units with
            // DisplayConversion 1/12 gives 2 − 1 = 1, which becomes 2.
            if (_CurrentUOM.UseDisplayQtyUOM)
                QtyScanned = (int)(popShippingResp.DecimalValue * _CurrentUOM.DisplayConversion - 1);
            else
                QtyScanned = (int)(popShippingResp.DecimalValue - 1);

            DisplayQuantities();

            var item = _soItems.FirstOrDefault(l => l.LineKey == CurrentItem.LineKey && l.ItemCode == CurrentItem.ItemCode);
            if (item != null)
            {
                item.QuantityShipped = CurrentItem.QuantityShipped;
            }

            await QuantitySerialProceedAsync(CurrentItem);

            // Lot-valued items, whose valuation contains "5", print with the current lot. Others
            // print with no lot or serial.
            string lotSerial = string.Empty;

            if (CurrentItem.Valuation.Contains("5"))
            {
                lotSerial = CurrentLotCode;
            }

            AddPrintDataToCache(lotSerial, GetPopulateQty(qty));

            DesktopClient.PlaySuccess();

            if (DeviceSettings.PrinterConfig.PrintMethod == PrintConfig.LabelPrintMethod.Auto | DeviceSettings.PrinterConfig.PrintMethod == PrintConfig.LabelPrintMethod.Prompt)
                await DoPrintAsync();
        }

        /// <summary>
        /// Plain entry point wired to the Submit actions. It starts PostAsync with confirmation and
        /// unresolved-order checks, and does not wait for it.
        /// </summary>
        public void Post()
        {
           PostAsync(false);
        }

        /// <summary>
        /// Finishes the session. Unless postOnly is set, it asks for confirmation and, when the
        /// profile prompts for unresolved lines, offers to reopen short orders first. With the
        /// WH_TRACKINGID mod key it collects a tracking number;
        /// TrackingNoOnEvtetroApplicationClosing later continues with DoPost. Otherwise it posts
        /// directly.
        /// </summary>
        public override async Task PostAsync(bool postOnly = false)
        {
            if (!postOnly)
            {

                if (await DesktopClient.ShowMessageBoxAsync("Confirmation", "You are about to apply the data collected to your server.  Is it OK to proceed?", true, false, false) == DialogResult.No)
                    return;

                // The server lists this user's orders with unresolved lines. Choosing one reopens
                // it through SOProceedAsync instead of posting. Dismissing the list continues with
                // the post.
                if (DeviceSettings.CurrentUser.WMSProfile.AllowInvoicingPackingPromptUnresolvedLines)
                {
                    DesktopClient.LockScreen("Please wait. Looking for short orders...");

                    var shortOrdersResp = await DesktopClient.GetJsonAsync<Lookup<SOLookup>>(
                        string.Format("Invoicing/ShortSOLookup?userID={0}&tranCode={1}&companyCode1={2}", DeviceSettings.CurrentUser.ERPCode, (int)ExtensionMethod.TransactionCode.Invoicing, DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()),
                        compression: CompressionRequestMode.GZip);

                    DesktopClient.UnlockScreen();

                    if (!string.IsNullOrEmpty(shortOrdersResp.ErrorDescription))
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", shortOrdersResp.ErrorDescription, false, false, false);
                        return;
                    }

                    if (shortOrdersResp.RecordList.Count > 0)
                    {
                        var soList = shortOrdersResp.RecordList.Select(shortOrd => new
                        {
                            OrderNo = shortOrd.SalesOrderNo
                        });

                        dynamic selected = await DesktopClient.ShowLookupAsync(
                            "Short Sales Orders",
                            string.Format("These Sales Orders are short because they have unresolved lines. Do you want to continue collect data for these orders ?"),
                            soList.ToSortedBindingList(), null, null, new LookupButtons(LookupButtons.Config.YesNo));

                        if (selected != null)
                        {
                            CurrentField = GetField("SONumber");
                            DesktopClient.ActivateInputFor(CurrentField);
                            CurrentField.Value = CurrentField.Text = selected.OrderNo;

                            await SOProceedAsync();
                            return;
                        }
                    }
                }
            }

            // Tracking number collection takes over here. DoPost is called from
            // TrackingNoOnEvtetroApplicationClosing once that screen closes.
            if (DeviceSettings.HasModKey("WH_TRACKINGID"))
            {
                GetTrackingNo();
                return; // no need to go on 
            }

            await DoPost(postOnly);

           
           
        }

        /// <summary>
        /// Sends the import request for everything collected, using PostUrl from Init or the
        /// tracking-number variant. It reports server refusal, multi-user holds or an empty
        /// session, or shows import status through CheckTranStatus. On completion it resets to a
        /// blank SONumber prompt. Exceptions are only logged.
        /// </summary>
        public virtual async Task DoPost(bool postOnly = false)
        {

            try
            {
                // Tracking numbers are bound to the current order, so this URL names the sales
                // order as well as the user and company.
                if (DeviceSettings.HasModKey("WH_TRACKINGID") && !TrackingNo.IsNullOrEmpty())
                {
                    PostUrl = string.Format("Invoicing/ProceedInvoicingTran?userID={0}&trackingNo={1}&salesOrderNo={2}&companyCode={3}",
                        DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
                        TrackingNo.ToUrlFriendly(),
                        CurrentSalesOrder.SalesOrderNo.ToUrlFriendly(),
                        DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly());

                }

                ResponseSet resp = await DesktopClient.GetJsonAsync<ResponseSet>(PostUrl, compression: CompressionRequestMode.GZip);

                // postOnly callers need only the request sent; reply handling, messages and prompt
                // reset are skipped.
                if (postOnly)
                    return;

                if (resp == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "There was an error submitting your collected data to the server.\nPlease try again.", false, false, false);
                    return;
                }
                if (resp != null)
                {
                    if (!resp.BooleanValue)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Server Error", string.Format("The server returned this message while trying to submit your collected data:\n{0}", resp.ErrorDescription), false, false, false);
                        return;
                    }

                    // A positive Int32Value means collected data was accepted for import. Zero or
                    // less is reported as having no invoiced items.
                    if (resp.Int32Value > 0)
                    {
                        bool bShowImportStatus = false;
                        string strPostResultMessage = string.Empty;

                        if (DeviceSettings.CurrentUser.WMSProfile.AllowInvoicingPackingMultiUseOrder)
                        {

                            // For multi-use orders the server returns "MULTI_USER_ORDER" while
                            // other users are still working. Nothing is imported then, and the
                            // import status screen is not shown.
                            if (resp.StringValue.Equals("MULTI_USER_ORDER"))
                            {
                                await DesktopClient.ShowMessageBoxAsync("Success", string.Format("Multiple Users are working on the order(s) you are submitting, no data will be submitted until all users have completed working on the order(s)."), false, false, false);
                            }
                            else
                            {
                                bShowImportStatus = true;
                                strPostResultMessage = string.Format("Multiple Users data was sent to be imported. Press OK to continue or Results to see order status.");
                            }
                        }
                        else
                        {
                            bShowImportStatus = true;
                            strPostResultMessage = string.Format("Collected data was sent to be imported. Press OK to continue or Results to see order status.");
                        }

                        if (bShowImportStatus)
                        {
                            await CheckTranStatus(ExtensionMethod.TransactionCode.Invoicing, strPostResultMessage);
                        }
                    }
                    else
                    {
                        await DesktopClient.ShowMessageBoxAsync("No Data", "You must specify invoiced items before submitting to the server.", false, false, false);
                        return;
                    }
                }

                CurrentField = GetField("SONumber");
                this.AdjustVisibleFields(CurrentField.Name);
                DesktopClient.ActivateInputFor(CurrentField);
                CurrentField.Value = string.Empty;
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("InvoicingApplication.DoPost", String.Format("Error raised: {0}", ex.Message), "");
            }
        }

        /// <summary>
        /// Wrapper wired to the Item lookup action. It starts UnresolvedLookupAsync and returns
        /// without waiting for it.
        /// </summary>
        public void UnresolvedLookup()
        {
            UnresolvedLookupAsync();
        }

        /// <summary>
        /// Lists the order's lines that still have quantity left to ship, filtered by the typed
        /// text and by kit mode, and leaves out item codes starting with "*". The chosen item and
        /// its line key go to ItemProceedAsync, so no second line choice is needed.
        /// </summary>
        public virtual async Task UnresolvedLookupAsync()
        {
            bool bPopMsg = false;
            string strMsg = String.Empty;

            try
            {
                string strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();

                string strURL = string.Format("Invoicing/GetUnresolvedLines?salesOrderNo={0}&companyCode={1}",
                    SONumber.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly());

                // In bin-first mode only the unresolved lines for the chosen bin are requested.
                if (AllowInvoicingBinFirst)
                    strURL = string.Format("Invoicing/GetBinUnresolvedLines?salesOrderNo={0}&companyCode={1}&binCode={2}",
                        SONumber.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(), CurrentBinCode.ToUrlFriendly());

                Lookup<UnresolvedLine> resp = await DesktopClient.GetJsonAsync<Lookup<UnresolvedLine>>(strURL, compression: CompressionRequestMode.GZip);

                if (!String.IsNullOrEmpty(resp.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);
                    return;
                }

                // Kit parent modes remove lines whose SalesKitLineKey contains "Y"; all-components
                // mode removes those containing "N". This matches the kit filtering in
                // ItemProceedAsync.
                if (InvoiceSalesKit == KitProcessMethod.ProcessKitParent || InvoiceSalesKit == KitProcessMethod.ProcessKitParentComplete)
                {
                    resp.RecordList.RemoveAll(i => i.SalesKitLineKey.Contains("Y"));
                }

                if (InvoiceSalesKit == KitProcessMethod.ProcessAllKitComponents)
                {
                    resp.RecordList.RemoveAll(i => i.SalesKitLineKey.Contains("N"));
                }

                // Each row shows the line key, the open ordered quantity (ordered minus
                // backordered), shipped and left to ship. For example: ordered 10, backordered 2,
                // shipped 3, left 5.
                var unresolvedItem = resp.RecordList.Select(s => new
                {
                    ItemCode = s.ItemCode,
                    HIDEME_LineKey = s.LineKey,
                    Description = string.Format("{0}\n  Line:             {1}\n  Ordered:      {2}\n  Shipped:      {3}\n  UnShipped:  {4}",
                        s.ItemDescription,
                        s.LineKey,
                        (s.QtyOrdered - s.QtyBackordered).ToString(DeviceSettings.DigitPattern),
                        s.QtyShipped.ToString(DeviceSettings.DigitPattern),
                        s.QtyLeft2Ship.ToString(DeviceSettings.DigitPattern)
                    )
                }).Where(i => i.ItemCode.ContainsOrStartsWith(strFilter) && !i.ItemCode.StartsWith("*"));

                if (unresolvedItem.Count() == 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("No Unresolved Items", "There are no unresolved items left on this sales order.", false, false, false);
                    return;
                }

                var selected = await DesktopClient.ShowLookupAsync("Unresolved Items Lookup", bindingList: unresolvedItem.ToSortedBindingList());

                if (selected != null)
                {
                    DesktopClient.SetInputText(selected.ItemCode);
                    await ItemProceedAsync(selected.HIDEME_LineKey);
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("InvoicingApplication.UnresolvedLookup", String.Format("Error raised: {0}", ex.Message), "");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync(Title + " Error", strMsg, false, false, false);
            }
        }

        /// <summary>
        /// Moves to the Quantity prompt and fills it. The first matching source wins: GS1 quantity
        /// (posted at once for scan-each or DoNotPrompt), the full ordered quantity as a locked
        /// prefill, the lot's available quantity, or the running scanned count. Scan-each then
        /// posts one unit automatically.
        /// </summary>
        public void SetInputToQty()
        {
            this.CurrentField = GetField("Quantity");
            this.CurrentField.Focusable = true;
            this.CurrentField.ReadOnly = false;

            this.DisplayQuantities();

            if (GS1Barcode != null && GS1Barcode.Quantity > 0)
            {
                CurrentField.ValueAsDecimal = GS1Barcode.Quantity;

                if (ScanEach)
                {
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                    QuantityProceed();
                }
                else
                {
                    if (GS1QtyPrompt == GS1QtyPromptType.DoNotPrompt)
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                        DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                        QuantityProceed();
                    }
                    else if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
                    {
                        CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                    }
                    else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
                    {
                        CurrentField.Value = string.Empty;
                    }

                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                }
            }
            else if (DeviceSettings.HasInvoicingPrefillQuantity)
            {
                // With the invoicing prefill setting, the full ordered quantity, not the open
                // quantity, is entered and the prompt is locked, so only confirmation is left.
                CurrentField.Value = CurrentField.Text = CurrentItem.QuantityOrdered.ToString(DeviceSettings.DigitPattern);

                DesktopClient.SetInputText(CurrentField.Value);
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                CurrentField.Focusable = false;
                CurrentField.ReadOnly = true;
            }
            else if (DeviceSettings.HasTransferLotQOH)
            {
                // The lot-QOH setting fills Quantity with the available quantity set by
                // LotProceedAsync.
                SetQuantityForScanEach(CurrentItem.ItemCode);
                DesktopClient.ActivateInputFor(CurrentField.Name, "");

                CurrentField.Value = CurrentField.Text = QtyAvailable.ToString(DeviceSettings.DigitPattern);
                SetQuantityForScanEachItem();
            }
            else //no prefill
            {
                // With no prefill source, the prompt shows the running scanned count, which is 0
                // right after a new item or lot.
                CurrentField.ValueAsInt = QtyScanned;

                SetQuantityForScanEach(CurrentItem.ItemCode);

                if (!ScanEachItem && !CurrentField.Name.Equals("Quantity", StringComparison.OrdinalIgnoreCase))
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");

                SetQuantityForScanEachItem();
            }
        }

        /// <summary>
        /// In scan-each mode on the Quantity prompt, one populate unit is entered and posted with
        /// no user input, so each scan posts one unit. Otherwise it only activates the current
        /// prompt.
        /// </summary>
        public override void SetQuantityForScanEachItem()
        {
            if (ScanEach& CurrentField.Name.Equals("Quantity"))
            {
                CurrentField.ValueAsDecimal = GetPopulateQty(1);
                QuantityProceed();
                return;
            }

            DesktopClient.ActivateInputFor(CurrentField.Name, "");
        }

        /// <summary>
        /// Worked example: shipped 24, ordered 36, nothing backordered, DisplayConversion 1/12
        /// shows "2/3". Without alias units the ratio is 1, so "24/36" is shown.
        /// </summary>
        public override void DisplayQuantities([CallerMemberName] string callingName = "")
        {
            //After switch to the dataserver API, the quantity is sent, in Item UOM, not the use of Shipping UOM.
            GetField("QtyOrdShp").Value = String.Format("{0}/{1}", (CurrentItem.QuantityShipped * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern),
                ((CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered) * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern));
            DesktopClient.UpdateView("QtyOrdShp");
        }

        /// <summary>
        /// Sends the flow to the step after the bin, chosen by valuation. Items with neither "5"
        /// nor "6" go to Quantity, or to an optional Lot with the WH_FAKE_LOT mod key. Valuation
        /// "5" goes to Lot, auto-filled from GS1 when it has a lot. Valuation "6" goes to Serial,
        /// auto-filled from GS1 when it has a serial.
        /// </summary>
        public virtual async Task SetInputAfterBinAsync()
        {
            #region "INV_InvoicingShowsQtyAvail"
            if (DeviceSettings.CurrentProfile.HasOptionKey("INV_InvoicingShowsQtyAvail"))
            {
                GetField("QtyAvail").Value = CurrentItem.QuantityAvailable.ToString(DeviceSettings.DigitPattern);
                GetField("QtyAvail").Visible = true;

                DesktopClient.UpdateView("QtyAvail");
            }
            #endregion

            // The Lot prompt's Lookup action is found first. It is removed for fake lots, or added
            // when missing for real lots, so the lookup only shows for lot items.
            FieldAction actionToRemove = GetField("Lot").Actions.FirstOrDefault(a => a.Name == "Lookup");

            // A null valuation is treated like a plain item. That also stops the Contains calls
            // below from running on null.
            if (CurrentItem.Valuation == null || (!CurrentItem.Valuation.Contains("5") && !CurrentItem.Valuation.Contains("6")) )
            {
                if (DeviceSettings.HasModKey("WH_FAKE_LOT"))
                {
                    GetField("Lot").AllowsEmpty = true;

                    if (actionToRemove != null)
                    {
                        GetField("Lot").Actions.Remove(actionToRemove);
                    }

                    CurrentField = GetField("Lot");

                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                }
                else
                {
                    GetField("QtyOrdShp").Visible = true;
                    SetInputToQty();
                }
            }
            else if (CurrentItem.Valuation.Contains("5"))
            {
                // A GS1 lot is entered and validated at once, with no Lot prompt shown to the
                // user.
                CurrentField = GetField("Lot");

                if (GS1Barcode != null && !GS1Barcode.LotCode.Equals(string.Empty))
                {
                    AutoFillLot();
                    await LotProceedAsync();
                    return;
                }
                else
                {
                    if (actionToRemove == null  && DeviceSettings.CurrentProfile.AllowLookupLotNumber)
                    {
                        actionToRemove = DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupLotNumber, LotLookup);

                        // The lookup action goes at position 2 of the Lot prompt's action list,
                        // the same position it is removed from for fake lots.
                        GetField("Lot").Actions.Insert(2, actionToRemove);
                    }

                    DesktopClient.ActivateInputFor(CurrentField.Name, "");

                    SetQuantityForScanEachItem();
                }
            }

            // Serial items show the running scanned count and the shipped/ordered figures before
            // the Serial prompt opens, because each serial adds one to them.
            if (CurrentItem.Valuation != null && CurrentItem.Valuation.Contains("6"))
            {
                DisplayQuantities();

                GetField("QtyScanned").Value = string.Format("{0}", QtyScanned.ToString(DeviceSettings.DigitPattern));
                GetField("QtyOrdShp").Visible = true;
                GetField("QtyScanned").Visible = true;
                CurrentField = GetField("Serial");

                if (GS1Barcode != null && !GS1Barcode.SerialNo.Equals(string.Empty))
                {
                    AutoFillSerial();
                    await SerialProceedAsync();
                }
                else
                {
                    SetQuantityForScanEach(CurrentItem.ItemCode);
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");

                    SetQuantityForScanEachItem();
                }
            }
        }

        /// <summary>
        /// Moves the Bin prompt in Fields. In bin-first mode it goes in front of Item; otherwise in
        /// front of Lot. It is moved only when it sits after that index, and removing it first
        /// leaves the target index unchanged. With batch prompts present, Item is at index 3 and
        /// Bin at 7, so Bin moves to 3.
        /// </summary>
        public void RearrangeItemBinFields()
        {
            int iItemBinIndex = -1;

            if (AllowInvoicingBinFirst)
                iItemBinIndex = Fields.IndexOf(GetField("Item"));
            else
                iItemBinIndex = Fields.IndexOf(GetField("Lot"));

            Field bin = GetField("Bin");

            if (Fields.IndexOf(bin) > iItemBinIndex)
            {
                bin.ReadOnly = false;
                Fields.Remove(bin);
                Fields.Insert(iItemBinIndex, bin);
            }
        }

        /// <summary>
        /// Scan-each fast post: sends one populate unit with the scanned alias in UDF_10 and GS1
        /// data when present. The server may find the line and post it in one step. An exception is
        /// logged and an empty result is returned, which ItemProceedAsync treats as not posted.
        /// </summary>
        public virtual async Task<ResponseRecordList<SOItemLines>> PostScanEachSOItem(string itemCode, string aliasItemCode)
        {
            ResponseRecordList<SOItemLines> oResult = new ResponseRecordList<SOItemLines>();

            try
            {
                var dataModel = new PopulateShippingItem()
                {
                    MasUserID = DeviceSettings.CurrentUser.ERPCode,
                    DeviceID = DeviceSettings.DeviceId,
                    OrderNo = SONumber,
                    ItemCode = itemCode,
                    Qty = GetPopulateQty(1),
                    AccumulateQty = false,
                    AllowOverShip = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments,
                    BatchNo = BatchNo.NullToEmptyString(),
                    CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                    AllowMultiUser = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderDirectedInvoicingMultiUseOrder,
                    UDF_10 = aliasItemCode,
                    DefaultAliasQtyZero = DeviceSettings.HasDefaultAliasQtyZero
                };

                if (GS1Barcode != null)
                {
                    dataModel.MD_Dist_S1 = GS1Barcode.AdditionalId;
                    dataModel.MD_Dist_S2 = GS1Barcode.ExpDate;
                    dataModel.MD_Dist_S3 = GS1Barcode.ProdDate;
                }

                oResult = await DesktopClient.PostJsonAsync<ResponseRecordList<SOItemLines>>
                    (string.Format("Invoicing/PostLines4SOItem?companyCode={0}", DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString())
                    ,dataModel);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("Invoicing.PostScanEachSOItem", string.Format("Error raised: {0}", ex.Message));
            }


            return oResult;

        }

        /// <summary>
        /// Saves a photo named from the order number and a timestamp, for example
        /// "SO0001234_ITEM_20240101093015.jpg" when the order number is 0001234.
        /// </summary>
        public override async Task TakePictureAsync()
        {
            await DesktopClient.TakeAPictureAsync(string.Format("SO{0}_ITEM_{1}.jpg", SONumber, DateTime.Now.ToString("yyyyMMddhhmmss")));
        }


        /// <summary>
        /// Rebuilds every prompt in flow order: batch, comment, order, item, item details, bin,
        /// lot, quantities, serial, scanned count. It then removes the prompts and actions that
        /// settings disable. RearrangeItemBinFields and Fields[0] depend on this order.
        /// </summary>
        protected virtual void CreateInputFields()
        {
            // The WH_40DIGITSERIAL mod key raises the serial length limit that SerialProceedAsync
            // checks.
            if (DeviceSettings.HasModKey("WH_40DIGITSERIAL"))
            {
                SerialFieldLength = 40;
            }

            Fields.Clear();

            // Quantity prompt built ahead of the list so it can be placed between QtyOrdShp and
            // Serial.
            var QtyFld = new Field
            {
                Name = "Quantity",
                Visible = false,
                ReadOnly = false,
                Label = "Quantity",
                Actions = new List<FieldAction>()
                {
                    new FieldAction("Enter", Resources.Tool_Enter, QuantityProceed),
                    new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)
                }
            };

            Fields = new List<Field>()
            {
                new Field()
                {
                    // Batch numbers are at most 5 characters and padded with leading zeros,
                    // because NeedPadding0 is set. The lookup and next-batch actions are created
                    // with their permission flags.
                    Name = "BatchNo",
                    ReadOnly = false,
                    Visible = true,
                    Label = "Batch #",
                    MaxLength = 5,
                    NeedPadding0 = true,
                    ReadString = "Batch number",
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, BatchProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBatchNumber && DesktopClient.AppHeaderModel.IsLiveMode, BatchLookup),
                        DesktopClient.CreateNextBatchAction(DesktopClient.AppHeaderModel.IsLiveMode & DeviceSettings.CurrentUser.WMSProfile.AllowInvoicingBatches & BatchSettingsRepository.BatchEnabledForSalesOrderInvoicing & DesktopClient.AppHeaderModel.IsLiveMode, BatchNext),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)
                    }
                },
                new Field()
                {
                    Name = "BatchComment",
                    ReadOnly = false,
                    Visible = false,
                    Label = "Comment",
                    MaxLength = 30,
                    AllowsEmpty = true,
                    ReadString = "batch comment",
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, BatchCommentProceed),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)
                }
                },
                new Field()
                {
                    Name = "SONumber",
                    ReadOnly = false,
                    Visible = false,
                    Label = "SO #",
                    MaxLength = 7,
                    NeedPadding0 = true,
                    ReadString = "sales order number",
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, SOProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupOrderNumber, SOLookup),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)
                    }
                },
                new Field(ShowImage)
                {
                    Name = "Item",
                    Visible = false,
                    Label = "Item",
                    ReadOnly = false,
                    Actions = new List<FieldAction>
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, ItemProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, UnresolvedLookup),
                        new FieldAction("Submit", Resources.Tool_Submit, Post, "Send"),
                        DesktopClient.CreateCameraAction(DeviceSettings.CurrentProfile.AllowInvoicingItemPhoto,TakePicture),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint, PrintQuantity),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
                        DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt)
                    },
                    ContextActions = new List<FieldAction>
                    {
                        new FieldAction("Review",Resources.Review_btn, OpenReview)
                    }
                },
                new Field
                {
                    Name = "ItemDescription",
                    Visible = false,
                    ReadOnly = true,
                    Actions = new List<FieldAction>(),
                    Focusable = false
                },
                new Field()
                {
                    Name = "Warehouse",
                    Label = "Warehouse",
                    Visible = false,
                    ReadOnly = true,
                    Actions = new List<FieldAction>(),
                    Focusable = false
                },
                new Field()
                {
                    Name ="UOM",
                    Label = "UOM",
                    Visible = false,
                    ReadOnly = true,
                    Actions = new List<FieldAction>(),
                    Focusable = false
                },
                new Field()
                {
                    Name = "Bin",
                    Visible = false,
                    ReadOnly = false,
                    Label = "Bin",
                    Actions = new List<FieldAction>
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, BinProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber, BinLookup),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint, PrintQuantity),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)
                    }
                },
                CreateLotField(LotProceed, DeviceSettings.PrinterConfig.AllowSOPrint, LotLookup, new List<FieldAction>(),false),
                new Field()
                {
                    Name = "QtyAvail",
                    Visible = false,
                    ReadOnly = true,
                    Label = "Qty Avail",
                    Actions = new List<FieldAction>(),
                    Focusable = false
                },
                new Field(ToggleUOMDisplay)
                {
                    Name = "QtyOrdShp",
                    Visible = false,
                    ReadOnly = true,
                    Label = "Qty Shp/Ord",
                    Actions = new List<FieldAction>() ,
                    Focusable = false
                },
                QtyFld,
                CreateSerialField(
                    SerialProceed,
                    null,
                    DeviceSettings.PrinterConfig.AllowSOPrint,
                    SerialLookup,
                    new List<FieldAction>()
                    {
                         new FieldAction("Review",Resources.Review_btn, OpenReview)
                    },
                    Post,
                    needsPadding0: false
                    ),
                new Field()
                {
                    Name = "QtyScanned",
                    Visible = false,
                    ReadOnly = true,
                    Label = "Qty Scanned",
                    Actions = new List<FieldAction>()
                }
            };

            // Finish Item is a context action on Lot that leaves the lot loop kept open by
            // QuantitySerialProceedAsync when the finish-item button is enabled.
            if (DeviceSettings.HasFinishItemButton)
                GetField("Lot").ContextActions.Add(new FieldAction("Finish Item", SetInputToItem));

            // Without batch permission or batch support for invoicing, both batch prompts are
            // removed and SONumber becomes the first prompt.
            if (!DeviceSettings.CurrentUser.WMSProfile.AllowInvoicingBatches || !BatchSettingsRepository.BatchEnabledForSalesOrderInvoicing)
            {
                Fields.Remove(GetField("BatchNo"));
                Fields.Remove(GetField("BatchComment"));
            }

            // The HasSendToInvoice setting removes the Submit actions from Item and Serial, so
            // PostAsync cannot be started from those prompts.
            if (DeviceSettings.HasSendToInvoice)
            {
                GetField("Item").Actions.RemoveAll(a => a.Name.Contains("Submit"));
                GetField("Serial").Actions.RemoveAll(a => a.Name.Contains("Submit"));
            }

            // QtyAvail exists only with its option key. Every other use of it is behind the same
            // key check.
            if (!DeviceSettings.CurrentProfile.HasOptionKey("INV_InvoicingShowsQtyAvail"))
                Fields.Remove(GetField("QtyAvail"));

            // The first remaining prompt, BatchNo or SONumber, is shown and becomes the starting
            // field that Init activates.
            Fields[0].Visible = true;
            CurrentField = Fields[0];
        }

        /// <summary>
        /// Opens the review screen for the current order. BatchNo and ShipperId are passed through
        /// the shared settings dictionary, adding each key or overwriting an existing one. The
        /// close handler clears the cached lines so quantities changed in review are fetched again.
        /// </summary>
        public override void OpenReview()
        {
            QtyScanned = 0;

            if (DesktopClient.Settings.ContainsKey("BatchNo"))
                DesktopClient.Settings["BatchNo"] = BatchNo;
            else
                DesktopClient.Settings.Add("BatchNo", BatchNo);

            if (DesktopClient.Settings.ContainsKey("ShipperId"))
                DesktopClient.Settings["ShipperId"] = ShipperId;
            else
                DesktopClient.Settings.Add("ShipperId", ShipperId);

            DesktopClient.OnReviewApplicationClosing += DesktopClient_OnReviewApplicationClosing;
            EvtetroApplication EvtetroApplication = DesktopClient.RegisterReviewApp("InvoicingReview");
            EvtetroApplication.CurrentSalesOrder = CurrentSalesOrder;
            CurrentField.Value = "";
            DesktopClient.activeTextBox.Text = "";
            DesktopClient.RunApplication(EvtetroApplication, false);
        }

        /// <summary>
        /// Builds the label data for the last post from the profile's print settings and the
        /// current line, unit, bin and order. It replaces any earlier print data. DoPrintAsync and
        /// the print screen read it, and the print close handler clears it.
        /// </summary>
        protected void AddPrintDataToCache(string lotSerialNo, decimal qty)
        {
            SOPrintData = new SOPrintData();

            SOPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.SOPrintDirectorID.NullToEmptyString().TrimEnd();
            SOPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.SOPrinterName.NullToEmptyString().TrimEnd();
            SOPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.SOLabelFileName.NullToEmptyString().TrimEnd();
            SOPrintData.LabelsQty = 0;
            SOPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.TrimEnd();
            SOPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
            SOPrintData.WarehouseCode = CurrentItem.WarehouseCode ?? DeviceSettings.CurrentWarehouseCode;
            SOPrintData.ItemCode = CurrentItem.ItemCode;
            SOPrintData.ItemDescription = CurrentItem.ItemCodeDesc;
            SOPrintData.UOM = CurrentUOM;
            SOPrintData.BinLocation = CurrentBinCode;
            SOPrintData.LotSerial = lotSerialNo;
            // Scan-each labels are always for one unit. Other labels use the posted quantity.
            SOPrintData.Quantity = ScanEach ? 1 : qty;
            SOPrintData.SalesOrder = SONumber;
            SOPrintData.BatchNo = BatchNo;
            SOPrintData.BoxNo = string.Empty;
            SOPrintData.ShipperID = string.Empty;
            SOPrintData.LineKey = LineKey;

            AddGS1DataForPrint(PrintFactory.PrintTransType.SO);
        }

        /// <summary>
        /// Detaches itself so a later print does not fire it twice, drops the print data, and
        /// returns input to the current prompt.
        /// </summary>
        protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, System.EventArgs e)
        {
            DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
            SOPrintData = null;
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Detaches itself and empties _soItems, so the next item scan reads line quantities from
        /// the server again.
        /// </summary>
        public virtual void DesktopClient_OnReviewApplicationClosing(object sender, System.EventArgs eventArgs)
        {
            DesktopClient.OnReviewApplicationClosing -= DesktopClient_OnReviewApplicationClosing;
            _soItems.Clear();
        }

        /// <summary>
        /// Releases the invoicing header locks taken in SOProceedAsync before the base closing
        /// logic runs.
        /// </summary>
        public override async Task<bool> EvtetroApplicationClosing()
        {
            await UnlockLockHeaderRecords(ExtensionMethod.TransactionCode.Invoicing, false);
            return await base.EvtetroApplicationClosing();
        }

        /// <summary>
        /// Runs when the tracking number screen closes. It detaches from that screen and takes its
        /// tracking number. With a number, it posts. Without one, it asks whether to post without
        /// tracking, enter a number, or cancel.
        /// </summary>
        public override void TrackingNoOnEvtetroApplicationClosing(object sender, CancelEventArgs cancelEventArgs)
        {
            TrackingNumberApplication trackingNumberApplication = sender as TrackingNumberApplication;

            if (trackingNumberApplication != null)
            {
                trackingNumberApplication.OnEvtetroApplicationClosing -= TrackingNoOnEvtetroApplicationClosing;
                TrackingNo = trackingNumberApplication.TrackingNo;
            }

            if (TrackingNo.IsNullOrEmpty())
            {
                // The question is delayed by one second on a background task and then shown on the
                // main thread. It appears after the tracking screen has finished closing.
                Task.Run(async () =>
                {
                    await Task.Delay(1000);

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        DialogResult ans = await DesktopClient.ShowMessageBoxAsync("Warning", "Do you want to send to invoicing without a Tracking number?\nYes = Invoice without Tracking Number\nNo = Enter a Tracking Number\nCancel = Stop Send data request", true, false, true);
                        // Cancel returns to the current prompt. No reopens tracking entry after a
                        // short pause. Yes posts with the default PostUrl, because DoPost uses the
                        // tracking URL only when TrackingNo is set.
                        if (ans == DialogResult.Cancel)
                        {
                            DesktopClient.ActivateInputFor(CurrentField);

                        }
                        else if (ans == DialogResult.No)
                        {
                            await Task.Delay(800);
                            GetTrackingNo();
                        }
                        else
                            DoPost();
                    });

                });
            }
            else
                DoPost();



        }
    }
}
