/*
 * Lets a user review the quick-picked lines of a sales order, delete them by item, lot, serial,
 * pallet or whole order, and move lines to another pallet, without picking anything new. Init
 * creates the services, builds the input fields, seeds the SO number and starts SOProceedAsync.
 * SOProceedAsync sets the current warehouse, then CheckLinesForDelete reloads the order's lines
 * into the shared ReviewItemsRepository. From there it either closes the app when nothing is left
 * or puts the cursor on Item and opens the item lookup. The item, lot, serial and pallet deletes
 * and the pallet move all end by calling CheckLinesForDelete again. State is shared through
 * CurrentSalesOrder, CurrentDeleteItem, SONumber and the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Processes SO pallet quick picking review.
    /// Use this application to review the items that were picked “quick pick” into the Sales Order.
    /// You cannot pick any additional items when using this application. You can only review and/or delete existing picked items.
    /// </summary>
    public class QuickPickingReviewApplication : ShippingReviewApplication
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QuickPickingReviewApplication"/> class.
        /// </summary>
        public QuickPickingReviewApplication() : base("Quick Picking Review", "QuickPickingReview")
        {
            // Both constructors set these same two members, so a change here has to be repeated in
            // the titled constructor below.
            ShowsScanEach = false;
            Actions = new List<FieldAction>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickPickingReviewApplication"/> class.
        /// </summary>
        /// <param name="title">Title of the app.</param>
        /// <param name="key">App Key.</param>
        public QuickPickingReviewApplication(string title, string key) : base(title, key)
        {
            // Lets derived review apps supply their own title and key while keeping scan-each off
            // and the app-level action list empty.
            ShowsScanEach = false;
            Actions = new List<FieldAction>();
        }

        /// <summary>
        /// Initializes service and input fields of the app.
        /// Check correct screen layout and activate first entry field.
        /// </summary>
        /// <param name="firstField">firstField.</param>
        /// <param name="firstFieldValue">firstFieldValue.</param>
        public async override Task Init(string firstField = null, string firstFieldValue = null)
        {
            // Awaits a short delay before any setup, so the rest of Init runs as a continuation
            // after the caller has regained control.
            await Task.Delay(10);
            // New service instances replace any from an earlier run; every delete, reload and
            // lookup below uses these fields, so Init must run before them.
            _service = new Services.SalesOrderService();
            _serviceReview = new Services.ReviewItemsService.ReviewItemService();
            _deleteService = new Services.DeleteService();

            // The device setting picks the layout: the QP layout adds an editable Pallet field
            // with Enter and Lookup, which routes to PalletProceedAsync and PalletLookupAsync;
            // otherwise the inherited field set is built.
            if (Services.DeviceSettings.HasQPChangePallet)
            {
                CreateQPInputFields();
            }
            else
            {
                CreateInputFields();
            }

            //Sets Active input to first field
            CurrentField = GetField("SONumber");
            // GetField looks the field up by name, so whichever layout was built must contain a
            // field named SONumber; in the QP layout it is read-only, so the number is only ever
            // set from code.
            CurrentField.Visible = true;

            //If Current Sales Order is not null, also populate with the current SO number
            if (CurrentSalesOrder != null)
            {
                // A selected sales order wins over firstFieldValue; the same precedence is applied
                // again below, where firstFieldValue or an empty string is used only when no order
                // is selected.
                SONumber = CurrentSalesOrder.SalesOrderNo;
            }

            //Assign SONumber to the input field visible
            CurrentField.Value = SONumber;

            //Lock screen with lock icon and message and do async Task which is required to validate SONumber and GetReviewItemsAsync
            DesktopClient.LockScreen("Loading review items...", true);

            //Use SONumber if existing on the first field; Use the value from the SOListContent (Popup list of SO), otherwise keep it empty
            CurrentField.Value = SONumber = CurrentSalesOrder?.SalesOrderNo ?? firstFieldValue ?? string.Empty;

            // Not awaited, so Init returns while the lines load; the lock shown above is released
            // by CheckLinesForDelete once GetItemsAsync returns. When CurrentSalesOrder is null,
            // SOProceedAsync does nothing.
            SOProceedAsync();
        }

        /// <summary>
        /// Creates the inputs fields to be use for the app.
        /// Not all Review App can have the same input fields.
        /// Each app can inherits Main class and custom this method if needed.
        /// </summary>
        private void CreateQPInputFields()
        {
            // The old list object is emptied before a new list replaces it, so anything still
            // holding the old reference sees no fields. In the new list, position 0 must stay
            // SONumber because the code after it relies on Fields[0]. Only Item, Pallet and Box
            // accept typing; Box is numeric, limited to four characters and flagged for zero
            // padding. Item and Quantity also carry context actions, which give the delete-item
            // and delete-order commands.
            Fields.Clear();

            //Sales Order Fields - Application Main Menu
            Fields = new List<Field>
            {   //Sales Order Input
                new Field                           { Name = "SONumber",        ReadOnly = true,    Visible = true , Label = "SO #",        Actions = new List<FieldAction>() },
                //Item Number Input
                new Field(ShowImage)                { Name = "Item",            ReadOnly = false,   Visible = false, Label = "Item",        Actions = new List<FieldAction>() {
                                                                                                                                                        new FieldAction("Enter", Properties.Resources.Tool_Enter, ItemProceed),
                                                                                                                                                        new FieldAction("Lookup", Properties.Resources.Tool_Lookup, ItemLookup)},
                                                                                                                        ContextActions = new List<FieldAction>() {
                                                                                                                                                        new FieldAction("DeleteOrder", Properties.Resources.DelLot_order, DeleteOrder)}},
                //Item Description Input
                new Field                           { Name = "ItemDescription", ReadOnly = true,    Visible = false,                        Actions = new List<FieldAction>() },
                //UOM Description Input
                new Field                           { Name = "UOM",             ReadOnly = true,    Visible = false, Label = "UOM",         Actions = new List<FieldAction>() },
                //Pallet ID Input
                new Field                           { Name = "Pallet",          ReadOnly = false,   Visible = false, Label = "Pallet",      Actions = new List<FieldAction>() {
                                                                                                                                                        new FieldAction("Enter", Properties.Resources.Tool_Enter, PalletProceed),
                                                                                                                                                        new FieldAction("Lookup", Properties.Resources.Tool_Lookup, PalletLookup) }},
                //Bin Location Input
                new Field                           { Name = "Bin",             ReadOnly = true,    Visible = false, Label = "Bin",         Actions = new List<FieldAction>() {
                                                                                                                                                        new FieldAction("Lookup", Properties.Resources.Tool_Lookup, BinLookup) } },
                //Lot Input
                new Field                           { Name = "Lot",             ReadOnly = true,    Visible = false, Label = "Lot",         Actions = new List<FieldAction>() {
                                                                                                                                                        new FieldAction("Lookup", Properties.Resources.Tool_Lookup, LotLookup) } },
                //Box/Pack Input
                new Field                           { Name = "Box",             ReadOnly = false,   Visible = false, Label = "Box",         MaxLength = 4,      NeedPadding0 = true, NumericOnly = true, Actions = new List<FieldAction>() {
                                                                                                                                                        new FieldAction("Enter", Properties.Resources.Tool_Enter, BoxProceed),
                                                                                                                                                        DesktopClient.CreateKeys(Show_Keyboard)} },
                //Quantity Input
                new Field                           { Name = "Quantity",        ReadOnly = true, Visible = false, Label = "Quantity",    Actions = new List<FieldAction>() {
                                                                                                                                                        DesktopClient.CreatePrintAction(Services.DeviceSettings.PrinterConfig.AllowSOPrint, DoPrint),
                                                                                                                                                        new FieldAction("Lookup", Properties.Resources.Tool_Lookup, ItemLookupFromQty) },
                                                                                        ContextActions = new List<FieldAction>() {
                                                                                                                                                        new FieldAction("DeleteItem", Properties.Resources.DelItem_btn, DeleteItem, "Delete Item"),
                                                                                                                                                        new FieldAction("DeleteOrder", Properties.Resources.DelLot_order, DeleteOrder, "Delete Order")}},
                //Serial Input
                new Field                           { Name = "Serial",          ReadOnly = true,    Visible = false, Label = "Serial",      Actions = new List<FieldAction>() {
                                                                                                                                                        new FieldAction("Lookup", Properties.Resources.Tool_Lookup, SerialLookup) } },
                //Quantity Scanned Input
                new Field                           { Name = "QtyScanned",      ReadOnly = true,    Visible = false, Label = "Qty Scanned", Actions = new List<FieldAction>() },
                //Alias Quantity Input
                new Field                           { Name = "AliasQty",        ReadOnly = true,    Visible = false, Label = "Alias Qty",   Actions = new List<FieldAction>() }
            };

            //Default input field is the SO Number
            Fields[0].Visible = true;

            //Current active Input Field
            CurrentField = Fields[0];
        }

        /// <summary>
        /// Performs delete item for the app.
        /// </summary>
        public async override Task DeleteItemAsync()
        {
            // An exception's message is stored and shown after the try block, so any failure in
            // the delete or the reload ends in a single Error box.
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                // On success the lock is released inside CheckLinesForDelete after the lines are
                // reloaded.
                DesktopClient.LockScreen("Loading... Please wait", true);

                // Clearing the lot/serial is the only difference from DeleteLotAsync and
                // DeleteSerialAsync, which send the same call with it kept. The change is made on
                // the shared CurrentDeleteItem and stays after this method returns.
                CurrentDeleteItem.LotSerialNo = string.Empty;

                // The request carries the Picking transaction code, the current SO number and a
                // Warehouse built only from the current warehouse code, which SOProceedAsync set
                // from the sales order.
                var repsonse = await _deleteService.DeleteReviewItem(
                    CurrentDeleteItem,
                    ExtensionMethod.TransactionCode.Picking,
                    SONumber,
                    new Warehouse()
                    { ERPCode = Services.DeviceSettings.CurrentWarehouseCode });

                // A false BooleanValue means the server refused the delete; its ErrorDescription
                // is shown to the user and nothing is reloaded.
                if (!repsonse.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error",
                        string.Format("Item {0} has not been removed.  The server returned:\n{1}", CurrentDeleteItem.ItemCode.ToUrlFriendly(), repsonse.ErrorDescription),
                        false, false);
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete",
                    string.Format("Item {0} has been removed.", CurrentDeleteItem.ItemCode),
                    false, false);
                // A reload with skipItem false puts the cursor back on Item and reopens the item
                // lookup. If the delete removed the last line, the app closes instead.
                await CheckLinesForDelete(false, false);
            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false);
            }
        }

        /// <summary>
        /// Performs delete lot for the app.
        /// </summary>
        public async override Task DeleteLotAsync()
        {
            // Same flow as DeleteItemAsync, except that the lot number on CurrentDeleteItem is
            // kept and sent with the request.
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait", true);
                // LotSerialNo is left as it is, and the messages below report the lot value that
                // was sent.
                var repsonse = await _deleteService.DeleteReviewItem(
                    CurrentDeleteItem,
                    ExtensionMethod.TransactionCode.Picking,
                    SONumber,
                    new Warehouse()
                    { ERPCode = Services.DeviceSettings.CurrentWarehouseCode });

                if (!repsonse.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error",
                        string.Format("Items with lot '{0}' for item '{1}' were not removed.  The server returned:\n{2}",
                        CurrentDeleteItem.LotSerialNo,
                        CurrentDeleteItem.ItemCode.ToUrlFriendly(),
                        repsonse.ErrorDescription),
                        false, false);
                    // The screen is unlocked here because the early return skips
                    // CheckLinesForDelete, which would otherwise release the lock.
                    DesktopClient.UnlockScreen();
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete",
                    string.Format("Items with lot '{0}' for item '{1}' were removed.", CurrentDeleteItem.LotSerialNo, CurrentDeleteItem.ItemCode),
                    false, false);
                // After a lot delete, the lines are reloaded from the server rather than removed
                // locally, so the repository reflects whatever the server kept.
                await CheckLinesForDelete(false, false);
            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false);
            }
        }

        /// <summary>
        /// Performs delete serial for the app.
        /// </summary>
        public async override Task DeleteSerialAsync()
        {
            // Same flow as DeleteLotAsync; the kept LotSerialNo is reported as a serial number.
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait", true);
                var repsonse = await _deleteService.DeleteReviewItem(
                    CurrentDeleteItem,
                    ExtensionMethod.TransactionCode.Picking,
                    SONumber,
                    new Warehouse()
                    { ERPCode = Services.DeviceSettings.CurrentWarehouseCode });

                if (!repsonse.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error",
                        string.Format("Item '{0}' with serial '{1}' has not been removed.  The server returned:\n{2}",
                        CurrentDeleteItem.ItemCode.ToUrlFriendly(),
                        CurrentDeleteItem.LotSerialNo,
                        repsonse.ErrorDescription),
                        false, false);
                    // As in DeleteLotAsync, the lock is released before the early return because
                    // no reload follows.
                    DesktopClient.UnlockScreen();
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete",
                    string.Format("Item '{0}' with serial '{1}' has been removed.", CurrentDeleteItem.ItemCode.ToUrlFriendly(), CurrentDeleteItem.LotSerialNo),
                    false, false);
                // A successful serial delete goes through the same reload and item lookup as the
                // other line deletes.
                await CheckLinesForDelete(false, false);
            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false);
            }
        }

        /// <summary>
        /// Performs delete order for the app.
        /// </summary>
        public async override Task DeleteOrderAsync()
        {
            // Unlike the line deletes, this path removes the whole order through the inherited
            // Delete helper and then leaves the application.
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                // A No answer returns before anything is locked or sent, so cancelling leaves the
                // screen and the order as they were.
                if (await DesktopClient.ShowMessageBoxAsync(Title, "Are you sure?", true, true) == DialogResult.No)
                {
                    return;
                }

                DesktopClient.LockScreen("Loading... Please wait", true);

                // Each query value is URL-encoded; the transaction code is sent as the numeric
                // value of Picking cast to short, and a null company code becomes an empty string
                // before encoding.
                await Delete("Order was deleted.\r\nReturning to previous screen.", "Delete/DeleteOrder?userID={0}&warehouseCode={1}&orderNo={2}&tranCode={3}&companyCode={4}",
                    Services.DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
                    Services.DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), SONumber.ToUrlFriendly(),
                    Convert.ToString((short)ExtensionMethod.TransactionCode.Picking),
                    Services.DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly());

                // Cleanup order: unlock, mark the key press as handled, drop the selected line,
                // close this app, then move input to Item.
                DesktopClient.UnlockScreen();

                DesktopClient.activeTextBox.Handled = true;
                CurrentDeleteItem = null;
                DesktopClient.CloseCurrentApplication();
                SetInputToItem();
            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false);
            }
        }

        /// <summary>
        /// Performs delete pallet for the app.
        /// </summary>
        /// <returns></returns>
        public async override Task DeletePalletAsync()
        {
            // Deletes every line of CurrentDeleteItem's pallet by passing its PalletID as an extra
            // argument to the delete service.
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait", true);
                // The lot/serial is cleared as in DeleteItemAsync, so the pallet ID is what
                // narrows the request.
                CurrentDeleteItem.LotSerialNo = string.Empty;
                var repsonse = await _deleteService.DeleteReviewItem(
                    CurrentDeleteItem,
                    ExtensionMethod.TransactionCode.Picking,
                    SONumber,
                    new Warehouse()
                    { ERPCode = Services.DeviceSettings.CurrentWarehouseCode },
                    CurrentDeleteItem.PalletID);

                // On failure the pallet ID is URL-encoded in the message, while the success
                // message below shows it as stored.
                if (!repsonse.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error",
                        string.Format("Pallet {0} has not been removed.  The server returned:\n{1}", CurrentDeleteItem.PalletID.ToUrlFriendly(), repsonse.ErrorDescription),
                        false, false);
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete",
                    string.Format("Items from Pallet {0} have been removed.", CurrentDeleteItem.PalletID),
                    false, false);
                // After a successful pallet delete, the lines are reloaded, which also refreshes
                // the pallet list that PalletLookupAsync builds from.
                await CheckLinesForDelete(false, false);
            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false);
            }
        }

        /// <summary>
        /// Starts quick picking review for a sales order and perform Send to Desktop printing.
        /// </summary>
        public async override Task SOProceedAsync()
        {
            // Without a selected sales order nothing is loaded and no reload or lookup happens.
            if (CurrentSalesOrder != null)
            {
                // This global warehouse code is what CheckLinesForDelete and every delete request
                // use, so it must be set before the reload.
                Services.DeviceSettings.CurrentWarehouseCode = CurrentSalesOrder.WareHouseCode;
                // Emptying the repository first means lines from a previously reviewed order are
                // not visible while the new ones load.
                Repositories.ReviewItemsRepository.Items.Clear();
                // skipItem is false, so a non-empty order ends with the cursor on Item and the
                // item lookup open.
                await CheckLinesForDelete(skipItem: false);
            }
        }

        /// <summary>
        /// Proceed entry for the field pallet.
        /// Moves the current item, or all of its matching lines, to the entered pallet.
        /// </summary>
        public async override Task PalletProceedAsync()
        {
            // Moves either one line or every matching line of the current item to the pallet typed
            // or chosen in the Pallet field.
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                // The pallet ID is trimmed, then compared exactly with Equals, so "P1 " matches
                // "P1" but a different letter case does not.
                var strInputValue = DesktopClient.GetInputText().Trim();
                // Only pallets that already appear in the grouped review lines of this sales order
                // can be targets; the first match supplies both the pallet ID and the pallet type.
                var foundPallet = Repositories.ReviewItemsRepository.ItemsGrouped.ToList()
                    .Where(s => s.SalesOrderNo == CurrentSalesOrder.SalesOrderNo && s.PalletID.Equals(strInputValue))
                    .Distinct().ToList();

                //Validate if pallet has been collected
                if (foundPallet == null || foundPallet.Count == 0)
                {
                    // The input is cleared after the message so the user can type another pallet
                    // ID.
                    await DesktopClient.ShowMessageBoxAsync("Error",
                        "This pallet has not been collected for this Sales Order. Please try another pallet ID.",
                        false, false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                // The list is posted as one request, so a whole-pallet move sends every matching
                // line at once.
                List<DelItemLookupFull> delItemsFull = new List<DelItemLookupFull>();

                //Whole Pallet
                if (CurrentDeleteItem.DetailKey.IsNullOrEmpty() && CurrentDeleteItem.DistributionKey.IsNullOrEmpty())
                {
                    // Lines match on item code, SO number, warehouse, alternate bin, bin and lot,
                    // with null treated as empty. For example, a line with a null bin matches a
                    // selected row whose bin is "". Each line is sent with its own keys plus the
                    // target pallet.
                    var items = Repositories.ReviewItemsRepository.Items.ToList()
                        .Where(i => i.ItemCode == CurrentDeleteItem.ItemCode
                        && i.SalesOrderNo == CurrentSalesOrder.SalesOrderNo
                        && i.WarehouseCode.NullToEmptyString() == CurrentDeleteItem.WarehouseCode.NullToEmptyString()
                        && i.AlternateBinLocation.NullToEmptyString() == CurrentDeleteItem.AlternateBinLocation.NullToEmptyString()
                        && i.BinLocation.NullToEmptyString() == CurrentDeleteItem.BinLocation.NullToEmptyString()
                        && i.LotSerialNo.NullToEmptyString() == CurrentDeleteItem.LotSerialNo.NullToEmptyString())
                        .Select(s => new DelItemLookupFull
                        {
                            UserId = Services.DeviceSettings.CurrentUser.ERPCode,
                            HeaderKey = s.HeaderKey,
                            DetailKey = s.DetailKey,
                            DistributionKey = s.DistributionKey,
                            ItemCode = s.ItemCode,
                            PalletID = foundPallet[0].PalletID,
                            PalletType = foundPallet[0].PalletType
                        });

                    delItemsFull.AddRange(items);
                }
                //Individual Item
                else
                {
                    // For a single line the target pallet is written onto the shared
                    // CurrentDeleteItem itself, which is then sent as the only element.
                    CurrentDeleteItem.PalletID = foundPallet[0].PalletID;
                    CurrentDeleteItem.PalletType = foundPallet[0].PalletType;
                    CurrentDeleteItem.UserId = Services.DeviceSettings.CurrentUser.ERPCode;
                    delItemsFull.Add(CurrentDeleteItem);
                }

                // The company code goes in the query string and the lines in the JSON body; the
                // call shows its own wait message.
                var responseSet = await DesktopClient.PostJsonResponseSetAsync(string.Format("Pallet/MoveItemToDiffPallet?companyCode={0}",
                    Services.DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()),
                    delItemsFull, "Please wait. Moving item...", true);

                // A null response set is treated as an internal error. The message uses
                // CurrentDeleteItem.PalletID, which only the single-line branch updated.
                if (responseSet == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Internal error has occured while moving item to pallet {0}.", CurrentDeleteItem.PalletID), false, false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                // A non-empty ErrorDescription means the server rejected the move; the input is
                // cleared and nothing is reloaded.
                if (responseSet.ErrorDescription != null && !responseSet.ErrorDescription.IsNullOrEmpty())
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", responseSet.ErrorDescription, false, false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                // A successful move reloads the lines, so pallet assignments shown afterwards come
                // from the server.
                await CheckLinesForDelete(skipItem: false);
            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false);
            }
        }

        /// <summary>
        /// Performs a lookup for the field pallet.
        /// </summary>
        public async override Task PalletLookupAsync()
        {
            // Any exception ends the lookup without a message.
            try
            {
                // Offers the distinct non-empty pallets of this order other than the current
                // item's pallet. Anonymous objects compare by property value, so Distinct
                // collapses repeated pallet IDs.
                var foundPallet = Repositories.ReviewItemsRepository.ItemsGrouped
                    .ToList().Where(s => s.SalesOrderNo == CurrentSalesOrder.SalesOrderNo
                    && !s.PalletID.IsNullOrEmpty()
                    && !s.PalletID.Equals(CurrentDeleteItem.PalletID))
                    .Select(s => new
                    {
                        PalletID = s.PalletID
                    }).Distinct();

                var selectedPallet = await DesktopClient.ShowLookupAsync("Pallet Lookup", null, foundPallet.ToSortedBindingList());
                if (selectedPallet != null)
                {
                    // The chosen ID is written into the input box because PalletProceedAsync reads
                    // its target from the input text, not from a parameter.
                    DesktopClient.SetInputText(selectedPallet.PalletID);
                    await PalletProceedAsync();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks the lines to see if any item can be deleted
        /// </summary>
        /// <param name="skipItem">skipItem.</param>
        /// <param name="includeLocked">includeLocked.</param>
        protected async override Task CheckLinesForDelete(bool skipItem = false, bool includeLocked = false)
        {
            // Reloads the order's lines from the server and decides whether the review can
            // continue; every delete and move ends here.
            DesktopClient.LockScreen("Please wait. Retrieving lines for deletion...", true);
            // Uses the global warehouse code and the selected sales order, so both must be set
            // before this is called; includeLocked is not passed on.
            var items = await _serviceReview.GetItemsAsync(true, Services.DeviceSettings.CurrentWarehouseCode,
                ExtensionMethod.TransactionCode.Picking, CurrentSalesOrder.SalesOrderNo, false);

            //Ordering use so when humans inspect the arrays , items are shown by DetailKey
            Repositories.ReviewItemsRepository.Items = items.OrderByDescending(l => l.DetailKey).ToList();
            // Unlocking here also releases the locks taken by Init and by the delete methods
            // before they called this reload.
            DesktopClient.UnlockScreen();

            // An empty result closes the app, which is how deleting the last remaining line ends
            // the review.
            if (!items.Any())
            {
                await DesktopClient.ShowMessageBoxAsync("Review Empty",
                    string.Format("There are no items for review for Sales Order {0}.", CurrentSalesOrder.SalesOrderNo), 
                    false, false);

                DesktopClient.activeTextBox.Handled = true;
                CurrentDeleteItem = null;
                DesktopClient.CloseCurrentApplication();
                return;
            }

            // With skipItem true only the repository is refreshed and the cursor stays where it
            // was.
            if (!skipItem)
            {
                SetInputToItem();

                await ItemLookupAsync();
            }
        }

        /// <summary>
        /// Builds the label data from the user's WMS profile and the currently selected line, then
        /// opens the print preparation screen.
        /// </summary>
        public override void DoPrint()
        {
            SOPrintData = new SOPrintData();
            // Profile values are null-guarded and have trailing spaces removed before being sent
            // to the printer.
            SOPrintData.PrintDirector = Services.DeviceSettings.CurrentUser.WMSProfile.SOPrintDirectorID.NullToEmptyString().TrimEnd();
            SOPrintData.PrinterName = Services.DeviceSettings.CurrentUser.WMSProfile.SOPrinterName.NullToEmptyString().TrimEnd();
            SOPrintData.LabelFileName = Services.DeviceSettings.CurrentUser.WMSProfile.SOLabelFileName.NullToEmptyString().TrimEnd();
            // LabelsQty starts at zero here.
            SOPrintData.LabelsQty = 0;
            SOPrintData.UserID = Services.DeviceSettings.CurrentUser.ERPCode.TrimEnd();
            SOPrintData.CompanyCode = Services.DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
            // Item, location and quantity values come from CurrentDeleteItem, so a line must be
            // selected before printing.
            SOPrintData.WarehouseCode = CurrentDeleteItem.WarehouseCode.NullToEmptyString();
            SOPrintData.ItemCode = CurrentDeleteItem.ItemCode;
            SOPrintData.ItemDescription = CurrentDeleteItem.ItemDescription.NullToEmptyString();
            SOPrintData.UOM = CurrentDeleteItem.TransactionUnitOfMeasure.NullToEmptyString();
            SOPrintData.BinLocation = CurrentDeleteItem.BinLocation.NullToEmptyString();
            SOPrintData.LotSerial = CurrentDeleteItem.LotSerialNo.NullToEmptyString();
            SOPrintData.Quantity = CurrentDeleteItem.TransactionQuantity;
            SOPrintData.SalesOrder = CurrentDeleteItem.SalesOrderNo.NullToEmptyString();
            SOPrintData.BatchNo = CurrentDeleteItem.BatchNo.NullToEmptyString();
            SOPrintData.BoxNo = CurrentDeleteItem.PackageNo.NullToEmptyString();
            SOPrintData.PalletNo = CurrentDeleteItem.PalletID.NullToEmptyString();
            // The pallet item and pallet quantity repeat the selected line's item code and
            // transaction quantity.
            SOPrintData.PalletItem = CurrentDeleteItem.ItemCode;
            SOPrintData.PalletQty = CurrentDeleteItem.TransactionQuantity;

            // A handler is attached before the print screen opens so it can react when that screen
            // closes.
            DesktopClient.OnPrintApplicationClosing += DesktopClient_OnPrintApplicationClosing;
            // The current print method is saved in holdPrintMethod before ShowPrintPrepare is
            // called.
            holdPrintMethod = Services.DeviceSettings.PrinterConfig.PrintMethod;
            DesktopClient.ShowPrintPrepare();

        }
    }
}
