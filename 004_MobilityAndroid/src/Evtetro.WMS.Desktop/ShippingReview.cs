/*
 * Runs a one-at-a-time screen that reviews the lines already recorded against a sales order and
 * removes them: the whole order, one item or group of lines, a lot, a serial or a pallet. It can
 * also move lines to another box. Init builds the fields, settles the order number and calls
 * SOProceedAsync, which reloads the lines through CheckLinesForDelete. That reload opens the item
 * lookup, and the row picked there becomes CurrentDeleteItem, which ItemProceedAsync spreads over
 * the Item, Bin, Lot, Serial, Box, Pallet and Quantity fields. The Quantity field's context
 * buttons start the deletes, and an item, lot, serial or pallet delete that succeeds reloads the
 * lines again, looping back to the lookup until the order is empty and the screen closes.
 */
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Services.ReviewItemsService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    #region ShippingReview

    /// <summary>
    /// Holds one selected review line at a time; subclasses can change the field layout and the
    /// reload step through the virtual CreateInputFields and CheckLinesForDelete.
    /// </summary>
    public class ShippingReviewApplication : EvtetroApplication
    {
        protected decimal QtyRec;
        /// <summary>
        /// Quantity placed in the Quantity field once a bin is chosen; seeded from the selected
        /// line in ItemProceedAsync and replaced by the bin lookup's on-hand quantity.
        /// </summary>
        protected decimal QtyTotal;
        protected SalesOrderService _service;
        protected ReviewItemService _serviceReview;
        protected DeleteService _deleteService;

        /// <summary>
        /// The line being acted on. It starts as an empty instance and is set to null when the
        /// order is deleted or has no lines left; ItemProceedAsync treats null as a reason to look
        /// the typed code up again.
        /// </summary>
        protected DelItemLookupFull CurrentDeleteItem = new DelItemLookupFull();

        private IList<DelItemLookupFull> SalesOrderReviewItems = new List<DelItemLookupFull>();

        /// <summary>
        /// Both constructors use one-by-one mode, hide the scan-each option and start with no
        /// screen-level actions; the parameterless one fixes the title and key.
        /// </summary>
        public ShippingReviewApplication(string title, string key)
            : base(title, key, ApplicationMode.OneByOne)
        {
            ShowsScanEach = false;
            Actions = new List<FieldAction>();
        }

        public ShippingReviewApplication()
            : base("Shipping Review", "ShippingReview", ApplicationMode.OneByOne)
        {
            ShowsScanEach = false;
            Actions = new List<FieldAction>();
        }

        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            await Task.Delay(10);

            // The services are created here rather than in the constructors, so the lookups and
            // deletes that use them depend on Init having run first.
            _service = new SalesOrderService();
            _serviceReview = new ReviewItemService();
            _deleteService = new DeleteService();

            CreateInputFields();
            BatchNo = DesktopClient.Settings["BatchNo"];

            CurrentField = GetField("SONumber");
            CurrentField.Visible = true;

            // Without a current order an empty SalesOrder is created, so the next line can read
            // its number without a null check.
            if (CurrentSalesOrder == null)
            {
                CurrentSalesOrder = new SalesOrder();
            }

            // The order number falls back in turn: the order's SalesOrderNo, then firstFieldValue,
            // then an empty string. For example, an empty new order opened with firstFieldValue
            // "SO123" gives SONumber "SO123".
            CurrentField.Value = SONumber = CurrentSalesOrder.SalesOrderNo ?? firstFieldValue ?? string.Empty;

            // SOProceedAsync loads the review lines, and through CheckLinesForDelete this opens
            // the item lookup straight away.
            SOProceedAsync();
        }

        public override async Task ItemProceedAsync()
        {
            // A new search runs only when no line is held or the typed text differs,
            // case-sensitively, from the held line's item code. After ItemLookupAsync puts a
            // chosen row's code in the textbox the codes match, so that exact row is kept rather
            // than swapped for the first grouped match.
            if (CurrentDeleteItem == null || CurrentDeleteItem.ItemCode != DesktopClient.activeTextBox.Text)
            {
                DesktopClient.Announce();

                // This match ignores case: typing "abc-1" finds a grouped line whose code is
                // "ABC-1".
                var reviewItems = ReviewItemsRepository.ItemsGrouped.Where(i => i.ItemCode.ToUpper() == DesktopClient.activeTextBox.Text.NullToEmptyString().ToUpper()).ToList();
                if (reviewItems.Count == 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Item not found.");
                    return;
                }

                // Only the first matching grouped line is taken when the held line is for a
                // different item.
                if (CurrentDeleteItem == null || CurrentDeleteItem.ItemCode != reviewItems[0].ItemCode)
                {
                    CurrentDeleteItem = reviewItems[0];
                }
            }

            DesktopClient.PlaySuccess();
            
            // A line without a warehouse code leaves the device's current warehouse as it was.
            if (CurrentDeleteItem.WarehouseCode != null)
            {
                DeviceSettings.CurrentWarehouseCode = CurrentDeleteItem.WarehouseCode;
            }

            CurrentField.Value = CurrentDeleteItem.ItemCode;
            QtyTotal = CurrentDeleteItem.TransactionQuantity;

            // From here CurrentField is the Item field; the steps below may move it to Quantity,
            // Lot or Serial.
            CurrentField = GetField("Item");
            CurrentField.Value = CurrentDeleteItem.ItemCode;
            
            GetField("ItemDescription").Value = CurrentDeleteItem.ItemDescription;
            GetField("ItemDescription").Visible = true;

            // The Box field appears only when the line has both a header key and a package number.
            GetField("Box").Visible = !string.IsNullOrEmpty(CurrentDeleteItem.HeaderKey) && !string.IsNullOrEmpty(CurrentDeleteItem.PackageNo);
            GetField("Box").Value = CurrentDeleteItem.PackageNo;

            GetField("UOM").Value = CurrentUOM = CurrentDeleteItem.TransactionUnitOfMeasure;
            GetField("UOM").Visible = true;

            GetField("Quantity").ValueAsDecimal = CurrentDeleteItem.TransactionQuantity;
            GetField("Quantity").Visible = true;

            // A Valuation containing "5" ties the line to the Lot field and one containing "6" to
            // the Serial field; both also need a detail key, and Valuation is read without a null
            // check here and below.
            GetField("Lot").Visible = CurrentDeleteItem.Valuation.Contains("5") && CurrentDeleteItem.DetailKey != null;
            GetField("Lot").Value = CurrentDeleteItem.LotSerialNo ?? "";

            GetField("Serial").Visible = CurrentDeleteItem.Valuation.Contains("6") && CurrentDeleteItem.DetailKey != null;
            GetField("Serial").Value = CurrentDeleteItem.LotSerialNo ?? "";

            // This assignment replaces the one above, so the Lot field's final visibility depends
            // only on the WH_FAKE_LOT mod key and a non-empty lot/serial number.
            GetField("Lot").Visible = DeviceSettings.HasModKey("WH_FAKE_LOT") && !string.IsNullOrEmpty(CurrentDeleteItem.LotSerialNo);
            GetField("Lot").Value = CurrentDeleteItem.LotSerialNo ?? "";

            GetField("Bin").Value = CurrentDeleteItem.BinLocation ?? "";
            GetField("Bin").Visible = true;

            GetField("Pallet").Value = CurrentDeleteItem.PalletID.NullToEmptyString();
            GetField("Pallet").Visible = !string.IsNullOrEmpty(CurrentDeleteItem.PalletID);

            // The context buttons are rebuilt for each line, so buttons from the previous line
            // don't carry over.
            GetField("Quantity").ContextActions.Clear();
            DesktopClient.SkipFieldFocus = false;

            // With several underlying lines the delete button shows the count, e.g. LineCount 3
            // gives "Del 3 Entries", and focus moves to Quantity at once.
            if (CurrentDeleteItem.LineCount > 1)
            {
                GetField("Quantity").ContextActions.Add(new FieldAction("DeleteItem", Properties.Resources.DelLot_order, DeleteItem, string.Format("Del {0} Entries", CurrentDeleteItem.LineCount)));
                GetField("Quantity").ContextActions.Add(new FieldAction("DeleteOrder", Properties.Resources.DelLot_order, DeleteOrder, "Delete Order"));

                CurrentField = GetField("Quantity");
            }
            else
            {
                // In both branches Delete Order is added second, the position QuantityProceedAsync
                // removes.
                GetField("Quantity").ContextActions.Add(new FieldAction { Name = "DeleteItem", doAction = DeleteItem, ButtonText = string.Format("Delete This"), Background = Properties.Resources.DelItem_btn });
                GetField("Quantity").ContextActions.Add(new FieldAction("DeleteOrder", Properties.Resources.DelLot_order, DeleteOrder, "Delete Order"));
            }
            
            // The pallet button comes after the two delete buttons and only for lines on a pallet.
            if (!string.IsNullOrEmpty(CurrentDeleteItem.PalletID))
            {
                GetField("Quantity").ContextActions.Add(new FieldAction { Name = "DeletePallet", doAction = DeletePallet, ButtonText = string.Format("Delete Pallet"), Background = Properties.Resources.DelItem_btn });
            }

            // A line with neither marker has nothing to enter for lot or serial, so both fields
            // lock and Quantity becomes current. The textbox takes the Quantity text before the
            // value is set again from the line.
            if (!CurrentDeleteItem.Valuation.Contains("5") && !CurrentDeleteItem.Valuation.Contains("6"))
            {
                GetField("Lot").ReadOnly = true;
                GetField("Serial").ReadOnly = true;

                CurrentField = GetField("Quantity");

                DesktopClient.activeTextBox.Text = CurrentField.Value;
                CurrentField.ValueAsDecimal = CurrentDeleteItem.TransactionQuantity;
                ShowAliasQty();

            }

            // A lot line whose lot is already known skips manual entry. The textbox is filled
            // before LotProceedAsync because that method reads the textbox, and it then moves
            // focus to Quantity. Lot stays read-only during the call and is editable afterwards.
            // When Valuation holds both markers this branch wins over the serial one.
            if (CurrentDeleteItem.Valuation.Contains("5") && !CurrentDeleteItem.LotSerialNo.IsNullOrEmpty())
            {
                GetField("Lot").ReadOnly = true;
                GetField("Serial").ReadOnly = true;

                CurrentField = GetField("Lot");

                DesktopClient.ActivateInputFor(CurrentField.Name);
                DesktopClient.activeTextBox.Text = CurrentField.Value;

                await LotProceedAsync();
                GetField("Lot").ReadOnly = false;
            }

            else if (CurrentDeleteItem.Valuation.Contains("6") && !CurrentDeleteItem.LotSerialNo.IsNullOrEmpty())
            {
                // Same path for a serial line whose serial is known; it runs only when the lot
                // branch did not.
                GetField("Lot").ReadOnly = true;
                GetField("Serial").ReadOnly = true;

                CurrentField = GetField("Serial");

                DesktopClient.ActivateInputFor(CurrentField.Name);
                DesktopClient.activeTextBox.Text = CurrentField.Value;

                await SerialProceedAsync();
                GetField("Serial").ReadOnly = false;
            }

            else
            {
                // Otherwise input goes to whichever field is now current: Quantity if it was set
                // above, else still Item.
                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
        }

        public override async Task ItemLookupAsync()
        {
            // Two lists for the current order: grouped lines become the visible rows, and the
            // individual lines are passed to the lookup alongside them.
            var reviewItemGrouped = ReviewItemsRepository.ItemsGrouped
                                    .Where(s => s.SalesOrderNo == CurrentSalesOrder.SalesOrderNo)
                                    .ToList();

            SortableBindingList<DelItemLookupFull> reviewItems = ReviewItemsRepository.Items
                                    .Where(s => s.SalesOrderNo == CurrentSalesOrder.SalesOrderNo)
                                    .ToSortedBindingList();
            
            // A filter typed in the lookup narrows both lists to item codes that satisfy
            // ContainsOrStartsWith; the individual list is rebuilt from the repository, so it
            // repeats the order check.
            var filter = DesktopClient.activeTextBox.FilterText.Trim();
            if (!string.IsNullOrEmpty(filter))
            {
                reviewItemGrouped = reviewItemGrouped.ToList().Where(s => s.ItemCode.ContainsOrStartsWith(filter) && s.SalesOrderNo == CurrentSalesOrder.SalesOrderNo).ToList();
                reviewItems = ReviewItemsRepository.Items
                                    .Where(s => s.ItemCode.ContainsOrStartsWith(filter) && s.SalesOrderNo == CurrentSalesOrder.SalesOrderNo)
                                    .ToSortedBindingList(); 
            }

            // Each row shows the code and composed details, with " 〉" marking grouped rows that
            // cover more than one line; ID ties a row back to its line.
            var lookupItems = reviewItemGrouped.Select(s => new { ItemCode = s.ItemCode, Details = ComposeRawDetails(s), ID = s.ID, More = s.LineCount > 1 ? " 〉" : "" }).ToSortedBindingList();

            // Nothing further happens when the lookup returns no row.
            var selected = await DesktopClient.ShowLookupAsync("Item Lookup", null, lookupItems, reviewItemGrouped.ToSortedBindingList(), reviewItems.ToSortedBindingList());
            if (selected != null)
            {
                DesktopClient.SetInputText(selected.ItemCode);

                // The row is matched by ID in the grouped list first, then among individual lines.
                // If neither matches, the previously held line stays current.
                var CurrentItem = reviewItemGrouped.FirstOrDefault(i => i.ID == selected.ID);
                if (CurrentItem == null)
                {
                    CurrentItem = reviewItems.FirstOrDefault(i => i.ID == selected.ID);
                }
                if (CurrentItem != null)
                {
                    CurrentDeleteItem = CurrentItem;
                }

                // The textbox now holds the chosen item code, so ItemProceedAsync finds it equal
                // to the held line and fills the fields from that line.
                await ItemProceedAsync();
            }
        }

        public void BinProceed()
        {
            DesktopClient.Announce();

            // The bin becomes both the field value and CurrentBinCode, which the lot and serial
            // lookups send to the server.
            CurrentBinCode = CurrentField.Value = DesktopClient.activeTextBox.Text;

            // Lines without lot or serial markers go straight to Quantity, showing QtyTotal
            // formatted with the device digit pattern.
            if (!CurrentDeleteItem.Valuation.Contains("5") && !CurrentDeleteItem.Valuation.Contains("6"))
            {
                CurrentField = GetField("Quantity");
                CurrentField.Value = QtyTotal.ToString(DeviceSettings.DigitPattern);
                ShowAliasQty();

            }

            // When Valuation holds both markers the serial check runs last, so Serial ends up with
            // focus.
            if (CurrentDeleteItem.Valuation.Contains("5"))
            {
                CurrentField = GetField("Lot");
            }

            if (CurrentDeleteItem.Valuation.Contains("6"))
            {
                CurrentField = GetField("Serial");
            }

            DesktopClient.PlaySuccess();
            DesktopClient.ActivateInputFor(CurrentField.Name);
        }

        public override async Task BinLookupAsync()
        {
            // Every query value is URL-encoded, and a null company code is turned into an empty
            // string first.
            string path = $"Shipping/DeleteBinLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentDeleteItem.ItemCode.ToUrlFriendly()}&userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&orderNo={SONumber.ToUrlFriendly()}";

            // A null result is reported as a communication failure and leaves the screen
            // unchanged.
            var list = await DesktopClient.GetJsonAsync<Lookup<BinQtyAllocated>>(path, "", true, 60, CompressionRequestMode.Gzip);
            if (list == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                return;
            }
            // The on-hand quantity is carried in HIDEME_Qty as text formatted with the digit
            // pattern and parsed back when a row is chosen.
            var items = list.RecordList.Select(s => new { Bin = s.BinID, More = string.Format("Qty: {0}", s.QtyOnHand.ToString(DeviceSettings.DigitPattern)), HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern) }).ToSortedBindingList();

            var selected = await DesktopClient.ShowLookupAsync("Bin Lookup", null, items.ToSortedBindingList());
            if (selected != null)
            {
                DesktopClient.SetInputText(selected.Bin);
                // The chosen bin's on-hand quantity replaces QtyTotal before BinProceed places it
                // in the Quantity field.
                QtyTotal = decimal.Parse(selected.HIDEME_Qty);
                BinProceed();
            }
        }

        public override async Task LotProceedAsync()
        {
            DesktopClient.Announce();

            // One chained assignment writes the textbox text to the held line, CurrentLotCode and
            // the Lot field, so later deletes that send CurrentDeleteItem carry this lot.
            CurrentDeleteItem.LotSerialNo = CurrentLotCode = CurrentField.Value = DesktopClient.activeTextBox.Text;
            CurrentField = GetField("Quantity");

            GetField("Lot").ReadOnly = false;
            // The pallet button is added only if ItemProceedAsync has not added it already,
            // keeping one Delete Pallet button per line.
            if (!CurrentDeleteItem.PalletID.IsNullOrEmpty())
            {
                if (CurrentField.ContextActions.FirstOrDefault(x => x.Name == "DeletePallet") == null)
                {
                    CurrentField.ContextActions.Add(new FieldAction { Name = "DeletePallet", doAction = DeletePallet, ButtonText = string.Format("Delete Pallet"), Background = Properties.Resources.DelItem_btn });
                }
            }
            DesktopClient.PlaySuccess();
            ShowAliasQty();

            DesktopClient.ActivateInputFor(CurrentField.Name);
        }

        public override async Task LotLookupAsync()
        {
            // The query includes CurrentBinCode, so the bin should be settled before the lot
            // lookup runs.
            string path = $"Shipping/DeleteLotSnLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentDeleteItem.ItemCode.ToUrlFriendly()}&binLocation={CurrentBinCode.ToUrlFriendly()}&userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&orderNo={SONumber.ToUrlFriendly()}";

            var list = await DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>(path, "", true, 60, CompressionRequestMode.Gzip);
            if (list == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                return;
            }
            var items = list.RecordList.Select(s => new { LotNo = s.LotSerialNo, More = string.Format("Qty: {0}", s.QtyOnHand.ToString(DeviceSettings.DigitPattern)), HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern) }).ToSortedBindingList();

            var selected = await DesktopClient.ShowLookupAsync("Lot Lookup", null, items);
            if (selected != null)
            {
                DesktopClient.SetInputText(selected.LotNo);
                // The chosen lot's on-hand quantity goes into Quantity before the lot is applied.
                GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(selected.HIDEME_Qty);
                LotProceed();
            }
        }

        public override async Task SerialProceedAsync()
        {

            DesktopClient.Announce();

            // Mirrors LotProceedAsync, storing the text as CurrentSerial instead of
            // CurrentLotCode.
            CurrentDeleteItem.LotSerialNo = CurrentSerial = CurrentField.Value = DesktopClient.activeTextBox.Text;
            CurrentField = GetField("Quantity");

            GetField("Serial").ReadOnly = false;

            if (!CurrentDeleteItem.PalletID.IsNullOrEmpty())
            {
                if (CurrentField.ContextActions.FirstOrDefault(x => x.Name == "DeletePallet") == null)
                {
                    CurrentField.ContextActions.Add(new FieldAction { Name = "DeletePallet", doAction = DeletePallet, ButtonText = string.Format("Delete Pallet"), Background = Properties.Resources.DelItem_btn });
                }
            }
            DesktopClient.PlaySuccess();
            ShowAliasQty();

            DesktopClient.ActivateInputFor(CurrentField.Name);
        }

        public override async Task SerialLookupAsync()
        {
            // Uses the same DeleteLotSnLookup endpoint as the lot lookup; only the column name
            // shown differs.
            string path = $"Shipping/DeleteLotSnLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentDeleteItem.ItemCode.ToUrlFriendly()}&binLocation={CurrentBinCode.ToUrlFriendly()}&userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&orderNo={SONumber.ToUrlFriendly()}";

            var list = await DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>(path, "", true, 60, CompressionRequestMode.Gzip);
            if (list == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                return;
            }
            var items = list.RecordList.Select(s => new { SerialNo = s.LotSerialNo, More = string.Format("Qty: {0}", s.QtyOnHand.ToString(DeviceSettings.DigitPattern)), HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern) }).ToSortedBindingList();

            var selected = await DesktopClient.ShowLookupAsync("Serial Lookup", null, items);
            if (selected != null)
            {
                DesktopClient.SetInputText(selected.SerialNo);
                GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(selected.HIDEME_Qty);
                SerialProceed();
            }
        }

        public override async Task QuantityProceedAsync()
        {
            // After ItemProceedAsync the second context action is Delete Order, so this leaves the
            // delete-item button first; with one action or fewer nothing is removed.
            if (GetField("Quantity").ContextActions.Count > 1)
            {
                GetField("Quantity").ContextActions.RemoveAt(1);
            }

            ShowAliasQty();
        }

        public override async Task PrintQuantityAsync()
        {
            // The message is shown and input focus is restored before the print method is saved.
            await DesktopClient.ShowMessageBoxAsync("Print", "Quantity print message");
            DesktopClient.ActivateInputFor(CurrentField.Name);
            await SavePrintMethodAsync();
        }

        public override async Task SOProceedAsync()
        {
            if (CurrentSalesOrder != null)
            {
                // The order's warehouse becomes the device warehouse first, because
                // CheckLinesForDelete queries by DeviceSettings.CurrentWarehouseCode.
                DeviceSettings.CurrentWarehouseCode = CurrentSalesOrder.WareHouseCode;
                ReviewItemsRepository.Items.Clear();
                await CheckLinesForDelete(false);
            }
        }

        public override async Task DeletePalletAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait");

                // The held line's lot/serial and detail key are blanked and the pallet ID is
                // passed as the last argument, so the request carries the pallet with no lot or
                // detail key.
                CurrentDeleteItem.LotSerialNo = "";
                CurrentDeleteItem.DetailKey = "";
                ResponseSet rsDelete = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.Shipping, SONumber, new Warehouse { ERPCode = DeviceSettings.CurrentWarehouseCode }, CurrentDeleteItem.PalletID);

                // On a false BooleanValue the server's error is shown and the lines are not
                // reloaded.
                if (!rsDelete.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error", string.Format("Pallet {0} has not been removed.  The server returned:\n{1}", CurrentDeleteItem.PalletID.ToUrlFriendly(), rsDelete.ErrorDescription));
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete", string.Format("Items from Pallet {0} have been removed.", CurrentDeleteItem.PalletID));

                // The reload either reopens the item lookup or closes the screen if the order has
                // no lines left.
                await CheckLinesForDelete(false);
            }
            catch (Exception ex)
            {
                // The exception message is kept and shown once the try block has been left.
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
        }

        public override async Task DeleteItemAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait");

                // Only the lot/serial is blanked; the detail key stays and the pallet argument is
                // empty.
                CurrentDeleteItem.LotSerialNo = string.Empty;
                ResponseSet rsDelete = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.Shipping, SONumber, new Warehouse { ERPCode = DeviceSettings.CurrentWarehouseCode }, "");

                if (!rsDelete.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error", string.Format("Item {0} has not been removed.  The server returned:\n{1}", CurrentDeleteItem.ItemCode.ToUrlFriendly(), rsDelete.ErrorDescription));
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete", string.Format("Item {0} has been removed.", CurrentDeleteItem.ItemCode));

                await CheckLinesForDelete(false);
            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
        }

        public override async Task DeleteLotAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait");

                // Unlike the item and pallet deletes, the line keeps its lot number, and the
                // screen is unlocked when the server refuses.
                ResponseSet rsDelete = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.Shipping, SONumber, new Warehouse { ERPCode = DeviceSettings.CurrentWarehouseCode }, "");

                if (!rsDelete.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error", string.Format("Items with lot '{0}' for item '{1}' were not removed.  The server returned:\n{2}", CurrentDeleteItem.LotSerialNo, CurrentDeleteItem.ItemCode.ToUrlFriendly(), rsDelete.ErrorDescription));
                    DesktopClient.UnlockScreen();
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete", string.Format("Items with lot '{0}' for item '{1}' were removed.", CurrentDeleteItem.LotSerialNo, CurrentDeleteItem.ItemCode));
                DesktopClient.PlaySuccess();

                await CheckLinesForDelete(false);
            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
        }

        public override async Task DeleteSerialAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait");

                // Sends the held line with its serial unchanged; on refusal the screen is unlocked
                // before returning.
                ResponseSet rsDelete = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.Shipping, SONumber, new Warehouse { ERPCode = DeviceSettings.CurrentWarehouseCode }, "");

                if (!rsDelete.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error", string.Format("Item '{0}' with serial '{1}' has not been removed.  The server returned:\n{2}", CurrentDeleteItem.ItemCode.ToUrlFriendly(), CurrentDeleteItem.LotSerialNo, rsDelete.ErrorDescription));
                    DesktopClient.UnlockScreen();
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete", string.Format("Item '{0}' with serial '{1}' has been removed.", CurrentDeleteItem.ItemCode.ToUrlFriendly(), CurrentDeleteItem.LotSerialNo));
                DesktopClient.PlaySuccess();

                await CheckLinesForDelete(false);
            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
        }

        public override async Task DeleteOrderAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;

            try
            {
                // Answering No cancels before anything is locked or sent.
                if (await DesktopClient.ShowMessageBoxAsync(Title, "Are you sure?", true, true) == DialogResult.No)
                {
                    return;
                }

                DesktopClient.LockScreen("Loading... Please wait");

                // Delete receives the success text, a path template and four URL-encoded values
                // filling it in order: user, warehouse, company, order.
                await Delete("Order was deleted.\r\nReturning to previous screen.", "Shipping/DeleteOrder?userID={0}&warehouseCode={1}&companyCode={2}&orderNo={3}", DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(), DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(), SONumber.ToUrlFriendly());

                // The repository is reloaded, ordered by DetailKey descending as
                // CheckLinesForDelete does.
                ReviewItemsRepository.Items = (await _serviceReview.GetItemsAsync(true, DeviceSettings.CurrentWarehouseCode, ExtensionMethod.TransactionCode.Shipping, SONumber)).OrderByDescending(l => l.DetailKey).ToList();

                DesktopClient.PlaySuccess();
                DesktopClient.UnlockScreen();

                // The key press is marked handled and the held line cleared before the screen
                // closes.
                DesktopClient.activeTextBox.Handled = true;

                CurrentDeleteItem = null;

                DesktopClient.CloseCurrentApplication();

            }
            catch (Exception ex)
            {
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
        }

        public override async Task BoxProceedAsync()
        {
            try
            {
                DesktopClient.Announce();
                // The old box is kept so it can be restored on No and sent as the source box.
                var oldPackage = CurrentDeleteItem.PackageNo;

                CurrentField = GetField("Box");
                PackageNo = DesktopClient.GetInputText().Trim();
                // A change is offered only for a non-blank box that differs from the current one,
                // ignoring case. With current "0001", entering "0002" asks; entering "0001" again
                // or leaving it blank just puts "0001" back in the field.
                if (!string.IsNullOrWhiteSpace(PackageNo) && !string.Equals(PackageNo, oldPackage, StringComparison.OrdinalIgnoreCase))
                {
                    CurrentField.Value = CurrentField.Text = PackageNo;
                    var detailKey = CurrentDeleteItem.DetailKey;

                    var cancel = await DesktopClient.ShowMessageBoxOptionsAsync(String.Format("Are you sure you wish to change this item box from box {0} to box {1}?\n\nSelect 'All Similar' to change ALL items in box {0} to box {1}.", oldPackage, PackageNo), "Yes", "All Similar", "No", "");
                    // Any answer other than No goes ahead; only DialogResult.OK empties the detail
                    // key, while Yes keeps it.
                    if (cancel != DialogResult.No)
                    {
                        if (cancel == DialogResult.OK)
                        {
                            detailKey = string.Empty; // This is how we tell Service that this is all similar
                        }

                        // The held line takes the new box only when Delete reports success.
                        if (await Delete("The box was successfully changed to " + PackageNo,
                            "Delete/UpdateBoxInReview?userID={0}&companyCode={1}&frompackageNo={2}&toPackageNo={3}&headerKey={4}&detailKey={5}",
                            DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
                            DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                            oldPackage.ToUrlFriendly(),
                            PackageNo.ToUrlFriendly(),
                            CurrentDeleteItem.HeaderKey.NullToEmptyString(),
                            detailKey.NullToEmptyString()))
                        {
                            CurrentDeleteItem.PackageNo = PackageNo;
                        };
                    }
                    else
                    {
                        // On No the field, PackageNo and the held line all return to the old box.
                        GetField("Box").Value = oldPackage;
                        PackageNo = oldPackage;
                        CurrentDeleteItem.PackageNo = PackageNo;
                    }
                }
                else
                {
                    GetField("Box").Value = oldPackage;
                }
                DesktopClient.PlaySuccess();
                // Reloading with skipItem true refreshes the lines without reopening the lookup;
                // focus then returns to Quantity for the same held line.
                await CheckLinesForDelete(true);
                CurrentField = GetField("Quantity");
                GetField("Quantity").ValueAsDecimal = CurrentDeleteItem.TransactionQuantity;
                GetField("Quantity").Visible = true;
                ShowAliasQty();
                DesktopClient.UpdateView(CurrentField.Name, true);
            }
            catch (Exception ex)
            {
                // Errors are written to the console and also shown to the user.
                Console.WriteLine(string.Format("Error has occured in BoxProceed. {0}", ex));
                await DesktopClient.ShowMessageBoxAsync("Error", ex.Message);
            }

        }


        #region Misc Methods

        // Create Input Fields
        protected virtual void CreateInputFields()
        {
            // The field list is rebuilt from scratch on each call. Box is read-only when the
            // profile has SHP_REMOVE_BOX_PROMPT, accepts up to four digits only and is
            // zero-padded.
            Fields.Clear();
            Fields = new List<Field>
            {
                new Field { Name = "SONumber", ReadOnly = true, Visible = true, Label = "SO #", Actions = new List<FieldAction>() },

                new Field(ShowImage) {Name = "Item", Visible = false, Label = "Item", ReadOnly = false,
                    Actions = new List<FieldAction>
                    {
                        new FieldAction("Enter", Properties.Resources.Tool_Enter, ItemProceed),
                        new FieldAction("Lookup", Properties.Resources.Tool_Lookup, ItemLookup)
                    },
                     ContextActions = new List<FieldAction>
                    {
                        new FieldAction("DeleteOrder", Properties.Resources.DelLot_order, DeleteOrder)
                    }
                },

                new Field { Name = "ItemDescription", Visible = false, ReadOnly = true, Actions = new List<FieldAction>() },

                new Field { Name = "UOM", Label = "UOM", Visible = false, ReadOnly = true, Actions = new List<FieldAction>() },

                new Field { Name = "Pallet", Visible = false, ReadOnly = true, Label = "Pallet", Actions = new List<FieldAction>() },

                new Field { Name = "Bin", Visible = false, ReadOnly = true, Label = "Bin",
                    Actions = new List<FieldAction> {
                        new FieldAction("Lookup", Properties.Resources.Tool_Lookup, BinLookup)
                    }
                },

                new Field { Name = "Lot", Visible = false, ReadOnly = true, Label = "Lot",
                    Actions = new List<FieldAction> {
                        new FieldAction("Lookup", Properties.Resources.Tool_Lookup, LotLookup)
                    }
                },

                new Field { Name = "Box", ReadOnly = DeviceSettings.CurrentProfile.HasOptionKey("SHP_REMOVE_BOX_PROMPT"), Visible = false, Label = "Box", MaxLength = 4, NeedPadding0 = true, NumericOnly = true,
                    Actions = new List<FieldAction> { new FieldAction("Enter", Properties.Resources.Tool_Enter, BoxProceed), DesktopClient.CreateKeys(Show_Keyboard)}
                },

                new Field { Name = "Quantity", Visible = false, ReadOnly = true, Label = "Quantity",
                    Actions = new List<FieldAction> { DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint,DoPrint), new FieldAction("Lookup", Properties.Resources.Tool_Lookup, ItemLookupFromQty) },
                    ContextActions = new List<FieldAction>
                    {
                        new FieldAction("DeleteItem", Properties.Resources.DelItem_btn, DeleteItem, "Delete Item"),
                        new FieldAction("DeleteOrder", Properties.Resources.DelLot_order, DeleteOrder, "Delete Order")
                    }
                },

                new Field { Name = "Serial", Visible = false, ReadOnly = true, Label = "Serial",
                    Actions = new List<FieldAction> {
                        new FieldAction("Lookup", Properties.Resources.Tool_Lookup, SerialLookup)
                    }
                },
                new Field { Name = "QtyScanned", Visible = false, ReadOnly = true, Label = "Qty Scanned", Actions = new List<FieldAction>() },
                new Field { Name = "AliasQty", Visible = false, ReadOnly = true, Label = "Alias Qty", Actions = new List<FieldAction>() },
            };

            // Fields[0] must be the SONumber field, which is shown and made current.
            Fields[0].Visible = true;
            CurrentField = Fields[0];
        }

        protected void ShowAliasQty()
        {
            // The value is always set, but the field only shows when the repository reports an
            // alias quantity UDF.
            GetField("AliasQty").ValueAsDecimal = CurrentDeleteItem.AliasQty;
            GetField("AliasQty").Visible = ReviewItemsRepository.HasUDFAliasQty;
        }

        protected virtual async Task CheckLinesForDelete(bool skipItem = false, bool includeLocked = false)
        {
            DesktopClient.LockScreen("Please wait. Retrieving lines for deletion...");
            // includeLocked is passed through to the service; the other callers in this class
            // leave it false.
            var Results = await _serviceReview.GetItemsAsync(true, DeviceSettings.CurrentWarehouseCode, ExtensionMethod.TransactionCode.Shipping, SONumber, includeLocked);
            // Lines are stored ordered by DetailKey descending, replacing whatever the repository
            // held.
            ReviewItemsRepository.Items = Results.OrderByDescending(l => l.DetailKey).ToList();
            var aliasQtyField = GetField("AliasQty");
            // The alias-quantity field may be absent in a subclass's layout, hence the null check.
            if (aliasQtyField != null)
            {
                aliasQtyField.Visible = ReviewItemsRepository.HasUDFAliasQty;
            }
            DesktopClient.UnlockScreen();

            // An order with no lines left shows a message, clears the held line and closes the
            // screen.
            if (!Results.Any())
            {
                await DesktopClient.ShowMessageBoxAsync("Review Empty", string.Format("There are no items for review for Sales Order {0}.", SONumber));
                DesktopClient.activeTextBox.Handled = true;
                CurrentDeleteItem = null;
                DesktopClient.CloseCurrentApplication();
            }
            else
            {
                // With skipItem false the input is switched to Item and the lookup reopens, so a
                // successful delete leads straight back to choosing the next item.
                if (!skipItem)
                {
                    SetInputToItem();
                    await ItemLookupAsync();
                }
            }
        }

        public override void DoPrint()
        {
            // A new print record is built on each call from the user's profile and the held line,
            // with trailing spaces trimmed and LabelsQty at zero.
            SOPrintData = new SOPrintData();
            SOPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.SOPrintDirectorID.NullToEmptyString().TrimEnd();
            SOPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.SOPrinterName.NullToEmptyString().TrimEnd();
            SOPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.SOLabelFileName.NullToEmptyString().TrimEnd();
            SOPrintData.LabelsQty = 0;
            SOPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.TrimEnd();
            SOPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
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

            // The handler is attached and the current print method saved so both can be undone
            // when printing closes.
            DesktopClient.OnPrintApplicationClosing += DesktopClient_OnPrintApplicationClosing;
            holdPrintMethod = DeviceSettings.PrinterConfig.PrintMethod;
            DesktopClient.ShowPrintPrepare();
        }

        protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, EventArgs e)
        {
            // Detaching first means each DoPrint gets exactly one callback, after which the print
            // data is cleared, the saved method restored and focus returned.
            DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
            SOPrintData = null;
            DeviceSettings.PrinterConfig.PrintMethod = holdPrintMethod;
            DesktopClient.ActivateInputFor(CurrentField);
        }


        #endregion

    }
    #endregion
}
