 /*
  * Drives a screen for reviewing and deleting lines already captured against a purchase order.
  * Init fills the batch and order fields and starts POProceedAsync, which loads the order's review
  * lines and opens the item lookup. Picking or typing an item runs ItemProceedAsync, which fills
  * description, pallet, UOM, bin and quantity and, based on the item's Valuation, sends input on
  * to the Lot or Serial field. The delete methods send the current line or the whole order to the
  * server, reload ReviewItemsRepository.Items, and close the application once nothing is left.
  * CurrentDeleteItem, CurrentField and PONumber are shared state that each step reads and
  * overwrites, so the item step has to run before the bin, lot, serial, delete or print steps.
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
using Evtetro.WMS.Desktop.Static;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Review screen that works through ReviewItemsRepository and CurrentDeleteItem. Bin, lot and
	/// serial lookups dereference CurrentDeleteItem, so they assume an item has already been
	/// chosen.
	/// </summary>
	public class PurchaseOrderReviewApplication : EvtetroApplication
	{
		protected decimal QtyRec = 0;
		/// <summary>
		/// Set from the quantity of the bin picked in BinLookupAsync, then written into the
		/// Quantity field by BinProceed.
		/// </summary>
		protected decimal QtyTotal = 0;
		/// <summary>
		/// Order number used in every server query and delete call. Init assigns it before any
		/// lookup runs.
		/// </summary>
		protected string PONumber = "";
		protected PurchaseOrderService _poService;
		protected DeleteService _deleteService;
		protected readonly ReviewItemService _reviewService;
		private IList<DelItemLookupFull> PurchaseOrderReviewItems = new List<DelItemLookupFull>();

		/// <summary>
		/// The key "PurchaseOrderReview" is also what DoPrint compares against when it decides
		/// whether the label uses the PO counter.
		/// </summary>
		public PurchaseOrderReviewApplication() : base("Purchase Order Review", "PurchaseOrderReview", ApplicationMode.OneByOne)
		{
			ShowsScanEach = false;
			Actions = new List<FieldAction>();
			_poService = new PurchaseOrderService();
			_deleteService = new DeleteService();
			_reviewService = new ReviewItemService();
			// Fields are built here so they exist before Init runs. Init rebuilds them again.
			CreateInputFields();
		}

		/// <summary>
		/// Used by derived screens. A different key here makes DoPrint's key comparison false.
		/// </summary>
		public PurchaseOrderReviewApplication(string title, string key, ApplicationMode mode) : base(title, key, mode)
		{
			ShowsScanEach = false;
			Actions = new List<FieldAction>();
			_poService = new PurchaseOrderService();
			_deleteService = new DeleteService();
			_reviewService = new ReviewItemService();
			CreateInputFields();
		}

		public override async Task Init(string firstField = null, string firstFieldValue = null)
		{
			await Task.Delay(100);
			// An empty batch setting hides the BatchNo field instead of showing a blank value.
			BatchNo = DesktopClient.Settings["BatchNo"];

			// Replaces every field and resets CurrentField to BatchNo, so values from an earlier
			// run are discarded.
			CreateInputFields();

			CurrentField = GetField("BatchNo");
			if(!string.IsNullOrEmpty(BatchNo))
			{
				CurrentField.Value = BatchNo;
			}
			else
			{
				CurrentField.Visible = false;
			}
			CurrentField = GetField("PONumber");
			CurrentField.Visible = true;
			// Precedence is the current order's number, then firstFieldValue, then empty. For
			// example, with no current order and firstFieldValue "PO100", both the field and
			// PONumber become "PO100".
			CurrentField.Value = PONumber = CurrentPurchaseOrder?.PurchaseOrderNo ?? firstFieldValue ?? string.Empty;
			// The returned task is not awaited, so Init completes while the order is still
			// loading.
			POProceedAsync();

		}

		public override async Task POProceedAsync()
		{
			// With no CurrentPurchaseOrder nothing loads, even if a PO number came in through
			// firstFieldValue.
			if (!(CurrentPurchaseOrder is null))
			{
				// Switches the device to the order's warehouse before the fetch, so this call and
				// the later bin and lot lookups query that warehouse.
				DeviceSettings.CurrentWarehouseCode = CurrentPurchaseOrder.POWarehouseCode;
				DesktopClient.LockScreen("Loading Purchase Order from the server...");
				// Empties the shared cache before the fetch. The lookup that follows reads
				// ReviewItemsRepository, not the local items list.
				ReviewItemsRepository.Items = new List<DelItemLookupFull>(); //Clear items from cache
				var items = await _reviewService.GetItemsAsync(false, DeviceSettings.CurrentWarehouseCode, ExtensionMethod.TransactionCode.PurchaseOrder, CurrentPurchaseOrder.PurchaseOrderNo);
				DesktopClient.UnlockScreen();
				// No lines means there is nothing to review. The keystroke is marked handled and
				// the application closes.
				if (items is null || items.Count == 0)
				{
					ListCount = 0;
					await DesktopClient.ShowMessageBoxAsync("Review Empty", $@"There are no lines to review for order {PONumber}, please try another order.", false);
					DesktopClient.activeTextBox.Handled = true;
					DesktopClient.CloseCurrentApplication();
					return;
				}
				ListCount = items.Count;

				// Puts focus on the Item field and immediately opens the item lookup for this
				// order.
				DesktopClient.ActivateInputFor("Item", "");
				await ItemLookupAsync();
			}
		}
		public override async Task ItemProceedAsync()
		{
			List<DelItemLookupFull> items;
			// Reuses CurrentDeleteItem when its code matches the typed text ignoring case, for
			// example after a lookup has set it. Otherwise the typed code is searched. Typed "abc"
			// with current item "ABC" keeps the current item.
			if (CurrentDeleteItem == null || !string.Equals(CurrentDeleteItem.ItemCode, DesktopClient.activeTextBox.Text.NullToEmptyString().ToUpper(), StringComparison.OrdinalIgnoreCase))
			{
				// Searches the grouped rows without filtering on order number, and the first match
				// becomes current. ListCount becomes the number of grouped rows with that code.
				items = ReviewItemsRepository.ItemsGrouped.Where(i => i.ItemCode.ToUpper() == DesktopClient.activeTextBox.Text.NullToEmptyString().ToUpper()).ToList<DelItemLookupFull>();
				if (items.Count == 0)
				{
					// An unknown code clears the Item field and stops. The other fields keep
					// whatever they showed before.
					CurrentField.Text = CurrentField.Value = string.Empty;
					await DesktopClient.ShowMessageBoxAsync("Error", "Item not found.", false);
					return;
				}
				CurrentDeleteItem = items[0];
                ListCount = items.Count;
			}


			CurrentField.Value = CurrentDeleteItem.ItemCode;
			LineKey = CurrentDeleteItem.DetailKey;
			// The device warehouse is only overridden when the line carries its own warehouse.
			if (CurrentDeleteItem.WarehouseCode != null)
			{
				DeviceSettings.CurrentWarehouseCode = CurrentDeleteItem.WarehouseCode;
			}
			// Normalised to empty so that the Contains checks below never run on null.
			if (CurrentDeleteItem.Valuation == null)
			{
				CurrentDeleteItem.Valuation = string.Empty;
			}

			// Clears the lot and serial from the previous item so they cannot carry over to this
			// one.
			CurrentLotCode = CurrentSerial = string.Empty;
			GetField("ItemDescription").Value = CurrentDeleteItem.ItemDescription;
			GetField("ItemDescription").Visible = true;

			GetField("PalletNo").Value = CurrentDeleteItem.PalletID.NullToEmptyString();
			// The pallet field is shown only when the line has a pallet ID.
			GetField("PalletNo").Visible = !CurrentDeleteItem.PalletID.IsNullOrEmpty();

			GetField("UOM").Value = CurrentUOM = CurrentDeleteItem.TransactionUnitOfMeasure;
			GetField("UOM").Visible = true;

			CurrentField = GetField("Bin");
			CurrentField.Value = CurrentBinCode = CurrentDeleteItem.BinLocation.NullToEmptyString();
			CurrentField.Visible = true;

			GetField("Quantity").ValueAsDecimal = CurrentDeleteItem.TransactionQuantity;
			GetField("Quantity").Visible = true;
			// A Valuation containing "5" shows the Lot field and one containing "6" shows Serial.
			// If it contains both, both fields appear.
			if (CurrentDeleteItem.Valuation.Contains("5"))
			{
				GetField("Lot").Value = CurrentLotCode = CurrentDeleteItem.LotSerialNo ?? "";
				GetField("Lot").Visible = true;
			}
			if (CurrentDeleteItem.Valuation.Contains("6"))
			{
				GetField("Serial").Value = CurrentSerial = CurrentDeleteItem.LotSerialNo ?? "";
				GetField("Serial").Visible = true;
			}
			DesktopClient.SkipFieldFocus = false;
			// Context actions are rebuilt for each item, replacing the defaults set in
			// CreateInputFields.
			GetField("Quantity").ContextActions.Clear();
			DesktopClient.SkipFieldFocus = false;
			// A grouped row standing for several entries gets a delete button that shows the
			// count. LineCount 3 gives "Del 3 Entries".
			if (CurrentDeleteItem.LineCount > 1)
			{
				GetField("Quantity").ContextActions.Add(new FieldAction("DeleteItem", Resources.DelLot_order, new DoAction(DeleteItem), $"Del {CurrentDeleteItem.LineCount} Entries"));
				GetField("Quantity").ContextActions.Add(new FieldAction("DeleteOrder", Resources.DelLot_order, new DoAction(DeleteOrder), "Delete Order"));
				CurrentField = GetField("Quantity");
			}
			else
			{
				GetField("Quantity").ContextActions.Add(new FieldAction() { Name = "DeleteItem", doAction = new DoAction(DeleteItem), ButtonText = $@"Delete This", Background = Resources.DelItem_btn });
				GetField("Quantity").ContextActions.Add(new FieldAction("DeleteOrder", Resources.DelLot_order, new DoAction(DeleteOrder), "Delete Order"));
			}

			// For items with neither lot nor serial, Quantity becomes the focus target, holding
			// the line's transaction quantity.
			if (!CurrentDeleteItem.Valuation.Contains("5") && !CurrentDeleteItem.Valuation.Contains("6"))
			{
				CurrentField = GetField("Quantity");
				CurrentField.ValueAsDecimal = CurrentDeleteItem.TransactionQuantity;
			}

			// Lot is handled first and returns, so an item whose Valuation has both "5" and "6"
			// never reaches the serial branch here.
			if (CurrentDeleteItem.Valuation.Contains("5"))
			{
				CurrentField = GetField("Lot");
				DesktopClient.ActivateInputFor(CurrentField.Name, "");
				// LotProceed copies the Lot field's value into CurrentDeleteItem.LotSerialNo and
				// moves focus to Quantity.
				LotProceed();
				return;
			}

			if (CurrentDeleteItem.Valuation.Contains("6"))
			{
				CurrentField = GetField("Serial");
				DesktopClient.ActivateInputFor(CurrentField.Name, "");
				SerialProceed();
				return;
			}

			// By this point CurrentField is always Quantity, set in one of the branches above.
			DesktopClient.ActivateInputFor(CurrentField.Name, "");
		}
		/// <summary>
		/// Requires CurrentPurchaseOrder, since both queries filter on its number.
		/// </summary>
		public override async Task ItemLookupAsync()
		{
			var filter = DesktopClient.activeTextBox.FilterText.Trim();
			// Grouped rows form the visible list. Individual rows are passed as well so the lookup
			// can search them.
			var grouped = ReviewItemsRepository.ItemsGrouped.Where(s => s.PurchaseOrderNo == CurrentPurchaseOrder.PurchaseOrderNo).ToList<DelItemLookupFull>();
			var searchItems = ReviewItemsRepository.Items.Where(s => s.PurchaseOrderNo == CurrentPurchaseOrder.PurchaseOrderNo).ToList<DelItemLookupFull>().ToSortedBindingList();
			
			if (!string.IsNullOrEmpty(filter))
			{
				// With filter text, both lists keep only item codes matching the filter through
				// ContainsOrStartsWith, still limited to this order.
				grouped = ReviewItemsRepository.ItemsGrouped.ToList<DelItemLookupFull>().Where(s => s.ItemCode.ContainsOrStartsWith(filter) && s.PurchaseOrderNo == CurrentPurchaseOrder.PurchaseOrderNo).ToList<DelItemLookupFull>();
				searchItems = ReviewItemsRepository.Items.Where(s => s.ItemCode.ContainsOrStartsWith(filter) && s.PurchaseOrderNo == CurrentPurchaseOrder.PurchaseOrderNo).ToList<DelItemLookupFull>().ToSortedBindingList();
			}

			// The "〉" marker flags grouped rows that stand for more than one line.
			var s1 = grouped.Select(s => new { ItemCode = s.ItemCode, SubTitle = ComposeRawDetails(s), ID = s.ID, Hide = s.LineCount > 1 ? " 〉" : "" });
			var selected = await DesktopClient.ShowLookupAsync("Item Lookup", null, s1.ToSortedBindingList(), grouped.ToSortedBindingList(), searchItems.ToSortedBindingList());
			if (selected != null)
            {
				DesktopClient.SetInputText(selected.ItemCode);
				// The chosen ID is resolved in the grouped rows first, then the individual rows.
				// If neither matches, CurrentDeleteItem keeps its previous value.
				var item = grouped.FirstOrDefault(i => i.ID == selected.ID) ?? searchItems.FirstOrDefault(i => i.ID == selected.ID);
				if (item != null) { CurrentDeleteItem = item; }
				ItemProceed();
			}

		}
		public override async Task BinLookupAsync()
		{
			// Asks the server for bins holding the current item in the current warehouse for this
			// order. Each quantity is formatted with DigitPattern for display and also kept as a
			// hidden string.
			var result = (await DesktopClient.GetJsonAsync<Lookup<BinLookupMicro>>($@"POOrder/DeleteBinLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentDeleteItem.ItemCode.ToUrlFriendly()}&userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}&orderNo={PONumber.ToUrlFriendly()}")).RecordList.Select(s => new
			{
				Bin = s.BinID,
				SubTitle = $"Qty: {s.QtyOnHand.ToString(DeviceSettings.DigitPattern)}",
				HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
			});
			var selected = await DesktopClient.ShowLookupAsync("Bin Lookup", null, result.ToSortedBindingList());
			if (selected != null)
			{
				DesktopClient.SetInputText(selected.Bin);
				// The hidden formatted quantity is converted back to a decimal so BinProceed can
				// write it to Quantity.
				QtyTotal = Convert.ToDecimal(selected.HIDEME_Qty);
				BinProceed();
			}
		}
		/// <summary>
		/// Takes the bin from the active text box, then moves focus to Quantity, Lot or Serial
		/// according to Valuation.
		/// </summary>
		public void BinProceed()
		{
			CurrentBinCode = CurrentField.Value = DesktopClient.activeTextBox.Text;

			if (!CurrentDeleteItem.Valuation.Contains("5") && !CurrentDeleteItem.Valuation.Contains("6"))
			{
				CurrentField = GetField("Quantity");
				CurrentField.Value = QtyTotal.ToString(DeviceSettings.DigitPattern);
			}
			
			if (CurrentDeleteItem.Valuation.Contains("5"))
			{
				CurrentField = GetField("Lot");
			}

			// Serial is checked last, so when Valuation contains both "5" and "6" focus goes to
			// Serial here. ItemProceedAsync picks Lot in that case.
			if (CurrentDeleteItem.Valuation.Contains("6"))
			{
				CurrentField = GetField("Serial");
			}
			DesktopClient.ActivateInputFor(CurrentField.Name, "");
		}
		public void LotProceed()
        {
			CurrentDeleteItem.LotSerialNo = CurrentLotCode = GetField("Lot").Value;
			CurrentField = GetField("Quantity");
			CurrentField.ContextActions.RemoveAll(c => c == null);
			DesktopClient.ActivateInputFor(CurrentField.Name, "");
		}
		/// <summary>
		/// Lists lots for the current item in CurrentBinCode. The chosen lot fills the Lot field
		/// and sets Quantity to that lot's on-hand amount.
		/// </summary>
		public override async Task LotLookupAsync()
		{
            try
            {
				var result = (await DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>($@"POOrder/DeleteLotSnLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentDeleteItem.ItemCode.ToUrlFriendly()}&binLocation={CurrentBinCode.ToUrlFriendly()}&userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}&orderNo={PONumber.ToUrlFriendly()}")).RecordList.Select(s => new
				{
					LotNo = s.LotSerialNo,
					SubTitle = $"Qty: {s.QtyOnHand.ToString(DeviceSettings.DigitPattern)}",
					HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern)
				});
				var selected = await DesktopClient.ShowLookupAsync("Lot Lookup", null, result.ToSortedBindingList());
				if (selected != null)
				{
					DesktopClient.SetInputText(selected.LotNo);
					GetField("Lot").Value = selected.LotNo;
					GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(selected.HIDEME_Qty);
					LotProceed();
				}
			}
            catch (Exception ex)
            {
				Console.WriteLine(ex.Message);
            }
		}
		public void SerialProceed()
        {
			CurrentDeleteItem.LotSerialNo = CurrentSerial = GetField("Serial").Value;
			CurrentField = GetField("Quantity");
			CurrentField.ContextActions.RemoveAll(c => c == null);
			DesktopClient.ActivateInputFor(CurrentField.Name, "");
		}
		/// <summary>
		/// Uses the same server lookup as lots. With no catch here, a failed request propagates to
		/// the caller.
		/// </summary>
		public override async Task SerialLookupAsync()
		{
			var result = (await DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>($@"POOrder/DeleteLotSnLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentDeleteItem.ItemCode.ToUrlFriendly()}&binLocation={CurrentBinCode.ToUrlFriendly()}&userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}&orderNo={PONumber.ToUrlFriendly()}")).RecordList.Select(s => new
			{
				SerialNo = s.LotSerialNo,
				SubTitle = $"Qty: {s.QtyOnHand.ToString(DeviceSettings.DigitPattern)}",
				HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern)
			});

			var selected = await DesktopClient.ShowLookupAsync("Serial Lookup", null, result.ToSortedBindingList());
			if (selected != null)
			{
				DesktopClient.SetInputText(selected.SerialNo);
				GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(selected.HIDEME_Qty);
				SerialProceed();
			}
		}

		/// <summary>
		/// When the quantity field has more than one context action, the second one is removed.
		/// After ItemProceedAsync that is DeleteOrder, so [DeleteItem, DeleteOrder] becomes
		/// [DeleteItem].
		/// </summary>
		public void QuantityProceed()
        {
			if (GetField("Quantity").ContextActions.Count > 1)
            {
				GetField("Quantity").ContextActions.RemoveAt(1);
			}
		}

		/// <summary>
		/// Deletes the whole order after a yes/no confirmation. Errors are caught and shown after
		/// the try block.
		/// </summary>
		public override async Task DeleteOrderAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				if (await DesktopClient.ShowMessageBoxAsync(Title, $@"Are you sure?", true) == DialogResult.No) return;
				DesktopClient.LockScreen("Loading... Please wait");
				// The four values fill the template placeholders in order: user, warehouse,
				// company, order. A null company code becomes empty first.
				if (await Delete("Order was deleted.\r\nReturning to previous screen.", "POOrder/DeleteOrder?userID={0}&warehouseCode={1}&companyCode={2}&orderNo={3}",
					new string[] { DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(), DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(), PONumber.ToUrlFriendly() }))
				{
					ListCount = 0;
					// On success the cached lines are dropped and the screen closes, since the
					// order no longer exists.
					ReviewItemsRepository.Items = new List<DelItemLookupFull>(); //Clear items from cache
					SetInputToItem();
					CurrentDeleteItem = null;
					DesktopClient.CloseCurrentApplication();
				}
			}
			catch (Exception e)
			{
				bPopMsg = true;
				strMsg = e.Message;
			}
			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false);
			}
		}

		public override async Task DeleteItemAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;
			try
			{
				DesktopClient.LockScreen("Loading... Please wait");
				// Clears the lot or serial before sending, so the delete request carries none for
				// this line.
				CurrentDeleteItem.LotSerialNo = string.Empty;
				var result = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.PurchaseOrder,
					PONumber, new Warehouse() { ERPCode = DeviceSettings.CurrentWarehouseCode }, "");
				if (!result.BooleanValue)
				{
					await DesktopClient.ShowMessageBoxAsync("Server Error", $"The item has not been removed.  The server returned:\n{result.ErrorDescription}", false);
					return;
				}

				await DesktopClient.ShowMessageBoxAsync("Delete Complete", $@"Item {CurrentDeleteItem.ItemCode} has been removed.", false);

				// Reloads the order's lines and stores them with the highest DetailKey first.
				var reviewListResult = await _reviewService.GetItemsAsync(true, DeviceSettings.CurrentWarehouseCode, ExtensionMethod.TransactionCode.PurchaseOrder, PONumber);
				ReviewItemsRepository.Items = reviewListResult.OrderByDescending(l => l.DetailKey).ToList();

				SetInputToItem();

				// Once the last line is gone the review closes instead of returning to an empty
				// item prompt.
				if (!reviewListResult.Any())
				{
					ListCount = 0;
					await DesktopClient.ShowMessageBoxAsync("Review Empty", @"The Review list is now empty", false);
					DesktopClient.activeTextBox.Handled = true;
					CurrentDeleteItem = null;
					DesktopClient.CloseCurrentApplication();
				}
			}
			catch (Exception e)
			{
				bPopMsg = true;
				strMsg = e.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false);
			}
		}

		/// <summary>
		/// Unlike DeleteItemAsync, this keeps LotSerialNo so the chosen lot is sent, and it uses
		/// the line's own PurchaseOrderNo rather than PONumber. The reload still uses PONumber.
		/// </summary>
		public override async Task DeleteLotAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;
			try
			{
				DesktopClient.LockScreen("Loading... Please wait");
				var result = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.PurchaseOrder,
					CurrentDeleteItem.PurchaseOrderNo, new Warehouse() { ERPCode = DeviceSettings.CurrentWarehouseCode }, "");
				if (!result.BooleanValue)
				{
					await DesktopClient.ShowMessageBoxAsync("Server Error", $"Lot {CurrentDeleteItem.LotSerialNo} for item {CurrentDeleteItem.ItemCode.ToUrlFriendly()} has not been removed. The server returned:\n{result.ErrorDescription}", false);
					return;
				}

				await DesktopClient.ShowMessageBoxAsync("Delete Complete", $@"Lot {CurrentDeleteItem.LotSerialNo} for item {CurrentDeleteItem.ItemCode} has been removed.", false);
				var reviewListResult = await _reviewService.GetItemsAsync(true, DeviceSettings.CurrentWarehouseCode, ExtensionMethod.TransactionCode.PurchaseOrder, PONumber);
				ReviewItemsRepository.Items = reviewListResult.OrderByDescending(l => l.DetailKey).ToList();

				SetInputToItem();

				if (!reviewListResult.Any())
				{
					ListCount = 0;
					await DesktopClient.ShowMessageBoxAsync("Review Empty", @"The Review list is now empy", false);
					DesktopClient.activeTextBox.Handled = true;
					CurrentDeleteItem = null;
					DesktopClient.CloseCurrentApplication();

				}
			}
			catch (Exception e)
			{
				bPopMsg = true;
				strMsg = e.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false);
			}
		}

		/// <summary>
		/// Keeps LotSerialNo so the chosen serial is sent. Focus handling after the delete depends
		/// on whether the item still has lines.
		/// </summary>
		public override async Task DeleteSerialAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;
			try
			{
				DesktopClient.LockScreen("Loading... Please wait");
				var result = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.PurchaseOrder,
					CurrentDeleteItem.PurchaseOrderNo, new Warehouse() { ERPCode = DeviceSettings.CurrentWarehouseCode }, "");

				if (!result.BooleanValue)
				{
					await DesktopClient.ShowMessageBoxAsync("Server Error", $"Serial {CurrentDeleteItem.LotSerialNo} for item {CurrentDeleteItem.ItemCode.ToUrlFriendly()} has not been removed.  The server returned:\n{result.ErrorDescription}", false);
					return;
				}

				await DesktopClient.ShowMessageBoxAsync("Delete Complete", $@"Serial {CurrentDeleteItem.LotSerialNo} for item {CurrentDeleteItem.ItemCode} has been removed.", false);
				var reviewListResult = await _reviewService.GetItemsAsync(true, DeviceSettings.CurrentWarehouseCode, ExtensionMethod.TransactionCode.PurchaseOrder, PONumber);
				ReviewItemsRepository.Items = reviewListResult.OrderByDescending(l => l.DetailKey).ToList();

				ReturnToPreviousField();
				// If no grouped row remains for this item code, focus steps back again from the
				// Item field.
				if (!ReviewItemsRepository.ItemsGrouped.Any(i => i.ItemCode == CurrentDeleteItem.ItemCode))
				{
					CurrentField = GetField("Item");
					ReturnToPreviousField();
				}

				// Calls the base class's SetInputToItem directly, skipping any override.
				base.SetInputToItem();

				if (!reviewListResult.Any())
				{
					ListCount = 0;
					await DesktopClient.ShowMessageBoxAsync("Review Empty", @"The Review list is empty.", false);
					DesktopClient.activeTextBox.Handled = true;
					CurrentDeleteItem = null;
					DesktopClient.CloseCurrentApplication();
				}
			}
			catch (Exception e)
			{
				bPopMsg = true;
				strMsg = e.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false);
			}
		}

		/// <summary>
		/// Prints a pallet label when the line has a pallet ID, and an item label otherwise.
		/// </summary>
		public override void DoPrint()
		{
			if (CurrentDeleteItem.PalletID.IsNullOrEmpty())
			{
				PrintLabelMethod = PrintLabelType.Item;
			}
			else
			{
				PrintLabelMethod = PrintLabelType.Pallet;
			}
			// The line's transaction quantity is passed as the quantity received on the label.
			var line = new POItemLines() { ItemCode = CurrentDeleteItem.ItemCode, ItemCodeDesc = CurrentDeleteItem.ItemDescription, QuantityReceived = CurrentDeleteItem.TransactionQuantity, WarehouseCode= CurrentDeleteItem.WarehouseCode, Valuation=CurrentDeleteItem.Valuation };
			AddPrintPODataToCache(line, CurrentDeleteItem.PurchaseOrderNo, CurrentDeleteItem.VendorLot, CurrentDeleteItem.VendorExpDate, CurrentDeleteItem.PalletID.NullToEmptyString(), CurrentDeleteItem.LotSerialNo);
			if (DeviceSettings.HasPONumeric)
			{
				// Only applies when the device has PO numeric labels enabled, and it is true only
				// when the running application's key is "PurchaseOrderReview".
				POPrintData.UsePOCounterOnLabel = (DesktopClient.CurrentApplication.Key.Equals("PurchaseOrderReview"));
			}

			// The handler removes itself when the print screen closes, so each print adds exactly
			// one subscription.
			DesktopClient.OnPrintApplicationClosing += DesktopClient_OnPrintApplicationClosing;

			// Saves the current print method so the closing handler can restore it after the print
			// screen has changed it.
			holdPrintMethod = DeviceSettings.PrinterConfig.PrintMethod;

			DesktopClient.ShowPrintPrepare();
		}

		/// <summary>
		/// Builds the fixed field set from scratch. BatchNo must stay first because CurrentField is
		/// reset to Fields[0].
		/// </summary>
		protected virtual void CreateInputFields()
		{
			Fields.Clear();
			Fields = new List<Field>
			{
				new Field()
				{
					Name = "BatchNo",
					ReadOnly = true,
					Visible = true,
					Label = "Batch #",
					Actions = new List<FieldAction>()
				},
				new Field()
				{
					Name="PONumber",
					ReadOnly=true,
					Visible = true,
					Label="Order #",
					Actions = new List<FieldAction>()
				},
				new Field()
				{
					Name="PalletNo",
					ReadOnly=true,
					Visible = false,
					Label="Pallet No",
					Actions = new List<FieldAction>()
				},
				new Field(ShowImage)
				{
					Name = "Item",
					Visible=false,
					Label="Item",
					ReadOnly = false,
					Actions = new List<FieldAction>()
					{
						new FieldAction("Enter", Resources.Tool_Enter, new DoAction(ItemProceed)),
						new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(ItemLookup)),
						DesktopClient.CreateKeyboardAction()
					}
				},
				new Field()
				{
					Name = "ItemDescription",
					Visible=false,
					ReadOnly=true,
					Actions= new List<FieldAction>()
				},
				new Field()
				{
					Name = "UOM",
					Label="UOM",
					Visible=false,
					ReadOnly=true,
					Actions = new List<FieldAction>()
				},
				new Field()
				{
					Name = "Bin",
					Visible= false,
					ReadOnly = true,
					Label = "Bin",
					Actions = new List<FieldAction>()
					{
						new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(BinLookup))
					}
				},
				new Field()
				{
					Name="Lot",
					Visible = false,
					ReadOnly=true,
					Label="Lot",
					Actions = new List<FieldAction>()
					{
						new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(LotLookup))
					}
				},
				new Field()
				{
					Name="Quantity",
					Visible = false,
					ReadOnly = true,
					Label = "Quantity",
					Actions = new List<FieldAction>()
					{
						DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPOPrint, new DoAction(DoPrint)),
						new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(ItemLookupFromQty)),
					},
					ContextActions = new List<FieldAction>()
					{
						new FieldAction("DeleteItem", Resources.DelItem_btn, new DoAction(DeleteItem)),
						new FieldAction("DeleteOrder", Resources.DelLot_order, new DoAction(DeleteOrder))
					}
				},
				new Field()
				{
					Name="Serial",
					Visible = false,
					ReadOnly=true,
					Label="Serial",
					Actions = new List<FieldAction>()
					{
						new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(SerialLookup))
					}
				},
				new Field()
				{
					Name="QtyScanned",
					Visible = false,
					ReadOnly = true,
					Label = "Qty Scanned",
					Actions = new List<FieldAction>()
				}
			};
			CurrentField = Fields[0];
		}

		/// <summary>
		/// Undoes what DoPrint set up: unsubscribes itself, drops the print data, restores the
		/// saved print method, and returns focus to the current field.
		/// </summary>
		protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, EventArgs e)
		{
			DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
			POPrintData = null;
			DeviceSettings.PrinterConfig.PrintMethod = holdPrintMethod;
			DesktopClient.ActivateInputFor(CurrentField);
		}
	}
}
