/*
 * Runs a review screen for pending inventory transfer lines: it loads the lines for the current
 * source and destination warehouse, lets the user pick one by scan or lookup, fills read-only
 * fields from it, and offers buttons that send the line, or its lot or serial, to the delete
 * service. CheckItemsForDelete is the hub. Init, and every successful delete, calls it to reload
 * the repository, rebuild the fields and reopen the item lookup, or it closes the screen when
 * nothing is left. ItemProceedAsync then fills the screen from CurrentDeleteItem. The lot, serial
 * and bin lookups change CurrentDeleteItem, CurrentField and CurrentBinCode and then hand back to
 * the matching Proceed method.
 */
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Services.ReviewItemsService;
using Evtetro.WMS.Desktop.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop
{
	public class TransfersReviewApplication : EvtetroApplication
	{
		#region ATTRIBUTES
		#region CONSTRUCTOR
		/// <summary>
		/// Fetches the review lines that CheckItemsForDelete loads into ReviewItemsRepository.
		/// </summary>
		protected ReviewItemService _service;
		/// <summary>
		/// Sends one review line to the server for removal; the three delete methods share it.
		/// </summary>
		protected DeleteService _deleteService;
		#endregion

		#region PRIVATE ATTRIBUTES

		protected string CurrentWarehouseToERPCode = "";
		protected string CurrentBinToCode = "";

		#endregion
		#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// Both constructors set up the same state: new services, no top-level actions, and the
		/// scan-each indicator turned off.
		/// </summary>
		public TransfersReviewApplication() : base(title: "Transfer Review", key: "TransfersReview", mode: ApplicationMode.OneByOne)
		{
			_service = new ReviewItemService();
			_deleteService = new DeleteService();
			Actions = new List<FieldAction>();
			ShowsScanEach = false;
		}

		public TransfersReviewApplication(string title, string key, ApplicationMode mode) : base(title, key, mode)
		{
			_service = new ReviewItemService();
			_deleteService = new DeleteService();
			Actions = new List<FieldAction>();
			ShowsScanEach = false;
		}
		#endregion		

		public override async Task Init(string firstField = null, string firstFieldValue = null)
		{
			// Fields is emptied here and rebuilt by CreateInputFields inside CheckItemsForDelete,
			// but only when that call finds items.
			Fields.Clear();
			await CheckItemsForDelete();			
		}

		#region ACTIONS
		public override void DoPrint()
		{
			//Note: Code based on Inv Res
			ITPrintData = new ITPrintData
			{
				#region Sync From TranVersions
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
				#endregion
			};
			// The handler is attached before the print screen opens so that closing it restores
			// the print method saved on the next line; the handler detaches itself, so each print
			// adds exactly one subscription.
			DesktopClient.OnPrintApplicationClosing += DesktopClient_OnPrintApplicationClosing;
			holdPrintMethod = DeviceSettings.PrinterConfig.PrintMethod;
			DesktopClient.ShowPrintPrepare();
		}

		public override async Task ItemProceedAsync()
		{
			// The search is skipped when the typed text matches the current item's code exactly.
			// This keeps a specific row already chosen by a lookup (for example one lot among
			// several rows) instead of replacing it with the first row for that code.
			if (CurrentDeleteItem == null || CurrentDeleteItem.ItemCode != DesktopClient.activeTextBox.Text)
			{
				var tempItem = ReviewItemsRepository.ItemsGrouped
						.Where(i => i.ItemCode.ToUpper() == DesktopClient.activeTextBox.Text.NullToEmptyString().ToUpper()).ToList();
				if (tempItem.Count == 0)
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Item not found.");
					return;
				}
				// The search is case-insensitive, so a text that differs from the current code
				// only in case still keeps the current row; otherwise the first matching grouped
				// row becomes current.
				if (CurrentDeleteItem == null || !string.Equals(CurrentDeleteItem.ItemCode, tempItem[0].ItemCode, StringComparison.OrdinalIgnoreCase))
				{
					CurrentDeleteItem = tempItem[0];
				}
			}
			if (CurrentDeleteItem.ToWarehouseCode != null)
			{
				// The destination warehouse is stored globally because CheckItemsForDelete passes
				// it to the next reload.
				DeviceSettings.CurrentWarehouseToCode = CurrentDeleteItem.ToWarehouseCode;
			}

			CurrentField = GetField("Item");
			CurrentField.Value = CurrentDeleteItem.ItemCode;
			GetField("ItemDescription").Value = CurrentDeleteItem.ItemDescription; GetField("ItemDescription").Visible = true;
			// Whse To is shown only when the line moves between warehouses; once shown it stays
			// visible until CreateInputFields rebuilds the fields.
			if (CurrentDeleteItem.WarehouseCode != CurrentDeleteItem.ToWarehouseCode)
			{
				GetField("WarehouseTo").Visible = true; GetField("WarehouseTo").Value = CurrentDeleteItem.ToWarehouseCode;
			}
			// The chained assignment also records the unit of measure in CurrentUOM.
			GetField("UOM").Value = CurrentUOM = CurrentDeleteItem.TransactionUnitOfMeasure; GetField("UOM").Visible = true;
			GetField("Quantity").ValueAsDecimal = CurrentDeleteItem.TransactionQuantity; GetField("Quantity").Visible = true;
			// A Valuation containing "5" drives the Lot field and one containing "6" drives the
			// Serial field; both use the same LotSerialNo value.
			if (CurrentDeleteItem.Valuation.Contains("5"))
			{
				GetField("Lot").Value = CurrentDeleteItem.LotSerialNo ?? ""; GetField("Lot").Visible = true;
			}
			if (CurrentDeleteItem.Valuation.Contains("6"))
			{
				GetField("Serial").Value = CurrentDeleteItem.LotSerialNo ?? ""; GetField("Serial").Visible = true;
			}
			GetField("BinFrom").Value = CurrentDeleteItem.BinLocation ?? ""; GetField("BinFrom").Visible = true;
			// With a multi-bin destination, the bin-to field is shown and focus moves to Bin From,
			// unless a later step moves it again.
			if (DeviceSettings.CurrentWarehouseTo.IsMultiBin && !CurrentDeleteItem.MultiBinDisabled)
			{
				GetField("BinTo").Value = CurrentDeleteItem.AlternateBinLocation ?? ""; GetField("BinTo").Visible = true;
				CurrentField = GetField("BinFrom");
				CurrentField.Value = CurrentDeleteItem.BinLocation;
			}
			// The context actions are cleared first, so calling this again for the same or another
			// item leaves exactly one DeleteItem button at index 0; LotProceed and SerialProceed
			// rely on that index.
			GetField("Quantity").ContextActions.Clear();
			DesktopClient.SkipFieldFocus = false;

			if (CurrentDeleteItem.LineCount > 1)
			{
				// For example, LineCount 3 gives the button text "Del 3 Entries".
				GetField("Quantity").ContextActions.Add(new FieldAction() { Name = "DeleteItem", Background = Evtetro.WMS.Desktop.Properties.Resources.DelLot_btn, doAction = new DoAction(DeleteItem), ButtonText = string.Format("Del {0} Entries", CurrentDeleteItem.LineCount) });
			} else {
				GetField("Quantity").ContextActions.Add(new FieldAction() { Name = "DeleteItem", Background = Evtetro.WMS.Desktop.Properties.Resources.DelLot_btn, doAction = new DoAction(DeleteItem), ButtonText = string.Format("Delete Item") });
			}
			
			// For an item with neither lot nor serial, focus ends on Quantity; this overrides Bin
			// From set in the multi-bin branch.
			if (!CurrentDeleteItem.Valuation.Contains("5") && !CurrentDeleteItem.Valuation.Contains("6"))
			{
				CurrentField = GetField("Quantity");
				CurrentField.ValueAsDecimal = CurrentDeleteItem.TransactionQuantity;
			}
			if (CurrentDeleteItem.Valuation.Contains("5"))
			{
				CurrentField = GetField("Lot");
				DesktopClient.ActivateInputFor(CurrentField.Name, "");
				// LotProceed copies the lot number into the field and then moves focus to Quantity
				// with a DeleteLot button.
				LotProceed();
			} else if (CurrentDeleteItem.Valuation.Contains("6"))
			{
				CurrentField = GetField("Serial");
				DesktopClient.ActivateInputFor(CurrentField.Name, "");
				SerialProceed();
			} else
			{
				DesktopClient.ActivateInputFor(CurrentField.Name, "");
			}
		}

		/// <summary>
		/// Lookup allows viewing of individual items, choosing one will
		/// proceed to be set at the writeback field.
		/// </summary>
		public override async Task ItemLookupAsync()
		{
			// Two lists go to the lookup: grouped rows, which are shown and matched first, and the
			// full item list as a fallback source for the chosen ID.
			var grouped = ReviewItemsRepository.ItemsGrouped.ToList();
			SortableBindingList<DelItemLookupFull> secondary = ReviewItemsRepository.Items.ToSortedBindingList();

			string filter = DesktopClient.activeTextBox.FilterText.Trim();
			if (!string.IsNullOrEmpty(filter))
			{
				// The filter is compared in upper case on both sides, so "abc" matches "ABC-1".
				grouped = ReviewItemsRepository.ItemsGrouped.ToList().Where(s => s.ItemCode.ToUpper().ContainsOrStartsWith(filter.ToUpper())).ToList();
				secondary = ReviewItemsRepository.Items.Where(s => s.ItemCode.ToUpper().ContainsOrStartsWith(filter.ToUpper())).ToSortedBindingList();
			}
			var indx = 0;
			// Rows with more than one line get a marker. The projection is lazy, so UpdateIndex
			// numbers the rows 1, 2, 3 only when ToSortedBindingList enumerates them at the lookup
			// call.
			var dspitems = grouped.Select(s => new ReviewLookupItem { ItemCode = s.ItemCode, Details = ComposeRawDetails(s), ID = s.ID, LineCount = s.LineCount > 1 ? " \u3009" : "" , Index = UpdateIndex(ref indx) });
			var pick = await DesktopClient.ShowLookupAsync("Item Lookup", null, dspitems.ToSortedBindingList(), grouped.ToSortedBindingList(), secondary.ToSortedBindingList());
			var selected = pick;
			if (selected != null)
			{
				// The input text is set to the picked code before ItemProceedAsync runs, so that
				// method's code check passes and it keeps the row set here.
				DesktopClient.SetInputText(selected.ItemCode);
				var tempItem = grouped.FirstOrDefault(i => i.ID == selected.ID);
				// If the picked ID is in neither list, CurrentDeleteItem stays unchanged and
				// ItemProceedAsync resolves the item from the code just entered.
				if (tempItem == null)
				{
					tempItem = secondary.FirstOrDefault(i => i.ID == selected.ID);
				}
				if (tempItem != null)
				{
					CurrentDeleteItem = tempItem;
				}
				await ItemProceedAsync();
			}
			else
			{
				// Cancelling the lookup returns focus to the current field without changing the
				// selection.
				DesktopClient.ActivateInputFor(CurrentField.Name, "");
			}
		}

		/// <summary>
		/// Increments through the reference and returns the new value, so a counter starting at 0
		/// yields 1 on the first call.
		/// </summary>
		private int UpdateIndex(ref int idx)
		{
			idx++;
			return idx;
		}
		#endregion

		#region BIN ACTIONS
		public void BinToLookup()
		{
			// Starts the lookup without awaiting it, so this returns before the user picks.
			BinToLookupAsync();
		}

		public async Task BinToLookupAsync()
		{
			// Lists every grouped row for the current item code by its destination bin, with its
			// quantity carried along to fill Quantity on pick.
			var result = ReviewItemsRepository.ItemsGrouped.Where(i => i.ItemCode == CurrentDeleteItem.ItemCode)
				.Select(i => new { Bin = i.AlternateBinLocation, HIDEME_Qty = i.TransactionQuantity, Display = $"Qty: {i.TransactionQuantity.ToString(DeviceSettings.DigitPattern)}" })
				.ToList();
			var pick = await DesktopClient.ShowLookupAsync("Bin To Lookup", null, result.ToSortedBindingList());

			if (pick != null)
			{
				DesktopClient.SetInputText(pick.Bin);
				GetField("Quantity").Value = pick.HIDEME_Qty.ToString(DeviceSettings.DigitPattern);
				BinToProceed();
			}
		}

		public void BinToProceed()
		{
			// The typed bin is stored both in the current field and in CurrentBinCode, which the
			// lot and serial lookups use to filter rows in single-bin warehouses.
			CurrentBinCode = CurrentField.Value = DesktopClient.activeTextBox.Text;
			
			DesktopClient.ActivateInputFor("BinTo", "");
			if (!CurrentDeleteItem.Valuation.Contains("5") && !CurrentDeleteItem.Valuation.Contains("6"))
			{
				CurrentField = GetField("Quantity");
			}
			if (CurrentDeleteItem.Valuation.Contains("5"))
			{
				CurrentField = GetField("Lot");
			}
			// The checks run in order, so if a Valuation contains both "5" and "6" (e.g. "56"),
			// Serial wins as the last assignment.
			if (CurrentDeleteItem.Valuation.Contains("6"))
			{
				CurrentField = GetField("Serial");
			}
			DesktopClient.ActivateInputFor(CurrentField.Name, "");			
		}

		public void BinFromLookup()
		{
			BinFromLookupAsync();
		}

		public async Task BinFromLookupAsync()
		{
			// Each row shows the destination bin and quantity under its source bin, so one pick
			// can fill Bin From, Bin To and Quantity together.
			var result = ReviewItemsRepository.ItemsGrouped.Where(i => i.ItemCode == CurrentDeleteItem.ItemCode).ToList().Select(i => new { Bin = i.BinLocation, HIDEME_Qty = i.TransactionQuantity, HIDEME_BINTO = i.AlternateBinLocation, Display = $"BinTo: {i.AlternateBinLocation}\nQty: {i.TransactionQuantity.ToString(DeviceSettings.DigitPattern)}" })
				.ToList();
			var pick = await DesktopClient.ShowLookupAsync("Bin From Lookup", null, result.ToSortedBindingList());

			if (pick != null)
			{
				DesktopClient.SetInputText(pick.Bin);

				GetField("BinFrom").Value = pick.Bin ?? "";
				GetField("BinTo").Value = pick.HIDEME_BINTO ?? "";
				GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(pick.HIDEME_Qty);

				BinFromProceed();
			}
		}

		public void BinFromProceed()
		{
			// After the source bin is chosen, Bin To is always made visible and focused, even when
			// ItemProceedAsync had not shown it.
			CurrentField = GetField("BinTo");
			CurrentField.Visible = true;
			DesktopClient.ActivateInputFor(CurrentField.Name, "");
		}
		#endregion

		#region LOT ACTIONS
		public void LotProceed()
		{
			CurrentSerial = CurrentField.Value = CurrentDeleteItem.LotSerialNo;

			CurrentField = GetField("Quantity");
			// A DeleteSerial button left over from a serial item sits at index 1, after
			// DeleteItem, so it is removed by position before DeleteLot is added.
			if (GetField("Quantity").ContextActions.FirstOrDefault(x => x.Name == "DeleteSerial") != null)
			{
				GetField("Quantity").ContextActions.RemoveAt(1);
			}
			// A DeleteLot button is added only when neither DeleteLotSerial nor DeleteLot is
			// already present, so repeated calls do not stack buttons.
			if (CurrentField.ContextActions.FirstOrDefault(x => x.Name == "DeleteLotSerial") == null)
			{
				if (CurrentField.ContextActions.FirstOrDefault(x => x.Name == "DeleteLot") == null)
				{
					CurrentField.ContextActions.Add(new FieldAction() { Name = "DeleteLot", Background = Evtetro.WMS.Desktop.Properties.Resources.DelLot_btn, doAction = new DoAction(DeleteLot) });
				}
			}
			DesktopClient.ActivateInputFor(CurrentField.Name, "");
		}

		/// <summary>
		/// Activated when text is a Lot number in the found in the transfer review
        /// User if presented with a list of possible items to delete and then is
        /// allowed to delete that one lot number.
		/// </summary>
		public override async Task LotLookupAsync()
		{
			List<DelItemLookupFull> dspitems;
            // With a multi-bin destination, every row of the item is offered; otherwise only rows
            // whose source bin equals CurrentBinCode are offered.
            if (DeviceSettings.CurrentWarehouseTo.IsMultiBin && !CurrentDeleteItem.MultiBinDisabled)
			{
				dspitems = ReviewItemsRepository.ItemsGrouped.Where(i => i.ItemCode == CurrentDeleteItem.ItemCode).ToList();
			} else {
				dspitems = ReviewItemsRepository.ItemsGrouped.Where(i => i.ItemCode == CurrentDeleteItem.ItemCode && i.BinLocation == CurrentBinCode).ToList();
			}

			var result = dspitems.ToList().Select(i => new { ID = i.ID, Lot = i.LotSerialNo, HIDEME_Qty = i.TransactionQuantity, Display = $"Qty: {i.TransactionQuantity.ToString(DeviceSettings.DigitPattern)}" })
				.ToList();

			var selected = await DesktopClient.ShowLookupAsync("Lot Lookup", null, result.ToSortedBindingList());
			if (selected != null)
			{
				// Picking a row other than the current one makes that row current and redisplays
				// the item before the lot is applied.
				if (CurrentDeleteItem.ID != selected.ID)
				{
					CurrentDeleteItem = ReviewItemsRepository.ItemsGrouped.FirstOrDefault(i => i.ID == selected.ID);
					ItemProceed();
				}
				DesktopClient.SetInputText(selected.Lot);

				// Quantity takes the picked row's quantity, not the total for the item.
				GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(selected.HIDEME_Qty);

				LotProceed();
			}
		}
		#endregion

		#region SERIAL ACTIONS
		public void SerialProceed()
		{
			CurrentSerial = CurrentField.Value = CurrentDeleteItem.LotSerialNo;

			CurrentField = GetField("Quantity");
			// Mirror of LotProceed: a DeleteLot button at index 1 is dropped before DeleteSerial
			// is added.
			if (GetField("Quantity").ContextActions.FirstOrDefault(x => x.Name == "DeleteLot") != null)
			{
				GetField("Quantity").ContextActions.RemoveAt(1);
			}
			if (CurrentField.ContextActions.FirstOrDefault(x => x.Name == "DeleteLotSerial") == null)
			{
				if (CurrentField.ContextActions.FirstOrDefault(x => x.Name == "DeleteSerial") == null)
				{
					CurrentField.ContextActions.Add(new FieldAction() { Name = "DeleteSerial", Background = Evtetro.WMS.Desktop.Properties.Resources.DelLot_serial, doAction = new DoAction(DeleteSerial) });
				}
			}
			DesktopClient.ActivateInputFor(CurrentField.Name, "");
		}

		public override async Task SerialLookupAsync()
		{
			List<DelItemLookupFull> dspitems;
			// The rows are chosen the same way as in LotLookupAsync: all rows in multi-bin
			// destinations, otherwise only rows in the current bin.
			if (DeviceSettings.CurrentWarehouseTo.IsMultiBin && !CurrentDeleteItem.MultiBinDisabled)
			{
				dspitems = ReviewItemsRepository.ItemsGrouped.Where(i => i.ItemCode == CurrentDeleteItem.ItemCode).ToList();
			}
			else
			{
				dspitems = ReviewItemsRepository.ItemsGrouped.Where(i => i.ItemCode == CurrentDeleteItem.ItemCode && i.BinLocation == CurrentBinCode).ToList();
			}

			var result = dspitems.ToList().Select(i => new { ID = i.ID, Serial = i.LotSerialNo, HIDEME_Qty = i.TransactionQuantity, Display = $"Qty: {i.TransactionQuantity.ToString(DeviceSettings.DigitPattern)}" })
				.ToList();
			var selected = await DesktopClient.ShowLookupAsync("Serial Lookup", null, result.ToSortedBindingList());

			if (selected != null)
			{
				if (CurrentDeleteItem.ID != selected.ID)
				{
					CurrentDeleteItem = ReviewItemsRepository.ItemsGrouped.FirstOrDefault(i => i.ID == selected.ID);
					ItemProceed();
				}
				DesktopClient.SetInputText(selected.Serial);

				GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(selected.HIDEME_Qty);

				SerialProceed();
			}
		}
		#endregion

		#region QUANTITY ACTIONS
		public void QuantityProceed()
		{
			// Drops whatever sits at index 1 (the lot or serial delete button) and keeps
			// DeleteItem at index 0.
			if (GetField("Quantity").ContextActions.Count > 1)
			{
				GetField("Quantity").ContextActions.RemoveAt(1);
			}
		}

		public async Task PrintQuantityAsync()
		{
			await DesktopClient.ShowMessageBoxAsync("Print", "Quantity print message");
			DesktopClient.ActivateInputFor(CurrentField.Name, "");
			// The item fields are rebuilt before the print method is saved.
			await ItemProceedAsync();
			await SavePrintMethodAsync();
		}
		#endregion

		#region INPUT FIELDS
		protected virtual void CreateInputFields()
		{
			Fields.Clear();
			// Only WarehouseFrom starts visible; ItemProceedAsync reveals the rest for the chosen
			// line. The print action on Quantity is gated by AllowINVPrint.
			Fields = new List<Field>()
			{
				new Field {Name="WarehouseFrom", ReadOnly=true, Visible=true, Label="Whse From", Focusable = false, Actions=new List<FieldAction>()},
				new Field(ShowImage) { Name="Item", Visible=false, Label="Item", ReadOnly=false, Actions = new List<FieldAction>{
					new FieldAction("Enter", Evtetro.WMS.Desktop.Properties.Resources.Tool_Enter, new DoAction(ItemProceed)),
					new FieldAction("Lookup", Evtetro.WMS.Desktop.Properties.Resources.Tool_Lookup, new DoAction(ItemLookup)),
					DesktopClient.CreateKeyboardAction()
				}},
				new Field {Name="ItemDescription", Visible=false, ReadOnly=true, Focusable=false, Actions=new List<FieldAction>()},
				new Field {Name="UOM", Label="UOM", Visible=false, ReadOnly=true, Actions = new List<FieldAction>(), Focusable = false},
				new Field {Name="WarehouseTo", ReadOnly=true, Visible=false, Label="Whse To", Focusable = false, Actions=new List<FieldAction>()},
				new Field {Name="BinFrom", Visible=false, ReadOnly=true, Label="Bin From", Focusable = false, Actions=new List<FieldAction>()},
				new Field {Name="BinTo", Visible=false, ReadOnly=true, Label="Bin To", Focusable = false, Actions=new List<FieldAction>()},
				new Field {Name="Lot", Visible=false, ReadOnly=true, Label="Lot", Actions = new List<FieldAction>()},
				new Field {Name="QtyRecTot", Visible=false, ReadOnly=true, Label="Qty Rcv/Tot", Focusable = false, Actions=new List<FieldAction>()},
				new Field {Name="Quantity", Visible=false, ReadOnly=true, Label="Quantity", Actions=new List<FieldAction>() {
					DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, new DoAction(DoPrint))
				}, ContextActions=new List<FieldAction>(){
					new FieldAction("DeleteItem", Evtetro.WMS.Desktop.Properties.Resources.DelItem_btn, new DoAction(DeleteItem))
				}},
				new Field {Name="Serial", Visible=false, ReadOnly=true, Label="Serial", Focusable = false, Actions = new List<FieldAction>()}
			};
			// Index 1 is the Item field, so reordering the list changes the starting field.
			CurrentField = Fields[1];
		}

		/// <summary>
		/// Given the CurrentDeleteItem, delete it.  Return the screen
		/// to clean/review state.
		/// </summary>
		public override async Task DeleteItemAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;
			try
			{
				DesktopClient.LockScreen("Loading... Please wait", true);
				// The lot or serial number is blanked before the request; the lot and serial
				// deletes send the line with its number as is.
				CurrentDeleteItem.LotSerialNo = string.Empty;
				var result = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.InventoryTransfers);
				if (!result.BooleanValue)
				{
					await DesktopClient.ShowMessageBoxAsync("Server Error", $"The item has not been removed.  The server returned:\n{result.ErrorDescription}");
					// On a server refusal, the message is shown and the list is not reloaded, so
					// the same line stays current.
					return;
				}
				await DesktopClient.ShowMessageBoxAsync("Delete Complete", $"Item {CurrentDeleteItem.ItemCode} has been removed.");
				// Reloads the list; if nothing remains, the screen closes.
				await CheckItemsForDelete();
			}
			catch (Exception e)
			{
				bPopMsg = true;
				strMsg = e.Message;
			}
			// Any exception from the delete or the reload is shown here, after the try block, as a
			// single error message.
			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
			}
		}

		/// <summary>
		/// Given the CurrentDeleteItem, find the Lot Number and delete it.
		/// Return the screen to clean/review state.
		/// </summary>
		public override async Task DeleteLotAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;
			try
			{
				DesktopClient.LockScreen("Loading... Please wait", true);
				// The same service call as DeleteItemAsync, but LotSerialNo is left set so the
				// message can name the lot.
				var deleterrr = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.InventoryTransfers);
				if (!deleterrr.BooleanValue)
				{
					// The item code is passed through ToUrlFriendly only in this failure message.
					await DesktopClient.ShowMessageBoxAsync("Server Error", $"Lot {CurrentDeleteItem.LotSerialNo} for item {CurrentDeleteItem.ItemCode.ToUrlFriendly()} has not been removed.  The server returned:\n{deleterrr.ErrorDescription}");
					return;
				}
				await DesktopClient.ShowMessageBoxAsync("Delete Complete", $"Lot {CurrentDeleteItem.LotSerialNo} for item {CurrentDeleteItem.ItemCode} has been removed.");
				await CheckItemsForDelete();
			}
			catch (Exception e)
			{
				bPopMsg = true;
				strMsg = e.Message;
			}
			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
			}
		}

		/// <summary>
		/// Given the CurrentDeleteItem, find the Serial Number and delete it.
		/// Return the screen to clean/review state.
		/// </summary>
		public override async Task DeleteSerialAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;
			try
			{
				DesktopClient.LockScreen("Loading... Please wait", true);
				// Same flow as DeleteLotAsync, with the serial number kept on the line.
				var deleterrr = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.InventoryTransfers);
				if (!deleterrr.BooleanValue)
				{
					await DesktopClient.ShowMessageBoxAsync("Server Error", $"Serial {CurrentDeleteItem.LotSerialNo} for item {CurrentDeleteItem.ItemCode.ToUrlFriendly()} has not been removed.  The server returned:\n{deleterrr.ErrorDescription}");
					return;
				}
				await DesktopClient.ShowMessageBoxAsync("Delete Complete", $"Serial {CurrentDeleteItem.LotSerialNo} for item {CurrentDeleteItem.ItemCode} has been removed.");
				await CheckItemsForDelete();
			}
			catch (Exception e)
			{
				bPopMsg = true;
				strMsg = e.Message;
			}
			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
			}
		}
		#endregion

		#region MORE CODE
		protected virtual async Task<bool> CheckItemsForDelete()
		{
			// The repository list is emptied before the fetch, so lines from a previous load or an
			// already-deleted line are not shown again.
			ReviewItemsRepository.Items.Clear();
			DesktopClient.LockScreen("Please wait. Retrieving items for deletion...", true);
			// The query uses the current source warehouse and the destination warehouse code,
			// which ItemProceedAsync may have updated, with an empty string in place of a null
			// destination.
			if (!(await _service.GetItemsAsync(true, DeviceSettings.CurrentWarehouseCode, ExtensionMethod.TransactionCode.InventoryTransfers,
				DeviceSettings.CurrentWarehouseToCode.NullToEmptyString())).Any())
			{
				await DesktopClient.ShowMessageBoxAsync("Review Empty", $"There are no items for review.");
				// With nothing to review, the screen closes instead of building fields.
				DesktopClient.CloseCurrentApplication();
			}
			else
			{
				base.Init("Item", " ");
				// Fields are rebuilt after base.Init, which drops any buttons or visibility left
				// by the previous item.
				CreateInputFields();
				GetField("WarehouseFrom").Value = DeviceSettings.CurrentWarehouseCode + " | " + DeviceSettings.CurrentWarehouse.Description;
				DesktopClient.HideScanEachIndicator();
				// Clearing the current item makes the next ItemProceedAsync look the item up again
				// from the entered code.
				CurrentDeleteItem = null;
				SetInputToItem();
				ItemLookup();
			}
			// The result is true on both paths, including when the screen closes.
			return true;
		}

		/// <summary>
		/// Performs some housekeeping after print is performed for a Review App.
		/// </summary>
		protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, EventArgs e)
		{
			DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
			ITPrintData = null;
			// Restores the print method saved in DoPrint, then clears the print data so the next
			// print starts fresh.
			DeviceSettings.PrinterConfig.PrintMethod = holdPrintMethod;
			DesktopClient.ActivateInputFor(CurrentField);
		}
		#endregion
	}
}
