/*
 * Loads the unsent lines of ReviewTranCode from the review service and lets the user pick one by
 * typed item code or by look-up. It shows the picked line's details and deletes it through the
 * delete service. The picked line is held in CurrentDeleteItem, which ItemProceedAsync, the lot
 * and serial steps, the delete actions and DoPrint all read. CheckItemsForDelete is the reload
 * point for both Init and each successful delete; it rebuilds the fields, or closes the review
 * when nothing is left. The first look-up opens only after both the load and FormLoadedAsync have
 * run, in whichever order they finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Services.ReviewItemsService;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Review of the collected, unsent inventory receipt lines (TranCode 14): look them up and delete them.
    /// Also the base of the physical count review, which only differs by its transaction code.
    /// </summary>
    public class InventoryReceiptReviewApplication : EvtetroApplication
    {
        /// <summary>
        /// Sent with every fetch and every delete, so the same screens work for any transaction
        /// code; it also decides whether BatchNo is shown.
        /// </summary>
        protected readonly ExtensionMethod.TransactionCode ReviewTranCode;
        protected ReviewItemService _service;
        protected DeleteService _deleteService;

        public InventoryReceiptReviewApplication()
            : this("Inventory Receipt Review", "InventoryReceiptReview", ApplicationMode.OneByOne, ExtensionMethod.TransactionCode.InventoryReceipts)
        {
        }

        public InventoryReceiptReviewApplication(string title, string key, ApplicationMode mode, ExtensionMethod.TransactionCode tranCode)
            : base(title, key, mode)
        {
            ReviewTranCode = tranCode;
            _service = new ReviewItemService();
            _deleteService = new DeleteService();
            Actions = new List<FieldAction>();
            ShowsScanEach = false;
        }

        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            // Clearing the fields first means FormLoadedAsync, if it runs before the load
            // finishes, does not open the look-up on an empty screen.
            Fields.Clear();
            await CheckItemsForDelete();
        }

        #region ITEM ACTIONS
        public override async Task ItemProceedAsync()
        {
            // A line already chosen by a look-up is kept when its code matches the typed text,
            // ignoring case; otherwise the typed code is searched for in the grouped lines.
            if (CurrentDeleteItem == null || !string.Equals(CurrentDeleteItem.ItemCode, DesktopClient.activeTextBox.Text.NullToEmptyString(), StringComparison.OrdinalIgnoreCase))
            {
                var items = ReviewItemsRepository.ItemsGrouped
                    .Where(i => i.ItemCode.ToUpper() == DesktopClient.activeTextBox.Text.NullToEmptyString().ToUpper()).ToList();
                if (items.Count == 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Item not found.");
                    return;
                }
                // Several grouped rows can share an item code, for example with different bins or
                // lots. Typing the code takes the first of them; the look-up is the way to reach
                // the others.
                CurrentDeleteItem = items[0];
            }
            // Valuation is tested with Contains below; a null becomes empty, so those tests return
            // false instead of throwing.
            if (CurrentDeleteItem.Valuation == null)
            {
                CurrentDeleteItem.Valuation = string.Empty;
            }

            CurrentField = GetField("Item");
            CurrentField.Value = CurrentDeleteItem.ItemCode;
            GetField("ItemDescription").Value = CurrentDeleteItem.ItemDescription; GetField("ItemDescription").Visible = true;
            GetField("UOM").Value = CurrentUOM = CurrentDeleteItem.TransactionUnitOfMeasure; GetField("UOM").Visible = true;
            // The bin is normalized to empty so that LookupLotSerialAsync can compare it with each
            // line's normalized bin; the Bin field is hidden when the bin is empty.
            GetField("Bin").Value = CurrentBinCode = CurrentDeleteItem.BinLocation.NullToEmptyString();
            GetField("Bin").Visible = !CurrentBinCode.IsNullOrEmpty();
            GetField("Quantity").ValueAsDecimal = CurrentDeleteItem.TransactionQuantity; GetField("Quantity").Visible = true;
            // When Valuation contains "5", the line's LotSerialNo goes in the Lot field; when it
            // contains "6", it goes in the Serial field.
            if (CurrentDeleteItem.Valuation.Contains("5"))
            {
                GetField("Lot").Value = CurrentDeleteItem.LotSerialNo ?? ""; GetField("Lot").Visible = true;
            }
            if (CurrentDeleteItem.Valuation.Contains("6"))
            {
                GetField("Serial").Value = CurrentDeleteItem.LotSerialNo ?? ""; GetField("Serial").Visible = true;
            }

            // Clearing also removes the DeleteLot and DeleteSerial buttons left by an earlier
            // line; LotProceed and SerialProceed add theirs back when needed. The delete label
            // counts the lines in a group, so LineCount 3 gives "Del 3 Entries".
            GetField("Quantity").ContextActions.Clear();
            DesktopClient.SkipFieldFocus = false;
            GetField("Quantity").ContextActions.Add(new FieldAction("DeleteItem", Resources.DelItem_btn, new DoAction(DeleteItem),
                CurrentDeleteItem.LineCount > 1 ? $"Del {CurrentDeleteItem.LineCount} Entries" : "Delete Item"));

            // Each branch ends with Quantity focused: LotProceed and SerialProceed copy the lot or
            // serial into the field made current here, then move on to Quantity.
            if (CurrentDeleteItem.Valuation.Contains("5"))
            {
                CurrentField = GetField("Lot");
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                LotProceed();
            }
            else if (CurrentDeleteItem.Valuation.Contains("6"))
            {
                CurrentField = GetField("Serial");
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                SerialProceed();
            }
            else
            {
                CurrentField = GetField("Quantity");
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
            }
        }

        /// <summary>
        /// Lists the grouped review lines; picking one shows it for deletion.
        /// </summary>
        public override async Task ItemLookupAsync()
        {
            // An ItemsGrouped row may stand for several lines (LineCount); Items holds the single
            // lines, which go to the look-up as its second list.
            var grouped = ReviewItemsRepository.ItemsGrouped.ToList();
            var secondary = ReviewItemsRepository.Items.ToSortedBindingList();

            string filter = DesktopClient.activeTextBox.FilterText.Trim();
            if (!string.IsNullOrEmpty(filter))
            {
                // Both the filter and the codes are upper-cased, so the match ignores case.
                grouped = grouped.Where(s => s.ItemCode.ToUpper().ContainsOrStartsWith(filter.ToUpper())).ToList();
                secondary = ReviewItemsRepository.Items.Where(s => s.ItemCode.ToUpper().ContainsOrStartsWith(filter.ToUpper())).ToSortedBindingList();
            }
            // Hide carries a marker for rows that combine more than one line.
            var dspitems = grouped.Select(s => new { ItemCode = s.ItemCode, SubTitle = ComposeRawDetails(s), ID = s.ID, Hide = s.LineCount > 1 ? " \u3009" : "" });
            var selected = await DesktopClient.ShowLookupAsync("Item Lookup", null, dspitems.ToSortedBindingList(), grouped.ToSortedBindingList(), secondary.ToSortedBindingList());
            if (selected != null)
            {
                DesktopClient.SetInputText(selected.ItemCode);
                // The chosen ID is searched for in the grouped rows first, then in the single
                // lines. If neither matches, CurrentDeleteItem stays as it was, and
                // ItemProceedAsync falls back to the code just put in the input.
                var item = grouped.FirstOrDefault(i => i.ID == selected.ID) ?? secondary.FirstOrDefault(i => i.ID == selected.ID);
                if (item != null)
                {
                    CurrentDeleteItem = item;
                }
                await ItemProceedAsync();
            }
            else
            {
                // Cancelling the look-up returns focus to the current field.
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
            }
        }
        #endregion

        #region LOT / SERIAL ACTIONS
        public void LotProceed()
        {
            // Writes into whichever field is current, so that must be the Lot field on entry; the
            // value comes from CurrentDeleteItem, not from typed text. The DeleteLot button is
            // added only once, however often this runs.
            CurrentLotCode = CurrentField.Value = CurrentDeleteItem.LotSerialNo;
            CurrentField = GetField("Quantity");
            if (CurrentField.ContextActions.FirstOrDefault(x => x.Name == "DeleteLot") == null)
            {
                CurrentField.ContextActions.Add(new FieldAction() { Name = "DeleteLot", Background = Resources.DelLot_btn, doAction = new DoAction(DeleteLot) });
            }
            DesktopClient.ActivateInputFor(CurrentField.Name, "");
        }

        public override async Task LotLookupAsync()
        {
            // The look-up has already made the picked lot's line current, so only a cancel needs
            // checking here.
            var selected = await LookupLotSerialAsync("Lot Lookup");
            if (selected != null)
            {
                LotProceed();
            }
        }

        public void SerialProceed()
        {
            CurrentSerial = CurrentField.Value = CurrentDeleteItem.LotSerialNo;
            CurrentField = GetField("Quantity");
            if (CurrentField.ContextActions.FirstOrDefault(x => x.Name == "DeleteSerial") == null)
            {
                CurrentField.ContextActions.Add(new FieldAction() { Name = "DeleteSerial", Background = Resources.DelLot_serial, doAction = new DoAction(DeleteSerial) });
            }
            DesktopClient.ActivateInputFor(CurrentField.Name, "");
        }

        public override async Task SerialLookupAsync()
        {
            var selected = await LookupLotSerialAsync("Serial Lookup");
            if (selected != null)
            {
                SerialProceed();
            }
        }

        /// <summary>
        /// Lists the lots/serials collected for the current item (and bin); the pick becomes the current line.
        /// </summary>
        protected async Task<DelItemLookupFull> LookupLotSerialAsync(string title)
        {
            // Only rows of the current item in the current bin are offered; a null bin counts as
            // empty on both sides of the comparison.
            var lines = ReviewItemsRepository.ItemsGrouped
                .Where(i => i.ItemCode == CurrentDeleteItem.ItemCode && i.BinLocation.NullToEmptyString() == CurrentBinCode).ToList();
            var result = lines.Select(i => new { ID = i.ID, LotSerial = i.LotSerialNo, Display = $"Qty: {i.TransactionQuantity.ToString(DeviceSettings.DigitPattern)}" }).ToList();
            var selected = await DesktopClient.ShowLookupAsync(title, null, result.ToSortedBindingList());
            if (selected == null)
            {
                return null;
            }
            // The pick came from these rows, so First finds it; the picked line replaces
            // CurrentDeleteItem and its quantity is shown.
            CurrentDeleteItem = lines.First(i => i.ID == selected.ID);
            DesktopClient.SetInputText(selected.LotSerial);
            GetField("Quantity").ValueAsDecimal = CurrentDeleteItem.TransactionQuantity;
            return CurrentDeleteItem;
        }
        #endregion

        #region DELETE ACTIONS
        public override async Task DeleteItemAsync()
        {
            // The line is sent with an empty lot or serial, whereas DeleteLot and DeleteSerial
            // send it unchanged; the message names only the item.
            CurrentDeleteItem.LotSerialNo = string.Empty;
            await DeleteLineAsync($"Item {CurrentDeleteItem.ItemCode}");
        }

        public override async Task DeleteLotAsync()
        {
            await DeleteLineAsync($"Lot {CurrentDeleteItem.LotSerialNo} for item {CurrentDeleteItem.ItemCode}");
        }

        public override async Task DeleteSerialAsync()
        {
            await DeleteLineAsync($"Serial {CurrentDeleteItem.LotSerialNo} for item {CurrentDeleteItem.ItemCode}");
        }

        /// <summary>
        /// Deletes CurrentDeleteItem on the server and returns the screen to the refreshed review list.
        /// </summary>
        protected async Task DeleteLineAsync(string what)
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;
            try
            {
                DesktopClient.LockScreen("Loading... Please wait", true);
                // Sends the current line, the transaction code and the current warehouse; the
                // screen stays locked until the server answers.
                var result = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ReviewTranCode, "", DeviceSettings.CurrentWarehouse);
                DesktopClient.UnlockScreen();
                // On a refusal the screen is left as it is, with the same line current, so the
                // user can try again.
                if (!result.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error", $"{what} has not been removed.  The server returned:\n{result.ErrorDescription}");
                    return;
                }
                await DesktopClient.ShowMessageBoxAsync("Delete Complete", $"{what} has been removed.");
                // On success the list is reloaded; if no lines are left, the review closes.
                await CheckItemsForDelete();
            }
            catch (Exception e)
            {
                // The error text is kept here and shown after the catch block has been left.
                bPopMsg = true;
                strMsg = e.Message;
            }
            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
            }
        }
        #endregion

        #region PRINT
        public override void DoPrint()
        {
            // LabelsQty stays 0 here; the print screen shows at least 1, and PrintFactory writes
            // in the entered count. CurrentDeleteItem must be set, which happens before the
            // Quantity field carrying the print action becomes visible.
            ITPrintData = new ITPrintData
            {
                PrintDirector = DeviceSettings.CurrentUser.WMSProfile.InvPrintDirectorID.NullToEmptyString().Trim(),
                PrinterName = DeviceSettings.CurrentUser.WMSProfile.InvPrinterName.NullToEmptyString().Trim(),
                LabelFileName = DeviceSettings.CurrentUser.WMSProfile.InvLabelFileName.NullToEmptyString().Trim(),
                LabelsQty = 0,
                UserID = DeviceSettings.CurrentUser.ERPCode.Trim(),
                CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                WarehouseCode = DeviceSettings.CurrentWarehouseCode.NullToEmptyString(),
                ItemCode = CurrentDeleteItem.ItemCode,
                ItemDescription = CurrentDeleteItem.ItemDescription.NullToEmptyString(),
                UOM = CurrentDeleteItem.TransactionUnitOfMeasure,
                BinLocation = CurrentDeleteItem.BinLocation.NullToEmptyString(),
                LotSerial = CurrentDeleteItem.LotSerialNo.NullToEmptyString(),
                Quantity = CurrentDeleteItem.TransactionQuantity,
                BatchNo = CurrentDeleteItem.BatchNo.NullToEmptyString(),
            };
            // The handler unsubscribes itself, so each DoPrint leaves one subscription. The print
            // method is saved here because the handler restores it when the print screen closes.
            DesktopClient.OnPrintApplicationClosing += DesktopClient_OnPrintApplicationClosing;
            holdPrintMethod = DeviceSettings.PrinterConfig.PrintMethod;
            DesktopClient.ShowPrintPrepare();
        }

        protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, EventArgs e)
        {
            DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
            // ITPrintData is cleared so that a later print screen does not pick up this line's
            // data; focus then returns to the field that was current before printing.
            ITPrintData = null;
            DeviceSettings.PrinterConfig.PrintMethod = holdPrintMethod;
            DesktopClient.ActivateInputFor(CurrentField);
        }
        #endregion

        #region INPUT FIELDS
        protected virtual void CreateInputFields()
        {
            // The fields are rebuilt on every reload, so all detail fields start hidden and
            // Quantity has only the default DeleteItem context action until ItemProceedAsync
            // replaces it.
            Fields.Clear();
            Fields = new List<Field>()
            {
                new Field {Name="BatchNo", ReadOnly=true, Visible=false, Label="Batch #", Focusable = false, Actions=new List<FieldAction>()},
                new Field {Name="Warehouse", ReadOnly=true, Visible=true, Label="Whse", Focusable = false, Actions=new List<FieldAction>()},
                new Field(ShowImage) { Name="Item", Visible=false, Label="Item", ReadOnly=false, Actions = new List<FieldAction>{
                    new FieldAction("Enter", Resources.Tool_Enter, new DoAction(ItemProceed)),
                    new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(ItemLookup)),
                    DesktopClient.CreateKeyboardAction()
                }},
                new Field {Name="ItemDescription", Visible=false, ReadOnly=true, Focusable=false, Actions=new List<FieldAction>()},
                new Field {Name="UOM", Label="UOM", Visible=false, ReadOnly=true, Focusable = false, Actions = new List<FieldAction>()},
                new Field {Name="Bin", Visible=false, ReadOnly=true, Label="Bin", Focusable = false, Actions=new List<FieldAction>()},
                new Field {Name="Lot", Visible=false, ReadOnly=true, Label="Lot", Actions = new List<FieldAction>{
                    new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(LotLookup))
                }},
                new Field {Name="Quantity", Visible=false, ReadOnly=true, Label="Quantity", Actions=new List<FieldAction>() {
                    DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, new DoAction(DoPrint))
                }, ContextActions=new List<FieldAction>(){
                    new FieldAction("DeleteItem", Resources.DelItem_btn, new DoAction(DeleteItem))
                }},
                new Field {Name="Serial", Visible=false, ReadOnly=true, Label="Serial", Actions = new List<FieldAction>{
                    new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(SerialLookup))
                }}
            };
            CurrentField = GetField("Item");
        }
        #endregion

        /// <summary>
        /// Reloads the review lines of this transaction; closes the review when none are left.
        /// </summary>
        protected virtual async Task<bool> CheckItemsForDelete()
        {
            // Items, which the look-ups read, is cleared before the service is asked again.
            ReviewItemsRepository.Items.Clear();
            DesktopClient.LockScreen("Please wait. Retrieving items for deletion...", true);
            var items = await _service.GetItemsAsync(true, DeviceSettings.CurrentWarehouseCode, ReviewTranCode, "");
            DesktopClient.UnlockScreen();
            // With no lines left, the review shows a message and closes; false tells the caller
            // that nothing was loaded.
            if (!items.Any())
            {
                await DesktopClient.ShowMessageBoxAsync("Review Empty", "There are no items for review.");
                DesktopClient.CloseCurrentApplication();
                return false;
            }

            // The base Init runs first; then the field list is built anew and the Warehouse and
            // BatchNo values are filled in.
            await base.Init("Item", " ");
            CreateInputFields();
            GetField("Warehouse").Value = DeviceSettings.CurrentWarehouseCode + " | " + DeviceSettings.CurrentWarehouse.Description;
            // BatchNo is shown only for inventory receipts, and only when the client settings hold
            // a non-empty batch number.
            if (ReviewTranCode == ExtensionMethod.TransactionCode.InventoryReceipts && DesktopClient.Settings.ContainsKey("BatchNo")
                && !DesktopClient.Settings["BatchNo"].IsNullOrEmpty())
            {
                GetField("BatchNo").Value = DesktopClient.Settings["BatchNo"];
                GetField("BatchNo").Visible = true;
            }
            DesktopClient.HideScanEachIndicator();
            // No line is chosen after a reload, so the next Item entry searches by the typed code.
            CurrentDeleteItem = null;
            SetInputToItem();
            // If the page is not on screen yet, opening the look-up is left to FormLoadedAsync.
            if (_shown)
            {
                ItemLookup();
            }
            return true;
        }

        // The first look-up waits for the review to be on screen (Init runs before the page is pushed).
        private bool _shown;

        public override Task FormLoadedAsync()
        {
            _shown = true;
            // Opens the look-up only if the load has already built the fields; otherwise
            // CheckItemsForDelete opens it when it finishes, since _shown is now set.
            if (Fields.Count > 0)
            {
                ItemLookup();
            }
            return Task.CompletedTask;
        }
    }
}
