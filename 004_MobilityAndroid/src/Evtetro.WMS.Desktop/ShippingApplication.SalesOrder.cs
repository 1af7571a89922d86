/*
 * Drives the sales-order shipping prompts: validating a scanned order, then pallet,
 * pallet-description and ship-via entry. Each ...ProceedAsync method reads the active input text
 * and validates it through a service or server call. On failure it shows a message and clears the
 * field; otherwise it moves CurrentField to the next prompt and activates it. Each lookup method
 * shows a filtered list and, when a row is chosen, writes it into the input and calls the matching
 * Proceed method, so picked and typed values pass the same checks. SOProceedAsync resets per-order
 * state such as SONumber, _soItems and QtyScanned, then SetInputAfterSO chooses the first prompt
 * after the order.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

using Xamarin.Forms;

using Evtetro.Common;
using Evtetro.WMS.Desktop.Services;
//using Evtetro.WMS.Desktop.Resources; -- no such namespace here (would hide Properties.Resources)
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;

namespace Evtetro.WMS.Desktop
{
    public partial class ShippingApplication : EvtetroApplication
    {
        /// <summary>
        /// Validates the scanned pallet id and makes it CurrentPallet. It then either opens the
        /// pallet-description prompt, when the device uses pallet descriptions, or ships the
        /// pallet's items straight away. Exceptions are logged in the catch and shown in a message
        /// only after the try block has been left.
        /// </summary>
        public override async Task PalletProceedAsync()
        {
            DesktopClient.Announce();

            bool bPopMsg = false;
            string strMsg = string.Empty;

            try
            {
                // The typed text, with trailing spaces trimmed, is kept in the field so the
                // not-found message below quotes what the user entered. The validation call itself
                // receives the ToUrlFriendly form of the same text.
                CurrentField.Value = DesktopClient.GetInputText().TrimEnd();

                var result = await ValidatePalletAsync(DesktopClient.GetInputText().TrimEnd().ToUrlFriendly());
                // Three failure cases are told apart: a null result, a server error description
                // and an empty record list. Each shows its own message, clears the input and
                // returns with CurrentPallet unchanged.
                if (result == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating pallet.");
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                if (!string.IsNullOrEmpty(result.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", result.ErrorDescription);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                if (result.RecordList.Count == 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", $"No valid pallet was found that matches Pallet Id '{CurrentField.Value}'");
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                // Only the first record is used and any further matches are ignored. CurrentPallet
                // is replaced before the photo and description steps, so later steps such as
                // PalletDescProceedAsync work on this pallet.
                CurrentPallet = new PalletInfoSet
                {
                    PalletID = result.RecordList[0].PalletID,                    
                    PalletItems = result.RecordList[0].Items,
                    BinLocation = result.RecordList[0].BinLocation,
                    PalletType = result.RecordList[0].PalletType,
                    PalletDesc = result.RecordList[0].PalletDescription
                };
                
                DesktopClient.PlaySuccess();

                // The picture is sent for the pallet field that was just scanned, because
                // CurrentField is not moved until the description branch below.
                if (DeviceSettings.CurrentProfile.AllowShippingItemPhoto)
                    DesktopClient.SendPicture(CurrentField);

                // With descriptions on, shipping waits for PalletDescProceedAsync, which calls
                // ShipItemsFromPallet after the description is saved; without them the items ship
                // here. The description field is made editable and visible and is prefilled with
                // the stored description, or empty text when there is none.
                if (DeviceSettings.HasPalletDescriptions)
                {
                    CurrentField = GetField("PalletDesc");
                    CurrentField.ReadOnly = false;
                    CurrentField.Visible = true;
                    CurrentField.Value = CurrentPallet.PalletDesc.NullToEmptyString();
                    DesktopClient.ActivateInputFor(CurrentField); 
                }
                else
                {
                    await ShipItemsFromPallet();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("ShippingApplication - PalletProceed", $"Error raised: {ex.Message}");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync("Error", $"Error raised: {strMsg}");
        }

        /// <summary>
        /// Shows the pallets returned by GetPalletLookupAsync, filtered by the text in the active
        /// box. On selection it reuses PalletProceedAsync, so a picked pallet is validated exactly
        /// like a scanned one.
        /// </summary>
        public override async Task PalletLookupAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;

            try
            {
                // The filter only narrows the rows displayed below; it is not passed to
                // GetPalletLookupAsync.
                var filter = DesktopClient.activeTextBox.FilterText.TrimEnd();

                    var result = await GetPalletLookupAsync();

                if (result == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while loading pallet lookup.");
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                if (!string.IsNullOrEmpty(result.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", result.ErrorDescription);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                // An empty list is reported as information rather than as an error, but the input
                // is still cleared.
                if (result.RecordList.Any() == false)
                {
                    await DesktopClient.ShowMessageBoxAsync("Info", "There are no pallets configured that will work for this sales order.");
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                // idx reaches the lambda through RowIndex's ref parameter, so rows are numbered 1,
                // 2, 3 in projection order. Because Select runs before Where, a row dropped by the
                // filter has already used its number. For example, with three pallets where only
                // the second matches, the shown row has Index 2. Pallets allocated on the sales
                // order get FONT_COLOR "Green"; the others get no colour.
                var idx = 0;
                var lookup = result.RecordList
                    .Select(s => new PalletLookupFormMicro
                    {
                        PalletID = s.PalletID,
                        Details = BuildPalletDetail(s),
                        FONT_COLOR = (s.AllocatedOnSO) ? "Green" : null,
                        ID = s.PalletID,
                        LineCount = " 〉",
                        Index = RowIndex(ref idx)
                    })
                .Where(i => i.PalletID.ContainsOrStartsWith(filter));

                // The dialog receives both the display rows and the full pallet records as sorted
                // binding lists.
                var selection = await DesktopClient.ShowPalletLookupAsync("Pallet Lookup", null, lookup.ToSortedBindingList(), result.RecordList.ToSortedBindingList());

                // A null selection means the dialog closed without a choice; the input is then
                // left as it was.
                if (selection != null)
                {
                    DesktopClient.SetInputText(selection.PalletID);
                    await PalletProceedAsync();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("ShippingApplication - PalletLookup", $"Error raised: {ex.Message}");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync("Error", $"Error raised: {strMsg}");
        }

        /// <summary>
        /// Saves the edited description for CurrentPallet, returns to the Pallet prompt and ships
        /// the pallet's items. A blank description keeps the user on the description field.
        /// Exceptions here are only logged and no message is shown.
        /// </summary>
        public override async Task PalletDescProceedAsync()
        {
            try
            {
                //Update current PalletDesc
                CurrentPallet.PalletDesc = CurrentField.Value = DesktopClient.GetInputText().Trim();
                // The trimmed text is stored on CurrentPallet and on the field before this check,
                // so a blank entry leaves both empty.
                if (CurrentPallet.PalletDesc.IsNullOrEmpty())
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", $"You must enter a pallet description before proceeeding.");
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }

                CurrentBinCode = CurrentPallet.BinLocation;
                var result = await UpdatePalletDescription();

                // A false BooleanValue means the update was refused: the server's ErrorDescription
                // is shown, and the field is cleared and stays active.
                if (!result.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", result.ErrorDescription);
                    CurrentField.Value = string.Empty;
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }

                // The Pallet field is reset, its visibility adjusted and the field activated
                // before ShipItemsFromPallet is awaited.
                CurrentField = GetField("Pallet");
                CurrentField.Value = string.Empty;
                AdjustVisibleFields(CurrentField);
                DesktopClient.ActivateInputFor(CurrentField);

                await ShipItemsFromPallet();                   
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("ShippingApplication - PalletDescProceedAsync", $"Error raised: {ex.Message}");
            }
        }

        /// <summary>
        /// Increments idx in place and returns the new value, so the caller's variable advances
        /// too; successive calls starting from 0 return 1, 2, 3. The assignment stores the same
        /// value that ++idx has already written.
        /// </summary>
        private int RowIndex(ref int idx)
        {
            idx = ++idx;
            return idx;
        }

        /// <summary>
        /// Builds the lookup detail text: "Allocated" when the pallet is allocated on the sales
        /// order, plus "Includes Items not on SO" when any item is flagged as not on the order. A
        /// newline is inserted only when both parts apply. For example, an allocated pallet with
        /// one off-order item gives "Allocated\nIncludes Items not on SO", while an unallocated
        /// pallet whose items are all on the order gives an empty string.
        /// </summary>
        private string BuildPalletDetail(PalletLookup pallet)
        {
            var Details = pallet.AllocatedOnSO ? "Allocated" : "";
            
            if (pallet.Items.Any(i => i.IsOnSalesOrder == false))            
                Details+= (string.IsNullOrEmpty(Details) ? "" : string.Format("\n")) + "Includes Items not on SO";

            return Details;
        }

        /// <summary>
        /// Opens a paged, bound sales-order lookup that uses the typed text as its search text. On
        /// selection it passes the chosen number through SOProceedAsync; on cancel it clears the
        /// input and returns focus to the current field.
        /// </summary>
        public override async Task SOLookupAsync()
        {
            // _orders is emptied at the start of each lookup; this method does not refill it.
            _orders.Clear();
            var searchText = DesktopClient.activeTextBox.Text.TrimEnd();
            var batchNo = BatchNo;
            
            // The batch filter is dropped only when multi-use orders are off and the
            // ignore-batch-restriction option is on. For example, with BatchNo "B1", multi-use off
            // and ignore on, an empty batch is sent; with multi-use on, "B1" is kept. The BatchNo
            // property itself is never changed here.
            if (!DeviceSettings.CurrentProfile.AllowSalesOrderPackingMultiUseOrder &&
                DeviceSettings.CurrentProfile.AllowIgnoreSalesOrderBatchLookupRestriction)
            {
                batchNo = string.Empty;
            }

            var _service = new SalesOrderBindingService(searchText, ExtensionMethod.TransactionCode.Shipping, DeviceSettings.UserWarehouseList, batchNo, ShipperId, DeviceSettings.CurrentProfile.AllowSalesOrderPackingMultiUseOrder);

            // The screen stays locked while the queued pages load and is unlocked before the
            // lookup dialog opens.
            DesktopClient.LockScreen("Loading sales orders...", true);

            await _service.LoadQueuedPages();
            
            DesktopClient.UnlockScreen();

            var caption = "SO Lookup";
            // The SHP_SHOW_ASSIGNED_ONLY option changes only the caption here; the service is
            // built with the same arguments either way.
            if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_SHOW_ASSIGNED_ONLY"))
                caption = "Assigned SO Lookup";

            var selection = await DesktopClient.ShowBoundSOLookupAsync(caption, _service);            

            if (selection != null)
            {
                // Trailing spaces are trimmed from the chosen order number before it goes through
                // the same validation as typed input.
                DesktopClient.SetInputText(selection.SalesOrderNo.TrimEnd());
                await SOProceedAsync();
            }
            else
            {
                // The text box, focus and field value are reset through
                // Device.BeginInvokeOnMainThread, which queues the action on the main UI thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    DesktopClient.activeTextBox.Text = string.Empty;
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    CurrentField.Value = string.Empty;
                });
            }
        }

        /// <summary>
        /// Validates the entered sales order and, if every check passes, loads it as
        /// CurrentSalesOrder, applies locks, label and ship-via settings, and moves to the next
        /// prompt. Each failing check shows a message, clears CurrentField and returns before the
        /// order is loaded.
        /// </summary>
        public override async Task SOProceedAsync()
        {
            // Empty or whitespace-only input is rejected before any per-order state is reset, so
            // the previous order's state survives a blank entry.
            if (DesktopClient.activeTextBox.Text.NullToEmptyString().Trim().IsNullOrEmpty())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", string.Format("The sales order prompt cannot be blank."));
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }
            // These server log calls start through Task.Run and are not awaited, so validation
            // proceeds without waiting for them; LogExceptions is attached to each returned task.
            Task.Run(async () => await SendSOLogToServerAsync("Shipping-ItemProceed", DesktopClient.activeTextBox.Text, "start of SOProceedAsync")).LogExceptions();

            // UsePallet starts false for every order and becomes true only when the device ships
            // pallets and the profile's default pallet prompt is 1.
            UsePallet = false;

            if (DeviceSettings.HasShipPallet)
            {
                if (DeviceSettings.CurrentProfile.DefaultShippingItemPalletPrompt == 1)
                    UsePallet = true;
            }

            // Pallet mode, label printing, the item list, the previous item code and the scanned
            // quantity are reset here, before the server call, so nothing from the previous order
            // carries over.
            if (_unresolvedPalletItems != null)
            {
                _unresolvedPalletItems.Clear();
            }

            IsFromPalletMode = false;
            DesktopClient.Announce();
            CurrentField.Value = DesktopClient.GetInputText();
            // SONumber takes the input text exactly as it was read into the field, without
            // trimming.
            SONumber = CurrentField.Value;
            PrintLabels = false;
            DesktopClient.Announce();
            _soItems = new List<SOItemLines>();
            _previousItemCode = string.Empty;
            QtyScanned = 0;

            DesktopClient.LockScreen("Please wait. Validating Sales Order...", true);            

            Task.Run(async () => await SendSOLogToServerAsync("Shipping-SOProceedAsync", SONumber, "calling ValidatingSalesOrder")).LogExceptions();
            
            var result = await _service.ValidateSalesOrder(SONumber, (int)ExtensionMethod.TransactionCode.Shipping);

            Task.Run(async () => await SendSOLogToServerAsync("Shipping-SOProceedAsync", SONumber, $"after ValidatingSalesOrder {result?.RecordList.Count ?? -1}")).LogExceptions();

            // Validation counts as failed when the record list is missing or empty or any error
            // description is present. The "not in your list of outstanding assigned orders" error
            // ends the method only when DAS_LOOKUP_ONLY_ASSIGNED_ORDERS is set; otherwise no
            // message is shown for it and processing continues. Any other error, or an empty list
            // with no error, stops with a message.
            if ( (result.RecordList == null || result.RecordList.Count == 0 || !result.ErrorDescription.IsNullOrEmpty()) )
            {
                if (!result.ErrorDescription.IsNullOrEmpty())
                {
                    if (result.ErrorDescription.Contains("order is not in your list of outstanding assigned orders"))
                    {
                        if (DeviceSettings.CurrentProfile.HasOptionKey("DAS_LOOKUP_ONLY_ASSIGNED_ORDERS"))
                        {
                            await DesktopClient.ShowMessageBoxAsync("Server Error", result.ErrorDescription);
                            DesktopClient.ActivateInputFor(CurrentField.Name);
                            CurrentField.Value = string.Empty;
                            return;//show error and return
                        }                        
                    }
                    else
                    {
                        await DesktopClient.ShowMessageBoxAsync("Server Error", result.ErrorDescription);
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        CurrentField.Value = string.Empty;
                        return;//show error and return
                    }
                }
                else
                {                    
                    await DesktopClient.ShowMessageBoxAsync("Server Error", "The server was not able to validate this sales order number.");
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    CurrentField.Value = string.Empty;
                    return;//show error and return
                }
            }

            // An order in use by a different user is refused unless the current user's WMS profile
            // allows multi-use orders.
            if ( (result.RecordList[0].UsedByDiffUser) && !DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingMultiUseOrder)
            {
                await DesktopClient.ShowMessageBoxAsync("Order In Use", $"This Sales Order is in use by {result.RecordList[0].InUseUser.NullToEmptyString()}.  You will not be able to work on it until the other user gets out.");
                DesktopClient.ActivateInputFor(CurrentField.Name);
                CurrentField.Value = string.Empty;
                return;
            }

            // With the batch restriction on, an order that already has a batch different from this
            // session's BatchNo is refused, while an order with no batch passes. Both sides go
            // through NullToEmptyString, so a null session batch compares as empty text.
            if (DeviceSettings.HasSalesOrder_Batch_Restriction && !result.RecordList[0].BatchNo.IsNullOrEmpty() 
                && !(result.RecordList[0].BatchNo.NullToEmptyString().Equals(BatchNo.NullToEmptyString())))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", $"This sales order already exists in another batch of {result.RecordList[0].BatchNo}.  You cannot work on this sales order {SONumber} until the other batch is finished.");
                DesktopClient.ActivateInputFor(CurrentField.Name);
                CurrentField.Value = string.Empty;
                return;
            }

            // When another user holds the order under a shipper id, work is allowed only if both
            // the batch and the shipper id match this session's values. For example, order batch
            // "B1" with shipper "S1" against session batch "B1" and shipper "S2" is refused. The "
            // in batch" and " with ShipperID" parts of the message are omitted when empty.
            if(result.RecordList[0].UsedByDiffUser && !result.RecordList[0].ShipperId.IsNullOrEmpty())
            {
                if (!result.RecordList[0].BatchNo.NullToEmptyString().Equals(BatchNo.NullToEmptyString()) || !result.RecordList[0].ShipperId.NullToEmptyString().Equals(ShipperId.NullToEmptyString()))
                {
                    await DesktopClient.ShowMessageBoxAsync("Order In Use", string.Format("This Sales Order already exists {0} {1} for user {2}. You cannot work on this Sales Order unless the batch and the ShipperId match.",
                        !string.IsNullOrEmpty(result.RecordList[0].BatchNo) ? " in batch " + result.RecordList[0].BatchNo : "",
                        !string.IsNullOrEmpty(result.RecordList[0].ShipperId) ? " with ShipperID " + result.RecordList[0].ShipperId : "",
                        result.RecordList[0].InUseUser));
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    CurrentField.Value = string.Empty;
                    return;
                }
            }

            // The screen is unlocked only after the in-use and batch checks have passed.
            DesktopClient.UnlockScreen();

            CurrentSalesOrder = result.RecordList[0].SalesOrder;            

            // Items with aliases returned with the order are added to the shared
            // ItemsAndAliasesRepository instance before the batch-field check. They are therefore
            // stored even if that check then stops the method.
            if(result.RecordList[0].ItemsWithAliases.Any())
            {
                ItemsAndAliasesRepository.Instance.AddNewRange(result.RecordList[0].ItemsWithAliases);
            }

            // This check runs only when the form has a BatchNo field and the order's batch is
            // non-empty and differs from the session's; the message asks the user to change the
            // batch number.
            if (Fields.Any(f => f.Name.Equals("BatchNo")) && !result.RecordList[0].BatchNo.NullToEmptyString().Equals(string.Empty) && !(result.RecordList[0].BatchNo.NullToEmptyString().Equals(BatchNo.NullToEmptyString())))
            {
                await DesktopClient.ShowMessageBoxAsync("Wrong Batch", $"This Sales Order already exists in batch {result.RecordList[0].BatchNo.NullToEmptyString()}, please change your batch number to continue with this order.");
                DesktopClient.ActivateInputFor(CurrentField.Name);
                CurrentField.Value = string.Empty;
                return;
            }

            DesktopClient.PlaySuccess();
            // PalletRequired comes from the server and later decides in SetInputAfterSO whether
            // the Pallet prompt comes first.
            PalletRequired = result.RecordList[0].RequiresPallet;

            Task.Run(async () => await SendSOLogToServerAsync("Shipping-SOProceedAsync", SONumber, "Going to check for Next Box")).LogExceptions();

            await CheckNextBox(true);

            Task.Run(async () => await SendSOLogToServerAsync("Shipping-SOProceedAsync", SONumber, "After check for Next Box")).LogExceptions();
            // The device's current warehouse is set from the record's SOWarehouseCode. The
            // permission check that follows uses CurrentSalesOrder.WareHouseCode and, when it
            // fails, clears the field and reactivates the SONumber input.
            DeviceSettings.CurrentWarehouseCode = result.RecordList[0].SOWarehouseCode;

            if (!await IsWarehouseAllowedForProfileAsync(CurrentSalesOrder.WareHouseCode.NullToEmptyString(), ExtensionMethod.TransactionCode.Shipping))
            {
                CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor(nameof(SONumber));
                return;
            }

            // Label printing is decided only when the device has MapADoc ASN and does not ship
            // pallets; otherwise PrintLabels stays false from the reset above.
            if (DeviceSettings.HasMapADoc_ASN)
            {
                if (!DeviceSettings.HasShipPallet)
                {
                    // AlwaysPrintLabels is -1 for never print, 1 for always print, and any other
                    // value asks the user. After the first answer, a Yes to the second question
                    // stores 1 if printing was chosen or -1 if not, so later orders skip both
                    // questions. A No leaves the value unchanged, so the questions repeat next
                    // time.
                    switch (AlwaysPrintLabels)
                    {
                        case -1: //dont print labels
                            PrintLabels = false;
                            break;
                        case 1: // print labels
                            PrintLabels = true;
                            break;
                        default: //0 or any other case, prompt..
                            var msgResult = await DesktopClient.ShowMessageBoxAsync("MAPADOC ASN", "Print labels for this Sales Order?", true);
                            PrintLabels = msgResult == DialogResult.Yes;

                            var nextMsgResult = await DesktopClient.ShowMessageBoxAsync("MAPADOC ASN", $"Do you want to always {(PrintLabels ? "print" : "not print")} labels until the next time you log in?", true);
                            if (nextMsgResult == DialogResult.Yes)
                                AlwaysPrintLabels = PrintLabels ? 1 : -1;
                            break;
                    }
                }
                       
            }

            // A credit hold value of exactly "Y" stops the order unless the profile allows
            // shipping to customers on hold. The warehouse and label settings above have already
            // been applied by this point.
            if (!DeviceSettings.CurrentProfile.AllowShippingCustomerOnHold && result.RecordList[0].CustomerCreditHold.NullToEmptyString().Equals("Y"))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", $"This customer {CurrentSalesOrder.CustomerNo} is on a credit hold.");
                CurrentField.Value = string.Empty;
                return;
            }            

            // Without multi-use orders, existing shipping header locks are released first and then
            // this order's header is locked.
            if (!DeviceSettings.CurrentProfile.AllowSalesOrderPackingMultiUseOrder)
            {
                await UnlockLockHeaderRecords(ExtensionMethod.TransactionCode.Shipping);
                await LockHeaderRecord(CurrentSalesOrder.SalesOrderNo, ExtensionMethod.TransactionCode.Shipping);
            }

            // When the order has neither a ship-via code nor a tracking number, both fields become
            // editable, ShipVia becomes the next prompt and SetInputAfterSO is skipped. If either
            // value is present, both are shown read-only and SetInputAfterSO chooses the prompt.
            if (DeviceSettings.HasShipVia)
            {
                var shipViaField = GetField("ShipVia");
                var trackingNoField = GetField("TrackingNo");

                if (CurrentSalesOrder.ShipVia.IsNullOrEmpty() && CurrentSalesOrder.TrackingNo.IsNullOrEmpty())
                {
                    shipViaField.ReadOnly = false;
                    trackingNoField.ReadOnly = false;
                    CurrentField = shipViaField;
                }
                else
                {
                    shipViaField.Value = CurrentSalesOrder.ShipVia;
                    shipViaField.Visible = true;
                    shipViaField.ReadOnly = true;

                    trackingNoField.Value = CurrentSalesOrder.TrackingNo;
                    trackingNoField.Visible = true;
                    trackingNoField.ReadOnly = true;

                    SetInputAfterSO();
                }
            }
            else
            {
                SetInputAfterSO();
            }
            Task.Run(async () => await SendSOLogToServerAsync("Shipping-SOProceedAsync", SONumber, "calling AdjustVisibleFields " + CurrentField.Name)).LogExceptions();
            // AdjustVisibleFields and the activation use whichever CurrentField the branches above
            // left, so they must come after them.
            AdjustVisibleFields(CurrentField);
            DesktopClient.ActivateInputFor(CurrentField.Name);
        }

        /// <summary>
        /// Chooses the first prompt after the order. A required pallet gives Pallet. Otherwise,
        /// when SHP_REMOVE_BOX_PROMPT is set, the choice is Bin or the pallet item prompt; without
        /// that option it is Box, prefilled with PackageNo. In the pallet case, the context actions
        /// go on the field that was current before the switch, and SHP_REMOVE_BOX_PROMPT leaves out
        /// the NextBox action.
        /// </summary>
        public virtual void SetInputAfterSO()
        {
            try
            {
                // set fields and contexts
                // Packing Bin first will default the current field to the Bin
                if (PalletRequired)
                {
                    // Existing actions are cleared first so that AddRange does not stack duplicate
                    // buttons when another order is entered.
                    CurrentField.ContextActions.Clear();
                    if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_REMOVE_BOX_PROMPT"))
                    {
                        CurrentField.ContextActions.AddRange(new List<FieldAction>
                        {                            
                            DesktopClient.CreateNextPalletContextAction(DesktopClient.AppHeaderModel.IsLiveMode, PalletNext),
                            new FieldAction("Review", Properties.Resources.Review_btn, OpenReview, "")
                        });
                    }
                    else
                    {
                        CurrentField.ContextActions.AddRange(new List<FieldAction>
                        {
                            new FieldAction("NextBox", Properties.Resources.NextBox_btn, NextBox),
                            DesktopClient.CreateNextPalletContextAction(DesktopClient.AppHeaderModel.IsLiveMode, PalletNext),
                            new FieldAction("Review", Properties.Resources.Review_btn, OpenReview, "")
                        });
                    }
                    
                    CurrentField = GetField("Pallet");
                }
                else
                {
                    if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_REMOVE_BOX_PROMPT"))
                    {
                        GetField("Box").Visible = false;
                        RearrangeItemBinFields();
                        // AllowSalesOrderPackingBinFirst makes Bin the first prompt and activates
                        // it here; otherwise ShowPalletItemPrompt takes over. The Box branch below
                        // does not activate the field itself.
                        if (AllowSalesOrderPackingBinFirst)
                        {
                            CurrentField = GetField("Bin");
                            DesktopClient.ActivateInputFor(CurrentField);
                        }
                        else
                        {
                            ShowPalletItemPrompt();
                        }
                    }
                    else
                    {
                        CurrentField = GetField("Box");
                        // Both the Value and the Text of the Box field take PackageNo.
                        CurrentField.Value = CurrentField.Text = PackageNo;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        #region ShipVia Fields

        /// <summary>
        /// Checks the entered shipping code with the server for the current company, stores it on
        /// CurrentSalesOrder.ShipVia and moves on to TrackingNo. A server error description and a
        /// false BooleanValue are separate failures, and each clears the field.
        /// </summary>
        public override async Task ShipViaProceedAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;

            DesktopClient.Announce();

            try
            {
                DesktopClient.LockScreen("Loading... Please wait", true);

                var strInputValue = DesktopClient.activeTextBox.Text.Trim();

                // The shipping code goes into the query string trimmed but otherwise as typed,
                // while the company code goes through ToUrlFriendly.
                var result = await DesktopClient.GetJsonAsync<ResponseSet>($"SalesOrderCommon/ValidateShippingCode?shippingCode={strInputValue}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}", useServerTime: true);
                // The screen is unlocked right after the call, before the result is examined.
                DesktopClient.UnlockScreen();

                if (!result.ErrorDescription.IsNullOrEmpty())
                {
                    await DesktopClient.ShowMessageBoxAsync(Title, result.ErrorDescription);
                    CurrentField.Value = string.Empty;
                    return;
                }

                if (!result.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Invalid shipping code.");
                    CurrentField.Value = string.Empty;
                    return;
                }

                // CurrentField is still the ShipVia field here, so the code is written to both the
                // field and the order before moving to TrackingNo.
                CurrentField.Value = CurrentSalesOrder.ShipVia = strInputValue;

                CurrentField = GetField("TrackingNo");
                DesktopClient.ActivateInputFor(CurrentField);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("ShippingApplication.ShipViaProceedAsync", $"Error raised: {ex.Message}");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync(Title, strMsg);
        }

        /// <summary>
        /// Loads all shipping codes for the company and filters them locally by the typed text. On
        /// selection it runs ShipViaProceedAsync, so a picked code is validated by the server like
        /// a typed one.
        /// </summary>
        public override async Task ShipViaLookupAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait", true);

                var filter = DesktopClient.activeTextBox.FilterText.TrimEnd();

                var result = await DesktopClient.GetJsonAsync<Lookup<ShippingCodeLookup>>($"SalesOrderCommon/ShippingCodeLookup?companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}", useServerTime: true);

                DesktopClient.UnlockScreen();

                if (!result.ErrorDescription.IsNullOrEmpty())
                {
                    await DesktopClient.ShowMessageBoxAsync(Title, result.ErrorDescription);
                    CurrentField.Value = string.Empty;
                    return;
                }

                // Each row is an anonymous object holding only ShippingCode, which is read back
                // from the selected row.
                var lookup = result.RecordList.Select(r => new { r.ShippingCode }).Where(r => r.ShippingCode.ContainsOrStartsWith(filter));
                
                var selection = await DesktopClient.ShowLookupAsync("ShipVia Lookup", null, lookup.ToSortedBindingList());

                if (selection != null)
                {
                    DesktopClient.SetInputText(selection.ShippingCode);
                    await ShipViaProceedAsync();
                }
            }
            catch (Exception ex)
            {
                // This handler writes through WriteErrorLog, and its message title appends "
                // Error" to Title.
                LogWriterClass.WriteErrorLog("ShippingApplication.ShipViaLookupAsync", $"Error raised: {ex.Message}");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync(Title + " Error", strMsg);
        }

        #endregion
    }
}
