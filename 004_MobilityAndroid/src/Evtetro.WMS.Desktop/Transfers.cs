/*
 * Runs a step-by-step inventory transfer on a handheld. Each prompt's Enter or lookup action calls
 * a *Proceed method: optional batch and batch comment, from and to warehouse, optional pallet,
 * item, unit of measure, optional SO number and comment, bin from, bin to, lot or serial, then
 * quantity. Each Proceed method checks the input, mostly against the server through DesktopClient
 * or IMTrxService. It then stores the result in shared state such as CurrentItem, CurrentBinCode,
 * CurrentBinToCode, BinFromQuantity and CurrentPallet, and activates the next prompt. Quantity,
 * serial, serial range and allocation steps write PopulateTrxItem lines to the server, and
 * PostAsync submits the collected lines through TransfersProceed. When bin-first mode is on, the
 * bins are asked before the item and the field list is reordered; pallet mode swaps in a second
 * Item field that carries pallet actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using Evtetro.Common.Devices;
using Evtetro.WMS.Desktop.Classes;
using System.Threading.Tasks;
using System.Diagnostics;

namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Transfer screen built on EvtetroApplication; the parameterless constructor fixes the title,
	/// key and OneByOne mode, while the second constructor lets a derived screen supply its own.
	/// </summary>
	public class TransfersApplication : EvtetroApplication
	{
		public TransfersApplication()
			: base("Transfers", "Transfers", ApplicationMode.OneByOne)
		{
			// The application-level action list starts empty; every prompt gets its own action
			// buttons in CreateInputFields.
			this.Actions = new List<FieldAction>();
		}

		/// <summary>
		/// Same setup as the default constructor, but with caller-supplied title, key and mode, so
		/// a derived transfer screen can reuse all of the flow below.
		/// </summary>
		public TransfersApplication(string title, string key, ApplicationMode mode)
		: base(title, key, mode)
		{
			this.Actions = new List<FieldAction>();
		}

		/// <summary>
		/// Decides whether the bins are asked before the item. HasMBTransferFIFO forces it off;
		/// otherwise the profile must allow it and the source warehouse must be multibin.
		/// ItemProceedAsync and its bin clearing read the raw profile flag instead, so those two
		/// checks ignore the FIFO and multibin conditions.
		/// </summary>
		protected virtual bool AllowInventoryTransfersBinFirst
		{
			get
			{
				if (DeviceSettings.HasMBTransferFIFO)
					return false;

				return DeviceSettings.CurrentProfile.AllowInventoryTransfersBinFirst && DeviceSettings.CurrentWarehouse.IsMultiBin;
			}
		}

		// Variables
		public DataAccess.ItemInfoSet CurrentItem;
		/// <summary>
		/// Quantity available at the source, in base units. ItemProceedAsync sets it from on-hand,
		/// and BinFromProceedAsync and LotProceedAsync replace it with the bin or lot figure. It is
		/// lowered after each successful write and compared with the requested amount; it is
		/// divided by the UOM conversion factor only for display.
		/// </summary>
		protected decimal BinFromQuantity;
		/// <summary>
		/// Destination warehouse code chosen in WarehouseToProceedAsync; the same value also goes
		/// to DeviceSettings.CurrentWarehouseToCode, which is what the rest of the flow reads.
		/// </summary>
		protected string CurrentWarehouseToERPCode = "";
		/// <summary>
		/// Destination bin; cleared for each new item unless the profile is bin-first, and written
		/// as AltBinLocation on each line only when the destination warehouse is multibin.
		/// </summary>
		protected string CurrentBinToCode = "";
		protected bool _isLoadingItems = false;
		/// <summary>
		/// One service instance serves every bin lookup, bin validation and the TransfersProceed
		/// submit.
		/// </summary>
		protected Services.IMTrxService _imTrxService = new Services.IMTrxService();
		protected List<DataAccess.ItemLookup> _items = new List<DataAccess.ItemLookup>();
		protected string _itemWarehouse = string.Empty;
		/// <summary>
		/// Primary bins come from the item's WhseBinLocation split on "|": "A01|B07" gives A01 here
		/// and B07 in PrimaryBinTo. They are shown as lookup subtitles and used as default bin
		/// values under HasSymeNex.
		/// </summary>
		internal string PrimaryBinFrom = "";
		internal string PrimaryBinTo = "";
		protected string CurrentItemComment = string.Empty;
		// Non-variable fields
		protected Field fieldComment;
		/// <summary>
		/// Created only when the profile shows quantity available, so every use checks it for null
		/// before touching GetField("QtyAvailable").
		/// </summary>
		protected Field fieldQtyAvailable;
		/// <summary>
		/// Two Item prompts share the name "Item": the plain one and a pallet variant with Pallet
		/// and Submit actions. SetupPalletUseAsync and PalletProceedAsync swap which instance sits
		/// in Fields, and GetField("Item") returns whichever one is there.
		/// </summary>
		protected Field _ItemField;
		protected Field _PalletItemField;
		/// <summary>
		/// Set by BinFromProceedAsync only for same-warehouse moves outside bin-first mode,
		/// otherwise null. When non-null, BinToProceedAsync and SetForUOM route into
		/// ProcessBinFromAllocationsAsync instead of the quantity prompt.
		/// </summary>
		protected DataAccess.BinAllocationInfo _BinFromAllocInfo;

		/// <summary>
		/// The base initialisation finishes before TransferInit builds the transfer prompts and
		/// applies the default warehouse.
		/// </summary>
		public override async Task Init(string firstField = null, string firstFieldValue = null)
		{
			await base.Init(firstField, firstFieldValue).ConfigureAwait(true);

			await TransferInit().ConfigureAwait(true);
		}

		/// <summary>
		/// Checks a typed batch number on the server, confirms whether to join another user's batch
		/// or start a new one, then moves on to the batch comment or the warehouse prompt.
		/// </summary>
		public override async Task BatchProceedAsync()
		{
			DesktopClient.Announce(true);
			DesktopClient.LockScreen("Please wait. Validating batch...", true);
			// The batch number is kept in BatchNo, which is copied into every PopulateTrxItem
			// written later.
			BatchNo = CurrentField.Value = DesktopClient.GetInputText();
			var b = new Services.IMRcptService();
			var response = await b.ValidateTrxBatchNumberAsync(BatchNo);

			// The screen is unlocked before any dialog so the user can answer it.
			DesktopClient.UnlockScreen();
			if (!response.ErrorDescription.IsNullOrEmpty())
			{
				await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			// When Int32Value is -999 and StringValue names a user other than the current one
			// (compared case-insensitively), the user must agree to add to that user's batch;
			// declining keeps focus on the batch prompt.
			if (response.Int32Value == -999)
			{
				if (!string.IsNullOrEmpty(response.StringValue) && !response.StringValue.ToUpper().Equals(DeviceSettings.CurrentUser.ERPCode.ToUpper()))
				{
					var promptUserForAdding = await DesktopClient.ShowMessageBoxAsync("Existing Batch", string.Format("This batch belongs to {0}.\nDo you wish to add to it?", response.StringValue), true, false, false) == DialogResult.Yes;
					if (!promptUserForAdding)
					{
						DesktopClient.ActivateInputFor(CurrentField.Name);
						return;
					}
				}
			}
			else
			{
				// In the other branch, a BooleanValue of false leads to the new-batch
				// confirmation; anything but Yes returns to the batch prompt.
				if (!response.BooleanValue && await DesktopClient.ShowMessageBoxAsync("New Batch", "Do you wish to create this as a new batch?", true, false, false) != DialogResult.Yes)
				{
					DesktopClient.ActivateInputFor(CurrentField.Name);
					return;
				}
			}

			DesktopClient.PlaySuccess();

			// With TRA_COLLECT_BATCH_DESCRIPTION and no comment returned, the user types one in
			// BatchComment, and BatchCommentProceedAsync then does the warehouse defaulting that
			// the else branch below does here.
			if (DeviceSettings.CurrentProfile.HasOptionKey("TRA_COLLECT_BATCH_DESCRIPTION") && response.String2Value.IsNullOrEmpty())
			{
				CurrentField = this.GetField("BatchComment");
				CurrentField.ReadOnly = false;
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
			else
			{
				// When the server already has a comment for the batch, it is shown read-only and
				// the flow continues straight to the warehouse prompt.
				if (DeviceSettings.CurrentProfile.HasOptionKey("TRA_COLLECT_BATCH_DESCRIPTION") && !response.String2Value.IsNullOrEmpty())
				{
					CurrentField = this.GetField("BatchComment");
					CurrentField.ReadOnly = false;

					if (!response.String2Value.IsNullOrEmpty() || response.BooleanValue)
					{	// Valid batch that we can auto-fill with comment from DelInv
						CurrentField.Value = response.String2Value;
						if (response.String2Value.IsNullOrEmpty() && response.BooleanValue)
						{   // batch already exists and has no comment so show NO COMMENT
							CurrentField.Value = "NO COMMENT";
						}
						CurrentField.ReadOnly = true;
						CurrentField.Visible = true;
						DesktopClient.Announce(true);
					}
				}

				// The from warehouse is prefilled with the device default, and
				// CurrentWarehouseCode follows it.
				CurrentField = this.GetField("WarehouseFrom");
				CurrentField.Value = DeviceSettings.DefaultWarehouseERPCode;
				DesktopClient.ActivateInputFor(CurrentField.Name);

				// NullToEmptyString turns a missing default into "", so the check below skips the
				// automatic selection.
				this.GetField("WarehouseFrom").Value = DeviceSettings.CurrentWarehouseCode = DeviceSettings.DefaultWarehouseERPCode.NullToEmptyString();

				if (!string.IsNullOrEmpty(DeviceSettings.CurrentWarehouseCode))
				{
					// With an input box, the default code is typed into it, and
					// WarehouseFromProceed runs only when the profile has exactly one warehouse.
					// Without an input box, WarehousePreconditionValidator handles the
					// single-warehouse case.
					if (DesktopClient.activeTextBox != null)
					{
						DesktopClient.activeTextBox.Text = DeviceSettings.CurrentWarehouseCode;
						CurrentField = this.GetField("WarehouseFrom");
						if (DeviceSettings.CurrentProfile.Warehouses.Count == 1)
							WarehouseFromProceed();
					}
					else
					{
						this.WarehousePreconditionValidator();
					}
				}

				if (CurrentField != null)
					DesktopClient.ActivateInputFor(CurrentField.Name);
			}
		}

		/// <summary>
		/// Stores the batch comment and then repeats the warehouse defaulting from
		/// BatchProceedAsync; any exception is logged and shown after the try block ends.
		/// </summary>
		public override async Task BatchCommentProceedAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				// CurrentBatchComment is copied as BatchComment into each quantity and serial line
				// written for this batch.
				CurrentField.Value = CurrentBatchComment = DesktopClient.activeTextBox.Text.Trim();
				DesktopClient.PlaySuccess();


				CurrentField = this.GetField("WarehouseFrom");

				CurrentField.Value = DeviceSettings.DefaultWarehouseERPCode;
				DesktopClient.ActivateInputFor(CurrentField.Name);

				this.GetField("WarehouseFrom").Value = DeviceSettings.CurrentWarehouseCode = DeviceSettings.DefaultWarehouseERPCode.NullToEmptyString();

				if (!string.IsNullOrEmpty(DeviceSettings.CurrentWarehouseCode))
				{
					if (DesktopClient.activeTextBox != null)
					{
						DesktopClient.activeTextBox.Text = DeviceSettings.CurrentWarehouseCode;
						CurrentField = this.GetField("WarehouseFrom");
						if (DeviceSettings.CurrentProfile.Warehouses.Count == 1)
							WarehouseFromProceed();
					}
					else
					{
						this.WarehousePreconditionValidator();
					}
				}

				if (CurrentField != null)
					DesktopClient.ActivateInputFor(CurrentField.Name);
			}
			catch (Exception e)
			{
				// The message is only recorded here; the dialog is shown after the try/catch so
				// one path handles all failures.
				LogWriterClass.WriteLog("TransfersApplication - BatchCommentProceedAsync", string.Format("Error raised: {0}", e.Message));

				bPopMsg = true;
				strMsg = e.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Error raised: {0}", strMsg), false, false, false);
			}
		}

		/// <summary>
		/// Lists the current company's batches from the server, keeps those matching the typed
		/// filter, sorts them by number, and feeds the choice back into BatchProceedAsync as if it
		/// had been typed.
		/// </summary>
		public override async Task BatchLookupAsync()
		{
			// Get input text
			var strFilter = DesktopClient.activeTextBox.FilterText.Trim();

			var batchlist = from s in (await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.BatchNumber>>(String.Format("{0}{1}", "IMRcptItem/IMBatchLookup?companyCode=", DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()), "", true)).RecordList


							where s.BatchNo.ContainsOrStartsWith(strFilter)
							orderby s.BatchNo
							select new { BatchNo = s.BatchNo, Comment = s.Comment };

			object batch = await DesktopClient.ShowLookupAsync("Batch Lookup", null, batchlist.ToSortedBindingList());

			if (batch != null)
			{
				// The lookup returns the anonymous row, so dynamic is used to read its BatchNo.
				DesktopClient.SetInputText((batch as dynamic).BatchNo);
				await this.BatchProceedAsync();
			}
		}

		/// <summary>
		/// Asks the server for the next inventory batch number and, if one comes back, continues as
		/// BatchProceedAsync would for a new batch, but without the validation round trip.
		/// </summary>
		public override async Task BatchNextAsync()
		{
			var response = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>(String.Format("SalesOrderCommon/GetNextBatchNo?moduleCode={0}&companyCode={1}", DeviceSettings.BatchModuleCode.Inventory, DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()), "", true);

			// A null response is treated as a communication failure and the prompt is left
			// unchanged.
			if (response == null)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false, false, false);
				return;
			}

			if (!string.IsNullOrEmpty(response.StringValue))
			{
				this.BatchNo = CurrentField.Value = response.StringValue;
				DesktopClient.SetInputText(this.BatchNo);

				// With the batch-description option the comment prompt comes next; otherwise the
				// default warehouse is applied here.
				if (DeviceSettings.CurrentProfile.HasOptionKey("TRA_COLLECT_BATCH_DESCRIPTION"))
				{
					CurrentField = this.GetField("BatchComment");
					CurrentField.ReadOnly = false;
					DesktopClient.ActivateInputFor(CurrentField.Name);
				}
				else
				{
					// Same default-warehouse handling as in BatchProceedAsync, except that the
					// proceed and validator calls are awaited here.
					this.GetField("WarehouseFrom").Value = DeviceSettings.CurrentWarehouseCode = DeviceSettings.DefaultWarehouseERPCode.NullToEmptyString();

					if (!string.IsNullOrEmpty(DeviceSettings.CurrentWarehouseCode))
					{
						if (DesktopClient.activeTextBox != null)
						{
							DesktopClient.activeTextBox.Text = DeviceSettings.CurrentWarehouseCode;
							CurrentField = this.GetField("WarehouseFrom");
							if (DeviceSettings.CurrentProfile.Warehouses.Count == 1)
								await this.WarehouseFromProceedAsync();
						}
						else
						{
							await this.WarehousePreconditionValidatorAsync();
						}
					}
					if (CurrentField != null)
						DesktopClient.ActivateInputFor(CurrentField.Name);
				}
			}
			else if (!string.IsNullOrEmpty(response.ErrorDescription))
			{
				await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
				return;
			}
			// Reached when the server returned neither a number nor an error, so focus simply
			// returns to the current prompt.
			DesktopClient.ActivateInputFor(CurrentField.Name);
		}

		/// <summary>
		/// Resolves the typed warehouse against the user's warehouse list, shows it as "code | (MB)
		/// description", then prepares the Item prompt and moves on through
		/// WarehousePreconditionValidatorAsync.
		/// </summary>
		public override async Task WarehouseFromProceedAsync()
		{
			DesktopClient.Announce(true);

			// The match is exact and case-sensitive on the trimmed ERP code: first the input text,
			// then the raw text box as a fallback.
			var fromWarehouse = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.ERPCode == DesktopClient.GetInputText().Trim());

			if (fromWarehouse == null)
				fromWarehouse = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.ERPCode == DesktopClient.activeTextBox.Text.Trim());

			if (fromWarehouse != null)
			{
				DeviceSettings.CurrentWarehouseCode = CurrentField.Value = fromWarehouse.ERPCode;
				// Only reachable when a listed warehouse has an empty ERP code.
				if (string.IsNullOrEmpty(DeviceSettings.CurrentWarehouseCode))
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Please select or type valid warehouse.", false, false, false);
					DesktopClient.ActivateInputFor(CurrentField.Name);
					return;
				}

				DesktopClient.PlaySuccess();

				// For example, code "01", multibin, description "Main" gives "01 | (MB) Main"; a
				// non-multibin warehouse drops the "(MB) " part.
				CurrentField.Text = string.Format("{0} | {1}{2}", fromWarehouse.ERPCode, fromWarehouse.IsMultiBin ? "(MB) " : "", fromWarehouse.Description);
				DesktopClient.SetInputText(CurrentField.Text.Trim());

				await System.Threading.Tasks.Task.Delay(100);
				// Pallet setup runs without taking focus. It compares the source with
				// CurrentWarehouseToCode, which may still hold an earlier value here, so
				// WarehouseToProceedAsync runs it again once the destination is known.
				await SetupPalletUseAsync(setfocus : false);
				await System.Threading.Tasks.Task.Delay(100);
				// The validator either completes a single-warehouse setup or, when WarehouseFrom
				// holds a value, moves focus to WarehouseTo.
				await WarehousePreconditionValidatorAsync();
			}
			else
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "Please select or type valid warehouse.", false, false, false);
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
		}

		/// <summary>
		/// Resolves the destination warehouse, rejects a same-warehouse move when the source has no
		/// bins, then sets up the Item prompt and field order and sends focus to the first bin or
		/// item prompt.
		/// </summary>
		public override async Task WarehouseToProceedAsync()
		{
			DesktopClient.Announce(true);

			var toWarehouse = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.ERPCode == DesktopClient.GetInputText().Trim());

			if (toWarehouse == null)
				toWarehouse = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.ERPCode == DesktopClient.activeTextBox.Text.Trim());

			if (toWarehouse != null)
			{
				// A non-multibin source cannot also be the destination, because a move inside it
				// has no bins to move between; the same rule hides it in WarehouseToLookupAsync.
				if (!DeviceSettings.CurrentWarehouse.IsMultiBin && toWarehouse.ERPCode == DeviceSettings.CurrentWarehouseCode)
				{
					await DesktopClient.ShowMessageBoxAsync("Invalid Warehouse Selection", string.Format("You cannot choose warehouse {0} because this warehouse is not a multibin warehouse and it is the same one as the selected from warehouse.", DeviceSettings.CurrentWarehouseCode.PadSingleAmpersandSign()), false, false, false);
					return;
				}

				DesktopClient.PlaySuccess();
				CurrentWarehouseToERPCode = CurrentField.Value = toWarehouse.ERPCode;
				// DeviceSettings.CurrentWarehouseToCode is what later validation, lookups and
				// PopulateTrxItem lines read.
				DeviceSettings.CurrentWarehouseToCode = CurrentField.Value;
				CurrentField.Text = string.Format("{0} | {1}{2}", toWarehouse.ERPCode, toWarehouse.IsMultiBin ? "(MB) " : "", toWarehouse.Description);
				CurrentField.Text = string.Format("{0} {1}", toWarehouse.ERPCode, toWarehouse.IsMultiBin ? " | (MB)" : "");
				DesktopClient.SetInputText(CurrentField.Text.Trim());

				// For setups other than HasCalratro or HasVelbeno, the pallet field choice is
				// redone now that both warehouses are known, and a Submit action is added to the
				// current Item prompt.
				if (!DeviceSettings.HasCalratro && !DeviceSettings.HasVelbeno)
				{
					await SetupPalletUseAsync(setfocus : true);
					// Any existing Submit is removed first, so picking the destination again does
					// not add a second one. Insert at index 2 needs the list to already hold at
					// least two actions, or List.Insert throws.
					this.GetField("Item").Actions.RemoveAll(a => a.Name.NullToEmptyString().Contains("Submit"));
					this.GetField("Item").Actions.Insert(2, new FieldAction("Submit", Properties.Resources.Tool_Submit, Post, "Send"));
				}
				// Puts BinFrom and BinTo before Item in bin-first mode, so the prompt order
				// matches the focus chosen below.
				this.RearrangeItemBinFields();
				await System.Threading.Tasks.Task.Delay(300);
				if (AllowInventoryTransfersBinFirst)
				{ // go straight to the bin from
					DesktopClient.ActivateInputFor("BinFrom");
				}
				else
				{
					DesktopClient.ActivateInputFor("Item");
				}
			}
			else
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "Please select or type valid warehouse.", false, false, false);
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
		}

		/// <summary>
		/// Lists all of the user's warehouses matching the filter and feeds the choice into
		/// WarehouseFromProceedAsync; cancelling returns focus to the prompt.
		/// </summary>
		public override async Task WarehouseFromLookupAsync()
		{
			var strFilter = DesktopClient.activeTextBox.FilterText.Trim();

			var warehouselist = from s in DeviceSettings.UserWarehouses

								where s.ERPCode.ContainsOrStartsWith(strFilter)

								select new { Warehouse = s.ERPCode, Description = s.Description };

			object warehouse = await DesktopClient.ShowLookupAsync("Warehouse Lookup", null, warehouselist.ToSortedBindingList());

			if (warehouse != null)
			{
				DesktopClient.SetInputText((warehouse as dynamic).Warehouse);
				await this.WarehouseFromProceedAsync();
			}
			else
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
		}

		/// <summary>
		/// Lists destination warehouses the same way, and the choice goes through
		/// WarehouseToProceed.
		/// </summary>
		public override async Task WarehouseToLookupAsync()
		{
			var strFilter = DesktopClient.activeTextBox.FilterText.Trim();

			var warehouselist = from s in DeviceSettings.UserWarehouses

								where s.ERPCode.ContainsOrStartsWith(strFilter)
								select new { Warehouse = s.ERPCode, Description = s.Description };

			// When the source is not multibin, the source itself is left out, matching the
			// rejection in WarehouseToProceedAsync.
			if (!DeviceSettings.CurrentWarehouse.IsMultiBin)
				warehouselist = from w in warehouselist
								where w.Warehouse != DeviceSettings.CurrentWarehouseCode
								select w;

			object warehouse = await DesktopClient.ShowLookupAsync("Warehouse Lookup", null, warehouselist.ToSortedBindingList());

			if (warehouse != null)
			{
				DesktopClient.SetInputText((warehouse as dynamic).Warehouse);
				this.WarehouseToProceed();
			}
			else
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
		}

		/// <summary>
		/// Resolves a scanned or typed item (GS1, local alias, multi-item alias), validates it on
		/// the server, caches the barcode as an alias, checks pallet membership and stock, records
		/// primary bins, then moves to the UOM step. A scan-each fast path can post the line
		/// directly and skip the quantity prompt.
		/// </summary>
		public override async Task ItemProceedAsync()
		{
			// bIsValidating acts as a busy flag shared with BinFromProceedAsync: a second call
			// waits in 500 ms steps until it is cleared. Each return below therefore resets it, or
			// later item and bin scans would wait indefinitely.
			if (this.bIsValidating)
			{
				while (bIsValidating)
					await Task.Delay(500);
			}

			this.bIsValidating = true;
			DesktopClient.Announce(true);
			// Lot state is reset for each new item. The source bin is kept only when the profile
			// is bin-first, because there the bin was chosen before the item.
			CurrentLotCode = null;
			if (!DeviceSettings.CurrentProfile.AllowInventoryTransfersBinFirst)
				CurrentBinCode = null;



			// When GS1 parsing succeeds, the item code replaces the raw barcode in the text box
			// and the barcode's lot is kept; a failed parse sets GS1Barcode back to null, so later
			// steps ignore it.
			string strBarcode = DesktopClient.activeTextBox.Text.Trim();
			GS1Barcode = null;
			if (DeviceSettings.HasGS1Barcode)
			{
				GS1Barcode = new GS1Barcode(strBarcode);
				if (GS1Barcode.ParseItemStatusOK)
				{
					strBarcode = DesktopClient.activeTextBox.Text = GS1Barcode.ItemCode;
					CurrentLotCode = GS1Barcode.LotCode;
				}
				else
					GS1Barcode = null;
			}
			CurrentField.Value = strBarcode;

			// Validate item alias
			var itemalias = ItemsAndAliasesRepository.Find(strBarcode);
			// A local alias hit puts the real item code in the box and sets the barcode to the
			// marker "*^RESOLVED^*", which is then sent as aliasItemCode. The marker is
			// overwritten below, once the item validates, by the alias number or description.
			if (itemalias != null)
			{
				CurrentField.Value = DesktopClient.activeTextBox.Text = itemalias.ItemCode;
				CurrentAliasCode = itemalias.AliasItemNo;
				strBarcode = "*^RESOLVED^*";
			}
			else if (DeviceSettings.HasAliasListMultiItems)
			{
				// With multi-item aliases, a null result means the user cancelled and the scan is
				// abandoned; an empty string keeps the barcode as typed; any other value is the
				// chosen item code.
				var itemAlias = await this.GetAvailItems4Alias(strBarcode);
				if (itemAlias == null)
				{
					this.bIsValidating = false;
					DesktopClient.UnlockScreen();
					DesktopClient.ActivateInputFor(CurrentField.Name);
					return;
				}
				if (!itemAlias.Equals(string.Empty))
					DesktopClient.SetInputText(itemAlias);
				else
					DesktopClient.SetInputText(strBarcode);
			}

			this.GetField("Item").Value = DesktopClient.GetInputText().Trim();

			// When either side is multibin, both codes are sent joined by "|": from "01" to "02"
			// becomes "01|02".
			string warehouse = DeviceSettings.CurrentWarehouseCode;

			if (DeviceSettings.CurrentWarehouse.IsMultiBin || DeviceSettings.CurrentWarehouseTo.IsMultiBin)
				warehouse = string.Format("{0}|{1}", DeviceSettings.CurrentWarehouseCode, DeviceSettings.CurrentWarehouseToCode);

			var response = new DataAccess.Lookup<DataAccess.ItemInfoSet>();
			bool bValidated = false;
			string strUrl = string.Empty;

			// The scan-each fast path needs the server version check to pass, scan-each-item to be
			// on, and neither warehouse to be multibin. PostTrxScanEachItem posts a line of Qty 1
			// for the scan.
			if (DesktopClient.ConnectItVersion() >= 17.06121 && ScanEachItem && !DeviceSettings.CurrentWarehouse.IsMultiBin && !DeviceSettings.CurrentWarehouseTo.IsMultiBin)
			{
				var scanEachResult = await PostTrxScanEachItem(DesktopClient.GetInputText(), strBarcode);
				// On success no quantity prompt is needed: the item is set, the scanned count is
				// recorded, and QuantitySerialProceedAsync moves on to the next scan.
				if (scanEachResult.BooleanValue)
				{
					DesktopClient.PlaySuccess();
					CurrentItem = scanEachResult.RecordList[0];

					if (itemalias != null)
					{
						CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
						CurrentItem.AliasDescription = itemalias.AliasItemDesc;
						strBarcode = itemalias.UDF_Alias_Qty > 1 ? itemalias.AliasItemDesc.NullToEmptyString() : itemalias.AliasItemNo.NullToEmptyString();
					}
					else
					{
						var scanEachAlias = new ItemWithAlias
						{
							ItemCode = CurrentItem.ItemCode,
							CompanyCode = DeviceSettings.CurrentCompanyCode,
							ItemCodeDesc = CurrentItem.ItemCodeDesc,
							Valuation = CurrentItem.Valuation,
							AliasItemNo = strBarcode,
							AliasItemDesc = CurrentItem.AliasDescription,
							UDF_Alias_Qty = CurrentItem.AliasQty
						};
						// The cache key joins item, alias and company with "||", for example
						// "WID||UPC123||ABC", so the next scan of that barcode resolves from the
						// local repository.
						scanEachAlias.ID = string.Format("{0}||{1}||{2}", scanEachAlias.ItemCode, scanEachAlias.AliasItemNo.NullToEmptyString(), scanEachAlias.CompanyCode);
						ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias> { scanEachAlias });
					}

					SetCurrentItem(CurrentItem);
					CurrentItem.QtyScanned = scanEachResult.DecimalValue;
					// QtyScanned is kept one below the server's count: a DecimalValue of 3 sets it
					// to 2.
					QtyScanned = (int)CurrentItem.QtyScanned - 1;
					this.bIsValidating = false;
					await this.QuantitySerialProceedAsync(CurrentItem);
					return;
				}

				// An unsuccessful scan-each result is still checked below: its records and error
				// are copied into the normal response, and bValidated skips the ValidateItem call.
				bValidated = true;
				response = new DataAccess.Lookup<DataAccess.ItemInfoSet>
				{
					RecordList = scanEachResult.RecordList,
					ErrorDescription = scanEachResult.ErrorDescription
				};
			}
			else
			{
				// Off a pallet, the transaction code switches to TransferOffPallet and the pallet
				// ID is sent. binCode is empty in bin-first mode with HasIgnoreInvQty, otherwise
				// it is the current bin. The deviceID slot carries the GS1 AdditionalId, or empty
				// when there is no GS1 barcode.
				strUrl = string.Format("IMTrx/ValidateItem?warehouseCode={0}&itemCode={1}&companyCode={2}&aliasItemCode={3}&deviceID={4}&tranCode={5}&palletId={6}&binCode={7}&lotSerialNo={8}",
					warehouse.ToUrlFriendly(),
					DesktopClient.activeTextBox.Text.Trim().ToUrlFriendly(),
					DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
					strBarcode.ToUrlFriendly(),
					GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId.ToUrlFriendly(),
					CurrentPallet != null ? ExtensionMethod.TransactionCode.TransferOffPallet : ExtensionMethod.TransactionCode.InventoryTransfers,
					CurrentPallet != null ? CurrentPallet.PalletID.ToUrlFriendly() : "",
					AllowInventoryTransfersBinFirst && DeviceSettings.HasIgnoreInvQty ? "" : CurrentBinCode.ToUrlFriendly(),
					CurrentLotCode.ToUrlFriendly());
			}

			if (!bValidated)
				response = await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.ItemInfoSet>>(strUrl, "Please wait. Validating Item...", true);

			// A null response means the request itself failed; the busy flag and screen lock are
			// released before returning.
			if (response == null) // no verification or error occurred
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating item.", false, false, false);
				this.bIsValidating = false;
				DesktopClient.UnlockScreen();
				return;
			}

			if (!response.ErrorDescription.IsNullOrEmpty())
			{
				await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
				this.bIsValidating = false;
				DesktopClient.UnlockScreen();
				return;
			}

			// An empty record list means the server knows no such item; focus goes back to Item
			// for another scan.
			if (response.RecordList.Count == 0)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "Item not found.", false, false, false);
				DesktopClient.UnlockScreen();
				this.bIsValidating = false;
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			// When the pallet's contents are cached, the item must be one of them; an empty pallet
			// list skips this check.
			if (CurrentPallet != null && CurrentPallet.PalletItems.Count > 0 && !CurrentPallet.PalletItems.Any(i => i.ItemCode.Equals(response.RecordList[0].ItemCode)))
			{
				await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Item {0} has not been found in Pallet {1}.", response.RecordList[0].ItemCode, CurrentPallet.PalletID), false, false, false);
				DesktopClient.UnlockScreen();
				CurrentField.Value = string.Empty;
				this.bIsValidating = false;
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			DesktopClient.PlaySuccess();

			// Validation was OK
			CurrentItem = response.RecordList[0];
			// A lot or serial that the server read from the barcode prefills Lot for valuation "5"
			// or Serial for valuation "6", and SetInputAfterBin later proceeds with it
			// automatically.
			if (!CurrentItem.ScannedLotSerialNo.IsNullOrEmpty())
			{
				if (CurrentItem.Valuation.NullToEmptyString() == "5")
					GetField("Lot").Value = CurrentItem.ScannedLotSerialNo;
				if (CurrentItem.Valuation.NullToEmptyString() == "6")
					GetField("Serial").Value = CurrentItem.ScannedLotSerialNo;
			}

			// The alias quantity and description replace the server's values; an alias with
			// UDF_Alias_Qty above 1 shows its description instead of its number as the barcode
			// text.
			if (itemalias != null)
			{
				CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
				CurrentItem.AliasDescription = itemalias.AliasItemDesc;
				strBarcode = itemalias.UDF_Alias_Qty > 1 ? itemalias.AliasItemDesc.NullToEmptyString() : itemalias.AliasItemNo.NullToEmptyString();
			}
			else
			{
				// Any other barcode is cached as an alias of the validated item, as in the
				// scan-each path above.
				var alias = new ItemWithAlias
				{
					ItemCode = CurrentItem.ItemCode,
					CompanyCode = DeviceSettings.CurrentCompanyCode,
					ItemCodeDesc = CurrentItem.ItemCodeDesc,
					Valuation = CurrentItem.Valuation,
					AliasItemNo = strBarcode,
					AliasItemDesc = CurrentItem.AliasDescription,
					UDF_Alias_Qty = CurrentItem.AliasQty
				};
				alias.ID = string.Format("{0}||{1}||{2}", alias.ItemCode, alias.AliasItemNo.NullToEmptyString(), alias.CompanyCode);
				ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias> { alias });
			}

			SetCurrentItem(CurrentItem);

			// With HasDM2Transfers the UOM step is prepared here as well as at the end of this
			// method, before on-hand is reduced below.
			if (DeviceSettings.HasDM2Transfers)
			{
				SetForUOM();
			}

			// The alias is kept only when the scan differs from the item code: scanning "UPC123"
			// for item "WID" sets CurrentAliasCode to "UPC123".
			if (!strBarcode.Equals(CurrentItem.ItemCode))
				CurrentAliasCode = strBarcode;
			else
				CurrentAliasCode = string.Empty;

			// Items whose product line disables multibin cannot be moved between bins of the same
			// warehouse.
			if (CurrentItem.MultiBinDisabled && DeviceSettings.CurrentWarehouse == DeviceSettings.CurrentWarehouseTo)
			{
				await DesktopClient.ShowMessageBoxAsync("Invalid Item Selection", string.Format("You cannot do a bin move with this item because this item's Product Line has MultiBin disabled."), false, false, false);
				bIsValidating = false;
				return;
			}

			// Primary bins are cleared so values from a previous item cannot leak into this one's
			// lookups or defaults.
			PrimaryBinFrom = string.Empty;
			PrimaryBinTo = string.Empty;

			CurrentField.Value = CurrentItem.ItemCode;
			GetField("ItemDescription").Value = CurrentItem.ItemCodeDesc;
			GetField("ItemDescription").Visible = true;

			// Uses the raw profile flag, like the bin clearing above.
			if (!DeviceSettings.CurrentProfile.AllowInventoryTransfersBinFirst)
				CurrentBinToCode = "";

			// With HasDM2Transfers, stock on sales orders is not transferable: 10 on hand with 4
			// on SO leaves 6 available.
			if (DeviceSettings.HasDM2Transfers)
				CurrentItem.QuantityOnHand -= CurrentItem.QuantityOnSO;

			BinFromQuantity = CurrentItem.QuantityOnHand;

			QtyScanned = 0;
			QtyScannedEach = 0;

			// Unless HasIgnoreInvQty is set, zero or negative availability blocks the item, and
			// the message shows the quantities still unposted in the ERP and in the barcode
			// module.
			if (BinFromQuantity <= 0 && !DeviceSettings.HasIgnoreInvQty)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", string.Format("You are trying to transfer item {0}, but there is only {1} available.\nThis item currently has unposted quantity:\nSage's Transaction entry has quantity of {2} unposted.\nBarcode module has quantity of {3} unposted.",
					CurrentItem.ItemCode, BinFromQuantity.ToString(DeviceSettings.DigitPattern), CurrentItem.QuantityUnpostedInSage.ToString(DeviceSettings.DigitPattern), CurrentItem.QuantityCollected.ToString(DeviceSettings.DigitPattern)), false, false, false);
				DesktopClient.UnlockScreen();

				GetField("ItemDescription").Value = string.Empty;
				GetField("ItemDescription").Visible = false;

				CurrentField.Value = string.Empty;
				DesktopClient.ActivateInputFor(CurrentField.Name);
				bIsValidating = false;
				return;
			}

			// "A01|B07" gives PrimaryBinFrom "A01" and PrimaryBinTo "B07"; "A01|" sets only the
			// from bin; a value without "|" leaves both empty.
			if (CurrentItem.WhseBinLocation.NullToEmptyString().Contains("|"))
			{
				var binLocations = CurrentItem.WhseBinLocation.ToString().Split('|');
				if (binLocations != null)
				{
					PrimaryBinFrom = binLocations[0];
					if (binLocations.Count() > 1 && !binLocations[1].IsNullOrEmpty())
						PrimaryBinTo = binLocations[1];
				}
			}

			// The busy flag is cleared before SetForUOM, because that step can chain into
			// BinFromProceedAsync, which waits on the same flag.
			this.bIsValidating = false;
			this.SetForUOM();
		}

		/// <summary>
		/// Item lookup: on a pallet it lists only the pallet's items; otherwise a paged
		/// ItemBindingService is used, filtered by the current bin in bin-first mode. The chosen
		/// item goes through ItemProceed.
		/// </summary>
		public override async Task ItemLookupAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				if (CurrentPallet != null)
				{
					await this.TransferOffPalletItemLookupAsync();
					return;
				}

				DesktopClient.LockScreen("Loading... Please wait", true);

				var stopwatch = Stopwatch.StartNew(); // create new timer

				string filterText = DesktopClient.activeTextBox.FilterText.Trim();

				Services.ItemBindingService _service;

				// In bin-first mode the bin is already known, so it is passed along to narrow the
				// list to items in that bin.
				if (AllowInventoryTransfersBinFirst)
					_service = new Services.ItemBindingService(filterText, DeviceSettings.CurrentWarehouseCode, (int)ExtensionMethod.TransactionCode.InventoryTransfers, CurrentBinCode);
				else
					_service = new Services.ItemBindingService(filterText, DeviceSettings.CurrentWarehouseCode, (int)ExtensionMethod.TransactionCode.InventoryTransfers);

				await _service.LoadQueuedPages();

				DesktopClient.UnlockScreen(); // load preview

				stopwatch.Stop(); // stop timer since binding is setup

				// Only the time to prepare the paged binding is logged, not the time the user
				// spends in the lookup.
				LogWriterClass.WriteLog("ItemAlias-ItemLookup", string.Format("Time to load items: {0}ms", stopwatch.ElapsedMilliseconds));

				var selectedItem = await DesktopClient.ShowBoundItemLookupAsync("Item Lookup", _service);

				if (selectedItem != null)
				{
					DesktopClient.SetInputText(selectedItem.ItemCode);
					this.ItemProceed();
				}
				else
				{
					DesktopClient.ActivateInputFor(CurrentField.Name);
				}
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("TransfersApplication.ItemLookup", string.Format("Error raised: {0}", ex.Message));

				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title, strMsg, false, false, false);
			}
		}

		/// <summary>
		/// Lists the current item's units of measure that match the filter and feeds the choice
		/// into UOMProceedAsync.
		/// </summary>
		public override async Task UOMLookupAsync()
		{
			// Get input text
			var strFilter = DesktopClient.activeTextBox.FilterText.Trim();

			var uomlist = from s in CurrentItem.UOMList

						  where s.UOM.ContainsOrStartsWith(strFilter)

						  select new { UnitOfMeasure = s.UOM, UOM_Type = s.UOMType.ToString() };

			object UOM = await DesktopClient.ShowLookupAsync("UOM Lookup", null, uomlist.ToSortedBindingList());

			if (UOM != null)
			{
				DesktopClient.SetInputText((UOM as dynamic).UnitOfMeasure);
				await this.UOMProceedAsync();
			}
		}

		/// <summary>
		/// Accepts a unit only if it is in the item's UOM list, then goes to SO number
		/// (WH_SYTEVIA), comment (WH_TRANSFERSCOMMENT) or the bin step. Here the SO prompt is not
		/// limited to same-warehouse moves, unlike in SetForUOM.
		/// </summary>
		public override async Task UOMProceedAsync()
		{
			DesktopClient.Announce(true);

			// The match is exact and case-sensitive against the trimmed input.
			this._CurrentUOM = CurrentItem.UOMList.Find(uom => uom.UOM.Equals(DesktopClient.activeTextBox.Text.Trim()));
			if (this._CurrentUOM == null)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "Incorrect Unit Of Measure entered.", false, false, false);
				CurrentField.Value = string.Empty;
				return;
			}
			// PopulateConversion is set from the unit's own conversion factor each time a unit is
			// chosen.
			this._CurrentUOM.PopulateConversion = this._CurrentUOM.ConversionFactor;

			DesktopClient.PlaySuccess();

			this.CurrentUOM = CurrentField.Value = CurrentField.Text = _CurrentUOM.UOM;

			if (DeviceSettings.HasModKey("WH_SYTEVIA"))
			{
				CurrentField = this.GetField("SO_NUM");
				DesktopClient.ActivateInputFor(CurrentField);
			}
			else if (DeviceSettings.HasModKey("WH_TRANSFERSCOMMENT"))
			{
				CurrentField = this.GetField("Comment");
				CurrentField.Visible = true;
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
			else
			{
				await this.SetForBinAsync();
			}
		}

		/// <summary>
		/// Lists source bins holding stock. Same-warehouse moves use the allocation-aware query and
		/// show allocated quantity; a pallet narrows the list to the pallet's bin. Quantities are
		/// shown in the current unit.
		/// </summary>
		public override async Task BinFromLookupAsync()
		{
			DesktopClient.LockScreen("Loading... Please wait", true);

			string strFilter = DesktopClient.activeTextBox.FilterText.Trim();
			var response = new DataAccess.Lookup<DataAccess.BinLookupMicro>();



			// In bin-first mode no item or pallet applies yet, so both are cleared and the query
			// covers every item in the warehouse.
			if (AllowInventoryTransfersBinFirst)
			{
				// The bin is scanned before the item, so there is no current item at this point.
				CurrentItem = null;
				CurrentPallet = null;
			}

			string lotNumber = CurrentItem == null ? "" : CurrentItem.ScannedLotSerialNo.NullToEmptyString();

			// Under HasBrilelix, a lot from the GS1 barcode replaces the lot read from the item.
			if ((DeviceSettings.HasBrilelix && GS1Barcode != null && !GS1Barcode.LotCode.IsNullOrEmpty()))
				lotNumber = GS1Barcode.LotCode;

			if (DeviceSettings.CurrentWarehouseCode == DeviceSettings.CurrentWarehouseToCode)
			{
				response = await _imTrxService.GetBinFromWithAllocationsAsync(DeviceSettings.CurrentWarehouseCode, CurrentItem == null ? "" : CurrentItem.ItemCode, CurrentPallet == null, lotNumber);
			}
			else
			{
				if (CurrentPallet == null)
					response = await _imTrxService.GetBinFromAsync(DeviceSettings.CurrentWarehouseCode, CurrentItem == null ? "" : CurrentItem.ItemCode, ExtensionMethod.TransactionCode.InventoryTransfers, lotNumber);
				else
					response = await _imTrxService.GetBinFromAsync(DeviceSettings.CurrentWarehouseCode, CurrentItem == null ? "" : CurrentItem.ItemCode, ExtensionMethod.TransactionCode.TransferOffPallet, "");
			}


			if (!response.RecordList.Any())
			{
				await DesktopClient.ShowMessageBoxAsync("No Bin Locations", "There are no bin locations that contain a quantity of this item for transfer.", false, false, false);
				DesktopClient.ActivateInputFor("BinFrom");
				DesktopClient.UnlockScreen();
				return;
			}

			DesktopClient.UnlockScreen();

			// Without a chosen unit, a standard unit with factor 1 is assumed, so the divisions
			// below leave quantities unchanged.
			if (_CurrentUOM == null)
				_CurrentUOM = new DataAccess.UnitOfMeasure() { UOM = CurrentUOM, UOMType = DataAccess.UnitOfMeasure.Type.Standard, ConversionFactor = 1 };


			// Quantities are shown in the current unit: 24 on hand with a factor of 12 shows "Qty
			// Available: 2".
			IEnumerable<dynamic> binlist = from s in response.RecordList

										   where s.BinID.ContainsOrStartsWith(strFilter)

										   select new
										   {
											   Bin = s.BinID,
											   Info = string.Format("Qty Available: {0}", (s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern))
										   };

			// The default list is replaced in two cases: a same-warehouse move without a pallet
			// adds the allocated quantity, and a pallet keeps only rows in the pallet's bin.
			if (CurrentPallet == null)
			{
				if (DeviceSettings.CurrentWarehouseCode == DeviceSettings.CurrentWarehouseToCode)
				{
					binlist = from s in response.RecordList

							  where s.BinID.ContainsOrStartsWith(strFilter)

							  select new
							  {
								  Bin = s.BinID,
								  Info = string.Format("Qty Available: {0}\nQty Allocated: {1}",
																					   (s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern),
																					   (s.QtyAllocated / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern))
							  };
				}

			}
			else
			{
				binlist = from s in response.RecordList

						  where s.BinID.ContainsOrStartsWith(strFilter) && s.BinID.Equals(CurrentPallet.BinLocation)

						  select new
						  {
							  Bin = s.BinID,
							  Info = string.Format("Qty Available: {0}", (s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern))
						  };


				if (DeviceSettings.CurrentWarehouseCode == DeviceSettings.CurrentWarehouseToCode)
				{
					binlist = from s in response.RecordList

							  where s.BinID.ContainsOrStartsWith(strFilter) && s.BinID.Equals(CurrentPallet.BinLocation)

							  select new
							  {
								  Bin = s.BinID,
								  Info = string.Format("Qty Available: {0}\nQty Allocated: {1}",
																					   (s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern),
																					   (s.QtyAllocated / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern))
							  };
				}


			}

			string subTitle = string.Empty;

			// The primary source bin is shown as a hint only when the source is multibin and the
			// item has one.
			if (DeviceSettings.CurrentWarehouse.IsMultiBin && !string.IsNullOrEmpty(PrimaryBinFrom))
			{
				subTitle = string.Format("Warehouse: {0}\nPrimary Bin: {1}", DeviceSettings.CurrentWarehouseCode, PrimaryBinFrom);
			}

			object bin = await DesktopClient.ShowLookupAsync("Bin From Lookup", subTitle, binlist.ToSortedBindingList());

			if (bin != null)
			{
				DesktopClient.SetInputText((bin as dynamic).Bin);
				await this.BinFromProceedAsync();
			}
		}

		/// <summary>
		/// The paged lookup is used only when the server version check passes and the app is in
		/// live mode; otherwise the list lookup runs. Neither task is awaited here.
		/// </summary>
		public void BinToLookup()
		{
			if (DesktopClient.ConnectItVersion() >= 18.1101 && DesktopClient.AppHeaderModel.IsLiveMode) {
				BinToPagedLookupAsync();
			}
			else {
				BinToLookupAsync();
			}
		}

		/// <summary>
		/// Lists destination bins for the current item, those with stock first, then by bin ID,
		/// hiding the source bin on same-warehouse moves; the chosen bin goes through
		/// BinToProceedAsync.
		/// </summary>
		public override async Task BinToLookupAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				if (_CurrentUOM == null)
					_CurrentUOM = new DataAccess.UnitOfMeasure() { UOM = CurrentUOM, UOMType = DataAccess.UnitOfMeasure.Type.Standard, ConversionFactor = 1 };

				string strFilter = DesktopClient.activeTextBox.FilterText.Trim();
				DesktopClient.LockScreen("Loading... Please wait", true);
				var response = (await _imTrxService.GetBinToAsync(DeviceSettings.CurrentWarehouseToCode, DeviceSettings.CurrentWarehouseCode, CurrentBinCode, CurrentItem == null ? string.Empty : CurrentItem.ItemCode)).RecordList;

				// false sorts before true, so descending on QtyOnHand != 0 puts stocked bins
				// first: C3 (5), A1 (0), B2 (0) becomes C3, A1, B2.
				IEnumerable<dynamic> binlist = from b in response.OrderByDescending(x => x.QtyOnHand != decimal.Zero).ThenBy(x => x.BinID)

											   where b.BinID.ContainsOrStartsWith(strFilter)

											   select new
											   {
												   // The quantity text is left empty when there is no
												   // item or the bin holds none of it.
												   Bin = b.BinID,
												   Info = string.Format("{0}", (CurrentItem == null || CurrentItem.ItemCode.IsNullOrEmpty() || b.QtyOnHand == decimal.Zero) ? "" : string.Format("Qty On Hand: {0}", (b.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)))
											   };

				DesktopClient.UnlockScreen();

				if (DeviceSettings.CurrentWarehouseCode.Equals(DeviceSettings.CurrentWarehouseToCode))
				{//fix for FR1-583-0026586. user sees bin being transferred from as valid listing
					// Within one warehouse, the bin being transferred from is not offered as a
					// destination.
					binlist = binlist.ToList().Where(b => !b.Bin.Equals(CurrentBinCode));
				}

				string subTitle = string.Empty;

				if (DeviceSettings.CurrentWarehouse.IsMultiBin && !string.IsNullOrEmpty(PrimaryBinTo))
				{
					subTitle = string.Format("Primary Bin: {0}", PrimaryBinTo);
				}

				var bin = await DesktopClient.ShowLookupAsync("Bin To Lookup", subTitle, binlist.ToSortedBindingList());

				if (bin != null)
				{
					DesktopClient.SetInputText((bin as dynamic).Bin);
					await this.BinToProceedAsync();
				}
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("TransfersApplication.BinToLookupAsync", string.Format("Error raised: {0}", ex.Message));

				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title, strMsg, false, false, false);
			}
		}

		/// <summary>
		/// Paged variant of the bin-to lookup. The service gets both warehouses, the source bin,
		/// the item, the conversion factor and the filter; the chosen bin goes through
		/// BinToProceed.
		/// </summary>
		public async virtual Task BinToPagedLookupAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				if (_CurrentUOM == null)
					_CurrentUOM = new DataAccess.UnitOfMeasure() { UOM = CurrentUOM, UOMType = DataAccess.UnitOfMeasure.Type.Standard, ConversionFactor = 1 };

				DesktopClient.LockScreen("Loading... Please wait", true);

				var stopwatch = Stopwatch.StartNew(); // create new timer

				string filterText = DesktopClient.activeTextBox.FilterText.Trim();

				var _service = new Services.BinBindingService(DeviceSettings.CurrentWarehouseToCode, DeviceSettings.CurrentWarehouseCode, CurrentBinCode, CurrentItem == null ? string.Empty : CurrentItem.ItemCode, _CurrentUOM.ConversionFactor, filterText, (int)ExtensionMethod.TransactionCode.InventoryTransfers, string.Empty);

				await _service.LoadQueuedPages();

				DesktopClient.UnlockScreen(); // load preview

				stopwatch.Stop(); // stop timer since binding is setup

				LogWriterClass.WriteLog("TransfersApplication.BinToPagedLookupAsync", string.Format("Time to load bins: {0}ms", stopwatch.ElapsedMilliseconds));

				string subTitle = string.Empty;

				if (DeviceSettings.CurrentWarehouse.IsMultiBin && !string.IsNullOrEmpty(PrimaryBinTo))
				{
					subTitle = string.Format("Primary Bin: {0}", PrimaryBinTo);
				}

				var selectedBin = await DesktopClient.ShowBoundBinLookupAsync("Bin To Lookup", subTitle, _service);

				if (selectedBin != null)
				{
					DesktopClient.SetInputText(selectedBin.BinID);
					this.BinToProceed();
				}
				else
				{
					DesktopClient.ActivateInputFor(CurrentField.Name);
				}
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("TransfersApplication.BinToPagedLookupAsync", string.Format("Error raised: {0}", ex.Message));

				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title, strMsg, false, false, false);
			}
		}

		/// <summary>
		/// Validates the source bin, using the allocation-aware check for same-warehouse moves. The
		/// result sets the available quantity or starts the pallet and allocation confirmations,
		/// and focus moves to BinTo, Item or the lot, serial or quantity step.
		/// </summary>
		public override async Task BinFromProceedAsync()
		{
			// Waits on the same busy flag as ItemProceedAsync, so a bin scan cannot run while an
			// item validation is in progress.
			if (this.bIsValidating)
			{
				while (bIsValidating)
					await Task.Delay(500);
			}

			this.bIsValidating = true;
			DesktopClient.Announce(true);

			CurrentBinCode = CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
			DesktopClient.LockScreen("Please wait. Validating Bin From...", true);
			DataAccess.ResponseSet response = new DataAccess.ResponseSet();

			// In bin-first mode the bin comes before the item, so validation is done without one.
			if (AllowInventoryTransfersBinFirst)
			{
				// The bin is scanned before the item, so there is no current item at this point.
				CurrentItem = null;
			}

			string lotNumber = CurrentItem == null ? "" : CurrentItem.ScannedLotSerialNo.NullToEmptyString();

			// Only a same-warehouse move without a pallet sends the item's lot; every other branch
			// sends an empty lot.
			if (DeviceSettings.CurrentWarehouseCode == DeviceSettings.CurrentWarehouseToCode)
			{
				if (CurrentPallet == null) // no pallet... do not validate as pallet
					response = await _imTrxService.ValidateBinFromWithAllocationsAsync(DeviceSettings.CurrentWarehouseCode, CurrentBinCode, CurrentItem == null ? "" : CurrentItem.ItemCode, ExtensionMethod.TransactionCode.InventoryTransfers, lotNumber);
				else
					response = await _imTrxService.ValidateBinFromWithAllocationsAsync(DeviceSettings.CurrentWarehouseCode, CurrentBinCode, CurrentItem == null ? "" : CurrentItem.ItemCode, ExtensionMethod.TransactionCode.TransferOffPallet, "");
			}
			else
			{
				if (CurrentPallet == null)
					response = await _imTrxService.ValidateBinFromAsync(DeviceSettings.CurrentWarehouseCode, CurrentBinCode, CurrentItem == null ? "" : CurrentItem.ItemCode, ExtensionMethod.TransactionCode.InventoryTransfers, "");
				else
					response = await _imTrxService.ValidateBinFromAsync(DeviceSettings.CurrentWarehouseCode, CurrentBinCode, CurrentItem == null ? "" : CurrentItem.ItemCode, ExtensionMethod.TransactionCode.TransferOffPallet, "");
			}
			DesktopClient.UnlockScreen();
			// A false BooleanValue rejects the bin with the server's message and keeps focus on
			// BinFrom.
			if (!response.BooleanValue)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
				this.bIsValidating = false;
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			DesktopClient.PlaySuccess();
			// The busy flag is cleared before the next steps, which may reach lot or serial
			// validation.
			this.bIsValidating = false;

			// With HasEvvaNo on a same-warehouse move, POP takes the item's UDF_1 for warehouse
			// "000" or UDF_2 for "002" and is shown only when non-empty. CurrentField is then put
			// back, so the steps below continue from the bin prompt.
			if (DeviceSettings.CurrentWarehouseCode == DeviceSettings.CurrentWarehouseToCode && DeviceSettings.HasEvvaNo)
			{
				var prevField = CurrentField.Name;
				CurrentField = this.GetField("POP");
				CurrentField.Value = null;

				if (DeviceSettings.CurrentWarehouseCode == "000")
					CurrentField.Value = CurrentItem?.UDF_1;
				else if (DeviceSettings.CurrentWarehouseCode == "002")
					CurrentField.Value = CurrentItem?.UDF_2;

				CurrentField.Visible = !CurrentField.Value.IsNullOrEmpty();

				if (CurrentField.Visible == true)
					DesktopClient.ActivateInputFor(CurrentField);

				CurrentField = this.GetField(prevField);
			}

			// The same-warehouse response carries allocation data: DecimalValue is the allocated
			// quantity, Int32Value the pallet count (2 gives HasPallets true), and StringValue
			// "ALLOCATION" marks allocations.
			if (DeviceSettings.CurrentWarehouseCode == DeviceSettings.CurrentWarehouseToCode && !AllowInventoryTransfersBinFirst)
			{
				_BinFromAllocInfo = new DataAccess.BinAllocationInfo()
				{
					Bin = CurrentBinCode,
					AllocatedQty = response.DecimalValue,
					HasPallets = response.Int32Value > 0,
					PalletsNumber = response.Int32Value,
					HasAllocations = response.StringValue.Equals("ALLOCATION")
				};
			}
			else
			{
				_BinFromAllocInfo = null;
			}

			// Under HasVelbeno only pallets can start the confirmation path; allocations are
			// ignored.
			if (DeviceSettings.HasVelbeno && _BinFromAllocInfo != null) // Skip Alloc. process.
				_BinFromAllocInfo.HasAllocations = false;

			// Pallets are confirmed before allocations, and the answer goes to SetInputToBinTo. In
			// this branch BinFromQuantity is not replaced and the allocation info is kept, so
			// BinToProceedAsync later runs ProcessBinFromAllocationsAsync.
			if (_BinFromAllocInfo != null
				&& (_BinFromAllocInfo.HasPallets || _BinFromAllocInfo.HasAllocations))
			{
				if (_BinFromAllocInfo.HasPallets)
				{
					var result = await _BinFromAllocInfo.ConfirmTransferPallets();
					SetInputToBinTo(result);
				}
				else if (_BinFromAllocInfo.HasAllocations)
				{
					var result = await _BinFromAllocInfo.ConfirmTransferAllocations();
					SetInputToBinTo(result);
				}
			}
			else
			{
				// Plain path: the bin's quantity becomes the available amount, the counters and
				// destination bin are reset, and the allocation info is dropped, so BinTo leads to
				// the quantity step.
				BinFromQuantity = response.DecimalValue;
				QtyScanned = 0;
				QtyScannedEach = 0;
				_BinFromAllocInfo = null;
				CurrentBinToCode = string.Empty;
				if (DeviceSettings.CurrentWarehouseTo.IsMultiBin)
				{
					CurrentField = this.GetField("BinTo");

					// Under HasSymeNex the destination prompt is prefilled with the item's primary
					// bin-to.
					if (DeviceSettings.HasSymeNex)
					{
						CurrentField.Value = PrimaryBinTo;
					}

					DesktopClient.ActivateInputFor("BinTo");
				}
				else if (AllowInventoryTransfersBinFirst)
				{
					CurrentField = this.GetField("Item");
					DesktopClient.ActivateInputFor(CurrentField);
				}
				else
				{
					this.ProceedToLotSerialOrQuantity();
				}
			}
		}

		/// <summary>
		/// Validates the destination bin on the server and then either prepares the Item prompt
		/// (bin-first) or continues to allocation processing or the lot, serial or quantity step.
		/// Entry, failures and exit are logged to the server.
		/// </summary>
		public override async Task BinToProceedAsync()
		{
			await DesktopClient.SendDeviceLogToServer("Transfers", "BinToProceedAsync enter...");
			DesktopClient.Announce(true);

			CurrentBinToCode = CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

			// Moving to the same bin in the same warehouse is refused unless a pallet is involved.
			if (DeviceSettings.CurrentWarehouseCode == DeviceSettings.CurrentWarehouseToCode && CurrentBinCode == CurrentBinToCode && CurrentPallet == null)
			{
				await DesktopClient.ShowMessageBoxAsync("Invalid Bin To Selection", "You cannot transfer to the same bin that you are transferring out of.", false, false, false);
				DesktopClient.activeTextBox.Text = "";
				DesktopClient.SetInputText("");
				return;
			}

			DesktopClient.LockScreen("Please wait. Validating Bin To...", true);

			DataAccess.ResponseSet response = null;

			try
			{
				// Server exceptions are caught, logged locally and on the server, and reported as
				// a generic failure, leaving focus on BinTo.
				response = await _imTrxService.ValidateBinToAsync(DeviceSettings.CurrentWarehouseCode, DeviceSettings.CurrentWarehouseToCode, CurrentBinCode, CurrentBinToCode, CurrentItem == null ? string.Empty : CurrentItem.ItemCode, CurrentPallet != null);

				DesktopClient.UnlockScreen();

				if (!response.BooleanValue)
				{
					await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
					DesktopClient.ActivateInputFor(CurrentField.Name);
					return;
				}
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("Transfers.BinToProceedAsync", ex, "ValidatingVinToAsync call to server");
				await DesktopClient.SendDeviceLogToServer("Transfers.BinToProceedAsync", (ex.InnerException ?? ex).ToString());
				await DesktopClient.ShowMessageBoxAsync("Error", "Failed to validate the BinTo at the server", false, false, false);
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			DesktopClient.PlaySuccess();

			// Scan counters restart for each destination bin.
			QtyScanned = 0;
			QtyScannedEach = 0;

			// In bin-first mode both bins are now known, so pallet use is decided and the Item
			// prompt gets its Submit action before taking focus; errors here are only logged.
			if (AllowInventoryTransfersBinFirst)
			{
				try
				{
					await DesktopClient.SendDeviceLogToServer("Transfers", "Bin First enabled, going to set pallet use...");
					// after selecting the BinTo, call SetupPalletUse and then go to set the Item field
					await SetupPalletUseAsync(setfocus : false);
					await DesktopClient.SendDeviceLogToServer("Transfers", "Bin First enabled, after set pallet use. configuring Item prompt");

					this.GetField("Item").Actions.RemoveAll(a => a.Name.NullToEmptyString().Contains("Submit"));
					this.GetField("Item").Actions.Insert(2, new FieldAction("Submit", Properties.Resources.Tool_Submit, Post, "Send"));

					CurrentField = this.GetField("Item");
					DesktopClient.ActivateInputFor(CurrentField);
				}
				catch (Exception ex)
				{
					LogWriterClass.WriteErrorLog(ex);
				}
			}
			else
			{
				try
				{
					// A non-null allocation info means BinFromProceedAsync found allocations or
					// pallets that the user agreed to process.
					if (_BinFromAllocInfo == null)
						this.ProceedToLotSerialOrQuantity();
					else
						await this.ProcessBinFromAllocationsAsync();
				}
				catch (Exception ex)
				{
					LogWriterClass.WriteErrorLog("Transfers.BinToProceedAsync", ex, "ProceedToLotSerialOrQuantity or ProcessBinFromAllocationsAsync");
					await DesktopClient.SendDeviceLogToServer("Transfers.BinToProceedAsync", (ex.InnerException ?? ex).ToString());
				}
			}
			await DesktopClient.SendDeviceLogToServer("Transfers", "BinToProceedAsync finished");
		}

		/// <summary>
		/// Validates a lot for the current item and bin, checking that it is on the pallet when off
		/// a pallet. It records expiry and lot quantity, then fills the quantity from GS1 where
		/// configured or waits for the user.
		/// </summary>
		public override async Task LotProceedAsync()
		{
			DesktopClient.Announce(true);

			CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
			CurrentLotCode = CurrentField.Value;

			DataAccess.ResponseSet res = new DataAccess.ResponseSet();

			// Without a pallet, no transaction code or pallet ID is sent, so a lot tied to a
			// pallet is still accepted; with a pallet, both are sent so the lot must exist on it.
			if (CurrentPallet == null)
			{
				//validate without pallet info to override 'must be tied to pallet' error
				res = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>(
					string.Format("IMTrx/ValidateLotSerial?warehouseCode={0}&itemCode={1}&binCode={2}&lotSerialNo={3}&companyCode={4}",
						DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
						CurrentItem.ItemCode.ToUrlFriendly(),
						CurrentBinCode.ToUrlFriendly(),
						CurrentLotCode.ToUrlFriendly(),
						DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
						"Please wait. Validating Lot number..",
						true
						);
			}
			else
			{
				//validate with pallet info to ensure it exists on the pallet
				res = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>(
					string.Format("IMTrx/ValidateLotSerial?warehouseCode={0}&itemCode={1}&binCode={2}&lotSerialNo={3}&tranCode={4}&companyCode={5}&palletID={6}",
						DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
						CurrentItem.ItemCode.ToUrlFriendly(),
						CurrentBinCode.ToUrlFriendly(),
						CurrentLotCode.ToUrlFriendly(),
						ExtensionMethod.TransactionCode.TransferOffPallet,
						DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
						CurrentPallet.PalletID.ToUrlFriendly()),
						"Please wait. Validating Lot number..",
						true
						);
			}

			if (!string.IsNullOrEmpty(res.ErrorDescription))
			{
				await DesktopClient.ShowMessageBoxAsync("Error", res.ErrorDescription, false, false, false);
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			// The busy flag is cleared even though this method did not set it.
			this.bIsValidating = false;
			// The server's expiry date is stored, and a missing date may be collected by
			// CheckForMissingExpirationDateAsync; false clears the lot and keeps focus here.
			this._ExpirationDate = CurrentItem.ExpirationDate = res.DateTimeNullable;
			if (await CheckForMissingExpirationDateAsync())
				CurrentItem.ExpirationDate = this._ExpirationDate;
			else
			{
				DesktopClient.SetInputText(String.Empty);
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			DesktopClient.PlaySuccess();
			if (fieldQtyAvailable != null)
				GetField("QtyAvailable").Visible = false;
			// Available quantity is shown in the current unit: a lot with 48 units and a factor of
			// 12 shows 4.
			if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersShowQtyAvailable)
			{
				GetField("QtyAvailable").Value = (res.DecimalValue / this._CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
				GetField("QtyAvailable").Visible = true;
			}

			CurrentField = this.GetField("Quantity");

			// From here on, the over-transfer check compares against this lot's quantity rather
			// than the bin's.
			BinFromQuantity = res.DecimalValue;

			QtyScanned = 0;
			QtyScannedEach = 0;
			SetQuantityForScanEach(CurrentItem.ItemCode);
			// A GS1 quantity is used only when above zero. In scan-each mode, and with the
			// UseInQty setting, it is entered and proceeded automatically; DoNotUse clears the
			// field; any other setting leaves it prefilled for the user to confirm.
			if (GS1Barcode != null && GS1Barcode.Quantity > 0)
			{	//enter as qty from GS1 Barcode (must be greater than zero so to avoid default Qty from DM2!)
				CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
				if (ScanEach)
				{//qty is collected from barcode
					DesktopClient.ActivateInputFor(CurrentField.Name);
					DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
					await this.QuantityProceedAsync();
					return;
				}
				else
				{//qty prompt
					if (GS1QtyPrompt == EvtetroApplication.GS1QtyPromptType.UseInQty)
					{ //skip prompt and set use value as inquiry quantity
						DesktopClient.ActivateInputFor(CurrentField.Name);
						DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
						await this.QuantityProceedAsync();
						return;
					}
					else
					{
						if (GS1QtyPrompt == EvtetroApplication.GS1QtyPromptType.DoNotUse) //clear out
							CurrentField.Value = string.Empty;
						DesktopClient.ActivateInputFor(CurrentField.Name);
					}
					return;
				}
			}
			DesktopClient.ActivateInputFor(CurrentField.Name);

			// In scan-each mode this enters 1 and proceeds without waiting for the user.
			this.SetQuantityForScanEachItem();
		}

		/// <summary>
		/// Lot lookup: from the server without a pallet; from the cached pallet contents (valuation
		/// "5" only) when they are loaded; otherwise from the server with the off-pallet
		/// transaction code. The choice goes through LotProceedAsync.
		/// </summary>
		public override async Task LotLookupAsync()
		{
			string strFilter = DesktopClient.activeTextBox.FilterText.Trim();
			DataAccess.Lookup<DataAccess.LotSnLookup> res = new DataAccess.Lookup<DataAccess.LotSnLookup>();

			if (CurrentPallet == null)
			{
				res = await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.LotSnLookup>>(
					string.Format("IMTrx/LotSnLookup?warehouseCode={0}&itemCode={1}&binCode={2}&companyCode={3}",
							DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
							CurrentItem.ItemCode.ToUrlFriendly(),
							CurrentBinCode.ToUrlFriendly(),
							DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()),
							"Please wait. Loading Lot numbers...",
							true
							);
			}
			else
			{
				// The cached pallet list is not filtered by quantity, so lots already fully moved
				// off the pallet still appear.
				if (CurrentPallet.PalletItems.Any())
				{
					// in this case it's off a pallet, use the cached pallet to ensure it exists. set the items to the res var
					res = new DataAccess.Lookup<DataAccess.LotSnLookup>
					{
						RecordList = CurrentPallet.PalletItems
							.Where(i => i.Valuation == "5")
							.Select(i => new DataAccess.LotSnLookup { LotSerialNo = i.LotSerialNo, QtyOnHand = i.QuantityOnHand }).ToList()
					};
				}
				else
				{
					// no current cached pallet items... go into the process of filtering them out with regard to their warehouse/pallet ids
					res = await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.LotSnLookup>>(
						string.Format("IMTrx/LotSnLookup?warehouseCode={0}&itemCode={1}&binCode={2}&tranCode={3}&companyCode={4}",
							DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
							CurrentItem.ItemCode.ToUrlFriendly(),
							CurrentBinCode.ToUrlFriendly(),
							ExtensionMethod.TransactionCode.TransferOffPallet,
							DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
							"Please wait. Loading Lot numbers...",
							true
							);
				}
			}

			var lotList = from s in res.RecordList
						  where s.LotSerialNo.ContainsOrStartsWith(strFilter)
						  select new
						  {
							  LotNo = s.LotSerialNo,
							  Info = string.Format("QtyOnHand: {0}", s.QtyOnHand.ToString(DeviceSettings.DigitPattern))
						  };

			object lot = await DesktopClient.ShowLookupAsync("Lot Lookup", null, lotList.ToSortedBindingList());

			if (lot != null)
			{
				DesktopClient.SetInputText((lot as dynamic).LotNo);
				await this.LotProceedAsync();
			}
		}

		/// <summary>
		/// Serial lookup, built like the lot lookup; cached pallet serials are limited to valuation
		/// "6" with quantity above zero.
		/// </summary>
		public override async Task SerialLookupAsync()
		{
			string strFilter = DesktopClient.activeTextBox.FilterText.Trim();
			DataAccess.Lookup<DataAccess.LotSnLookup> res = new DataAccess.Lookup<DataAccess.LotSnLookup>();

			if (CurrentPallet == null)
			{
				res = await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.LotSnLookup>>(String.Format("IMTrx/LotSnLookup?warehouseCode={0}&itemCode={1}&binCode={2}&companyCode={3}", DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(), CurrentItem.ItemCode.ToUrlFriendly(), CurrentBinCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()), "Please wait. Loading Serial numbers...", true);
			}
			else
			{
				// SerialProceedAsync lowers the cached quantity by one after each write, so moved
				// serials drop out of this list.
				if (CurrentPallet.PalletItems.Any())
				{
					// in this case it's off a pallet, use the cached pallet to ensure it exists. set the items to the res var
					res = new DataAccess.Lookup<DataAccess.LotSnLookup>
					{
						RecordList = CurrentPallet.PalletItems
							.Where(i => i.Valuation == "6" && i.QuantityOnHand > decimal.Zero)
							.Select(i => new DataAccess.LotSnLookup { LotSerialNo = i.LotSerialNo, QtyOnHand = i.QuantityOnHand}).ToList()
					};
				}
				else
				{
					// no current cached pallet items... go into the process of filtering them out with regard to their warehouse/pallet ids
					res = await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.LotSnLookup>>(
						string.Format("IMTrx/LotSnLookup?warehouseCode={0}&itemCode={1}&binCode={2}&tranCode={3}&companyCode={4}",
							DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
							CurrentItem.ItemCode.ToUrlFriendly(),
							CurrentBinCode.ToUrlFriendly(),
							ExtensionMethod.TransactionCode.TransferOffPallet,
							DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
							"Please wait. Loading Serial numbers...",
							true
						);
				}
			}

			var serialList = from s in res.RecordList
							 where s.LotSerialNo.ContainsOrStartsWith(strFilter)
							 select new
							 {
								 SerialNo = s.LotSerialNo,
								 Info = string.Format("QtyOnHand: {0}", s.QtyOnHand.ToString(DeviceSettings.DigitPattern))
							 };

			object serial = await DesktopClient.ShowLookupAsync("Serial Lookup", null, serialList.ToSortedBindingList());

			if (serial != null)
			{
				DesktopClient.SetInputText((serial as dynamic).SerialNo);
				this.SerialProceed();
			}
		}
		/// <summary>
		/// Validates one serial, or hands over to range entry in range mode, then writes a line of
		/// Qty 1 for it, updates the pallet cache, prints and auto-sends when configured.
		/// </summary>
		public override async Task SerialProceedAsync()
		{
			DesktopClient.Announce(true);
			CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

			if (IsSerialRangeMode)
			{
				this.bIsValidating = false;
				await StartSerialProceedAsync();
				return;
			}

			string serial = DesktopClient.GetInputText().Trim();

			// Under HasTelsaNex only the last 15 characters are kept: an 18-character serial loses
			// its first 3.
			if (DeviceSettings.HasTelsaNex)
			{
				int TotalAllowed = 15;
				int TotalToRemove = serial.Length - TotalAllowed;
				if (TotalToRemove > 0)
				{
					serial = serial.Substring(TotalToRemove);
				}
			}

			CurrentSerial = serial;

			DataAccess.ResponseSet res = new DataAccess.ResponseSet();

			if (CurrentPallet == null)
			{
				res = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>(String.Format("IMTrx/ValidateLotSerial?warehouseCode={0}&itemCode={1}&binCode={2}&lotSerialNo={3}&companyCode={4}",
					DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
					CurrentItem.ItemCode.ToUrlFriendly(),
					CurrentBinCode.ToUrlFriendly(),
					CurrentSerial.ToUrlFriendly(),
					DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
				"Please wait. Validating Serial number...", true);
			}
			else
			{
				res = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>(
					string.Format("IMTrx/ValidateLotSerial?warehouseCode={0}&itemCode={1}&binCode={2}&lotSerialNo={3}&tranCode={4}&companyCode={5}",
						DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
						CurrentItem.ItemCode.ToUrlFriendly(),
						CurrentBinCode.ToUrlFriendly(),
						CurrentSerial.ToUrlFriendly(),
						ExtensionMethod.TransactionCode.TransferOffPallet,
						DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
				"Please wait. Validating Serial number...", true);
			}

			// Under HasMibetro, a returned asset number must be confirmed; declining clears the
			// serial.
			if (DeviceSettings.HasMibetro && !res.StringValue.IsNullOrEmpty()) // confirm asset number
			{
				if (!await DesktopClient.ConfirmAssetNumber(res.StringValue))
				{
					CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
					DesktopClient.SetInputText(string.Empty);
					return;
				}
			}

			if (res.BooleanValue)
			{
				this.bIsValidating = false;
				// Expiry is taken from the validation, and a missing date may be collected by
				// CheckForMissingExpirationDateAsync, which can cancel the serial.
				this.CurrentItem.ExpirationDate = this._ExpirationDate = res.DateTimeNullable;
				if (await CheckForMissingExpirationDateAsync())
					CurrentItem.ExpirationDate = this._ExpirationDate;
				else
				{
					DesktopClient.SetInputText(String.Empty);
					DesktopClient.ActivateInputFor(CurrentField.Name);
					return;
				}

				// BinLocation is filled only when the source is multibin and AltBinLocation only
				// when the destination is. MD_Line_S1 carries UDF_1, which SoNumProceedAsync sets
				// to the entered SO number.
				PopulateTrxItem je = new PopulateTrxItem
				{
					AccumulateQty = false,
					AltBinLocation = DeviceSettings.CurrentWarehouseTo.IsMultiBin ? this.CurrentBinToCode : "",
					BatchNo = this.BatchNo,
					BinLocation = DeviceSettings.CurrentWarehouse.IsMultiBin ? this.CurrentBinCode : "",
					Comment = this.CurrentItem.Comment,
					CompanyCode = DeviceSettings.CurrentCompanyCode,
					DeviceID = DeviceSettings.DeviceId,
					ItemCode = this.CurrentItem.ItemCode,
					Lotsn = this.CurrentSerial,
					MasUserID = DeviceSettings.masUserID,
					Qty = 1,
					ToWarehouseCode = DeviceSettings.CurrentWarehouseToCode,
					UOM = this.CurrentUOM,
					WarehouseCode = DeviceSettings.CurrentWarehouseCode,
					BatchComment = CurrentBatchComment,
					MD_Line_S1 = CurrentItem.UDF_1,
					ExpirationDate = this.CurrentItem.ExpirationDate?.ToShortDateString() ?? ""
				};

				if (GS1Barcode != null)
				{
					je.MD_Dist_S1 = GS1Barcode.AdditionalId;
					je.MD_Dist_S2 = GS1Barcode.ExpDate;
					je.MD_Dist_S3 = GS1Barcode.ProdDate;
				}
				if (CurrentPallet != null)
				{
					je.PalletID = CurrentPallet.PalletID;
					je.PostTrxOffPallet = true;
				}

				DataAccess.ResponseSet iSetResponse = await DesktopClient.PostJsonResponseSetAsync(String.Format("Populate/PostPopulateTrxTransaction"), je, "Please wait. Writing collected data...", true);

				// Success is judged only by the absence of an error description.
				if (ExtensionMethod.IsNullOrEmpty(iSetResponse.ErrorDescription))
				{
					DesktopClient.PlaySuccess();
					// Print data is captured from the current item, bins and serial before the
					// next-item step runs; DoPrintAsync below reads it.
					AddPrintDataToCache(CurrentSerial);
					await this.QuantitySerialProceedAsync(this.CurrentItem); // this will take care of printing and post

					// The cached pallet quantity drops by one so the serial lookup stops offering
					// it.
					if (CurrentPallet != null)
					{
						var item = CurrentPallet.PalletItems
							.FirstOrDefault(i => i.ItemCode == CurrentItem.ItemCode && i.LotSerialNo == CurrentSerial);
						if (item != null)
							item.QuantityOnHand -= 1;
					}

					if (DeviceSettings.PrinterConfig.PrintMethod == DataAccess.PrintConfig.LabelPrintMethod.Auto
					|| DeviceSettings.PrinterConfig.PrintMethod == DataAccess.PrintConfig.LabelPrintMethod.Prompt)
						await this.DoPrintAsync();

					if (DeviceSettings.HasInventoryAutoSend)
						await PostAsync(warn: false);
				}
				else
				{
					await DesktopClient.ShowMessageBoxAsync("Error", iSetResponse.ErrorDescription, false, false, false);
					CurrentField.Value = string.Empty;
					DesktopClient.ActivateInputFor(CurrentField);
				}
			}
			else if (!string.IsNullOrEmpty(res.ErrorDescription))
			{
				// A server error mentioning "duplicated" is shown as a short message; any other
				// error is shown as is.
				if (res.ErrorDescription.Contains("duplicated"))
					await DesktopClient.ShowMessageBoxAsync("Error", "Serial already exists!", false, false, false);
				else
					await DesktopClient.ShowMessageBoxAsync("Error", res.ErrorDescription, false, false, false);
			}
		}

		/// <summary>
		/// Starts a serial range: validates the first serial, then prefills the range quantity with
		/// the available quantity and shows the computed ending serial. RangeQuantityProceedAsync
		/// writes the range.
		/// </summary>
		public override async Task StartSerialProceedAsync()
		{
			SerialRange = new RangeOfSerialNumbers();

			string serial = DesktopClient.GetInputText().Trim();
			// Trimmed to the last 15 characters under HasTelsaNex, as in SerialProceedAsync;
			// without it a longer serial is rejected below.
			if (DeviceSettings.HasTelsaNex)
			{
				int TotalAllowed = 15;
				int TotalToRemove = serial.Length - TotalAllowed;
				if (TotalToRemove > 0)
				{
					serial = serial.Substring(TotalToRemove);
				}
			}

			if (serial.Length > 15)
			{
				await DesktopClient.ShowMessageBoxAsync("Warning", "Serial Number is longer than 15 characters please re-enter new serial number.", false, false, false);
				return;
			}

			CurrentSerial = serial;
			DataAccess.ResponseSet res = new DataAccess.ResponseSet();

			if (CurrentPallet == null)
			{
				res = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>(String.Format("IMTrx/ValidateLotSerial?warehouseCode={0}&itemCode={1}&binCode={2}&lotSerialNo={3}&companyCode={4}",
					DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
					CurrentItem.ItemCode.ToUrlFriendly(),
					CurrentBinCode.ToUrlFriendly(),
					CurrentSerial.ToUrlFriendly(),
					DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
				"Please wait. Validating Serial number...", true);
			}
			else
			{
				res = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>(
					string.Format("IMTrx/ValidateLotSerial?warehouseCode={0}&itemCode={1}&binCode={2}&lotSerialNo={3}&tranCode={4}&companyCode={5}",
						DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
						CurrentItem.ItemCode.ToUrlFriendly(),
						CurrentBinCode.ToUrlFriendly(),
						CurrentSerial.ToUrlFriendly(),
						ExtensionMethod.TransactionCode.TransferOffPallet,
						DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
				"Please wait. Validating Serial number...", true);
			}

			if (res.BooleanValue)
			{
				CurrentField.Value = serial;
				SerialRange.StartingSerial = CurrentSerial;
				GetField("EndSerial").Visible = true;
				CurrentField = GetField("RangeQuantity");
				// The cast truncates: 12.75 available gives a range of 12. Editing RangeQuantity
				// recomputes EndSerial through its TextChangedAction.
				SerialRange.Quantity = (int)BinFromQuantity;
				CurrentField.ValueAsDecimal = SerialRange.Quantity;
				GetField("EndSerial").Value = SerialRange.EndingSerial;
			}
			else if (!string.IsNullOrEmpty(res.ErrorDescription))
			{
				if (res.ErrorDescription.Contains("duplicated"))
					await DesktopClient.ShowMessageBoxAsync("Error", "Serial already exists!", false, false, false);
				else
					await DesktopClient.ShowMessageBoxAsync("Error", res.ErrorDescription, false, false, false);
			}

			// Focus lands on RangeQuantity after success, or stays on Serial after a failure.
			DesktopClient.ActivateInputFor(CurrentField);
		}

		/// <summary>
		/// Collects a non-serial quantity. It checks it against the available stock, writes one or
		/// more lines, updates the pallet cache, counters and display, then stays at BinTo or moves
		/// on, printing and auto-sending when configured.
		/// </summary>
		public override async Task QuantityProceedAsync()
		{
			DesktopClient.Announce(true);
			CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

			//iNumOfCalls = How many times the populate method needs to be called to build the populate tables
			int iNumOfCalls = this.GetNumberOfPopulateCalls();

			// Holds the server's collected quantity from the final write only.
			decimal iTotalQtyCollected = 0;

			// QtyProceed applies the base class's quantity checks; false means the entry is
			// refused and the prompt stays.
			if (!await this.QtyProceed(CurrentItem, this.ShowsScanEach))
				return;

			// In scan-each mode the quantity is 1, or the GS1 quantity when one is present;
			// otherwise the typed value is parsed.
			decimal qty = 1;
			if (GS1Barcode != null && GS1Barcode.Quantity > 0)
				qty = GS1Barcode.Quantity;

			if (!ScanEach)
			{
				CurrentField.FormatText(DeviceSettings.CurrentCompany.NumberOfDecimalPlacesInQty);
				if (!decimal.TryParse(CurrentField.Value, out qty))
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Not a valid quantity.", false, false, false);
					DesktopClient.ActivateInputFor("Quantity");
					return;
				}
			}


			if (_CurrentUOM == null)
				_CurrentUOM = new DataAccess.UnitOfMeasure() { UOM = CurrentUOM, UOMType = DataAccess.UnitOfMeasure.Type.Standard, ConversionFactor = 1 };

			// The checked total is the per-line quantity times the number of lines: 3 lines of 2
			// gives 6.
			var iValQty = this.GetPopulateQty(qty) * iNumOfCalls;


			// Over-transfer is blocked unless HasIgnoreInvQty or the profile allows negative
			// quantity. The message names the pallet, else the bin, else the warehouse.
			if (!DeviceSettings.HasIgnoreInvQty && ((BinFromQuantity < iValQty) && (!DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersNegativeQTY)))
			{
				await DesktopClient.ShowMessageBoxAsync("Over Transfer", string.Format("You are trying to transfer {0} items, but there are only {1} items available in {2}.  You may not transfer more items than are available.",
					(iValQty / this._CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern),
					(BinFromQuantity / this._CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern),
					CurrentPallet?.PalletID ?? CurrentBinCode ?? "warehouse " + DeviceSettings.CurrentWarehouseCode),
					false,
					false,
					false);
				DesktopClient.ActivateInputFor("Quantity");
				return;
			}

			DataAccess.ResponseSet iSetResponse = new DataAccess.ResponseSet();

			// always write to populate table, even if scan each isn't checked
			for (int i = 0; i < iNumOfCalls; i++)
			{
				// With more than one line each carries the per-line quantity; a single line
				// carries the total, which is the same figure.
				var populateItem = new PopulateTrxItem
				{
					AccumulateQty = false,
					AltBinLocation = DeviceSettings.CurrentWarehouseTo.IsMultiBin ? this.CurrentBinToCode : "",
					BatchNo = this.BatchNo,
					BinLocation = DeviceSettings.CurrentWarehouse.IsMultiBin ? this.CurrentBinCode : "",
					Comment = this.CurrentItem.Comment,
					CompanyCode = DeviceSettings.CurrentCompanyCode,
					DeviceID = DeviceSettings.DeviceId,
					ItemCode = ( this.CurrentItem as DataAccess.ItemInfoSet).ItemCode,
					Lotsn = this.CurrentLotCode,
					MasUserID = DeviceSettings.masUserID,
					Qty = iNumOfCalls > 1 ? this.GetPopulateQty(qty) : iValQty,
					ToWarehouseCode = DeviceSettings.CurrentWarehouseToCode,
					UOM = CurrentUOM,
					WarehouseCode = DeviceSettings.CurrentWarehouseCode,
					Valuation = CurrentItem.Valuation,
					BatchComment = CurrentBatchComment,
					ExpirationDate = this.CurrentItem.ExpirationDate?.ToShortDateString() ?? ""
				};

				if (GS1Barcode != null)
				{
					populateItem.MD_Dist_S1 = GS1Barcode.AdditionalId;
					populateItem.MD_Dist_S2 = GS1Barcode.ExpDate;
					populateItem.MD_Dist_S3 = GS1Barcode.ProdDate;
				}
				if (CurrentPallet != null)
				{
					// The pallet warning is shown once, before the first write, so answering No
					// leaves nothing written.
					if (i == 0 && await DesktopClient.ShowMessageBoxAsync(this.Title, "This item will be removed from the pallet as soon as you press Yes. Press No to cancel the transfer.", true) != DialogResult.Yes)
					{
						DesktopClient.ActivateInputFor(CurrentField);
						DesktopClient.PlayError();
						return;
					}
					populateItem.PostTrxOffPallet = true;
					populateItem.PalletID = CurrentPallet.PalletID;
				}

				iSetResponse = await DesktopClient.PostJsonResponseSetAsync(String.Format("Populate/PostPopulateTrxTransaction"), populateItem, "Please wait. Writing collected data...", true);
				if (iSetResponse.BooleanValue)
				{
					// Only the last successful write updates the collected total and lowers the
					// cached pallet quantity, by lot when one is set, otherwise by item.
					if ((i + 1) == iNumOfCalls)
					{ // only on the last write to DB
						iTotalQtyCollected += iSetResponse.DecimalValue;

						if (CurrentPallet != null)
						{ // do this stuffs before anything that might change the CurrentItem below!
							if (CurrentLotCode.IsNullOrEmpty())
							{
								var item = CurrentPallet.PalletItems.FirstOrDefault(pi => pi.ItemCode == CurrentItem.ItemCode);
								if (item != null)
									item.QuantityOnHand -= iSetResponse.DecimalValue;
							}
							else
							{
								var item = CurrentPallet.PalletItems.FirstOrDefault(pi => pi.ItemCode == CurrentItem.ItemCode && pi.LotSerialNo == CurrentLotCode);
								if (item != null)
									item.QuantityOnHand -= iSetResponse.DecimalValue;
							}
						}
					}
				}
			}

			if (iSetResponse.GetType() == typeof(string))
			{
				await DesktopClient.ShowMessageBoxAsync("Error", iSetResponse.ToString(), false, false, false);
				return;
			}

			// Only the response from the final write is checked here.
			if (!ExtensionMethod.IsNullOrEmpty(iSetResponse.ErrorDescription))
			{
				await DesktopClient.ShowMessageBoxAsync("Error", iSetResponse.ErrorDescription, false, false, false);
				return;
			}

			if (!iSetResponse.BooleanValue && !string.IsNullOrEmpty(iSetResponse.ErrorDescription))
			{
				await DesktopClient.ShowMessageBoxAsync("Error", iSetResponse.ErrorDescription, false, false, false);
				return;
			}

			DesktopClient.PlaySuccess();

			// The label barcode is the lot for lot items and the serial for serial items,
			// otherwise empty.
			var strBarcode = string.Empty;
			if (CurrentItem.Valuation.Contains("5"))
				strBarcode = CurrentLotCode;
			if (CurrentItem.Valuation.Contains("6"))
				strBarcode = CurrentSerial;


			AddPrintDataToCache(strBarcode);

			// The identifier that does not apply to this valuation is cleared so it cannot carry
			// over to the next line.
			switch (CurrentItem.Valuation)
			{
				case "5":
					CurrentSerial = string.Empty;
					break;
				case "6":
					CurrentLotCode = string.Empty;
					break;
				default:
					CurrentLotCode = string.Empty;
					CurrentSerial = string.Empty;
					break;
			}

			// In scan-each mode with the availability display, the shown figure is taken before
			// BinFromQuantity drops on the line below: 10 available with 1 collected shows 9.
			if (ScanEach & DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersShowQtyAvailable && fieldQtyAvailable != null)
			{
				// automatically increase the qty consumed in memory for updating the screen. the server will have to be refreshed for the real value. this is for showing on the screen
				CurrentItem.QtyScanned = iTotalQtyCollected;
				fieldQtyAvailable.Value = (BinFromQuantity - iValQty).ToString(DeviceSettings.DigitPattern);
			}
			else
				CurrentItem.QtyScanned = iSetResponse.DecimalValue;

			// QtyScanned stays one below the server's count: a DecimalValue of 5 gives 4.
			QtyScanned = (int)(iSetResponse.DecimalValue - 1);

			BinFromQuantity -= iValQty;

			// With WH_TRANSFERS_STAYAT_BINTO, the item and source bin stay, and only the
			// destination bin is cleared for the next scan.
			if (DeviceSettings.HasModKey("WH_TRANSFERS_STAYAT_BINTO"))
			{
				GetField("QtyScanned").Value = CurrentItem.QtyScanned.ToString(DeviceSettings.DigitPattern);

				DesktopClient.activeTextBox.Text = "";
				CurrentBinToCode = string.Empty;
				CurrentField = this.GetField("BinTo");
				CurrentField.Value = DesktopClient.activeTextBox.Text = "";
				AdjustVisibleFields(CurrentField);
				DesktopClient.ActivateInputFor(CurrentField);
			}
			else
			{
				await QuantitySerialProceedAsync(CurrentItem);
			}

			if (DeviceSettings.PrinterConfig.PrintMethod == DataAccess.PrintConfig.LabelPrintMethod.Auto
				|| DeviceSettings.PrinterConfig.PrintMethod == DataAccess.PrintConfig.LabelPrintMethod.Prompt)
				await this.DoPrintAsync();

			if (DeviceSettings.HasInventoryAutoSend)
				await PostAsync(warn: false);
		}

		/// <summary>
		/// Validates a pallet for transfer-off. It is accepted only when at least one item has
		/// stock not allocated elsewhere; the plain Item prompt then takes over.
		/// </summary>
		async public override Task PalletProceedAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				string strFilter = CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

				DesktopClient.Announce(true);

				// ValidatePalletAsync returns its empty default when the call throws, so a null
				// here means the server gave no response.
				var res = await this.ValidatePalletAsync(strFilter);

				if (res == null)
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating pallet.", false, false, false);
					DesktopClient.SetInputText(String.Empty);
					return;
				}

				if (res.ErrorDescription != null && !string.IsNullOrEmpty(res.ErrorDescription))
				{
					await DesktopClient.ShowMessageBoxAsync("Error", res.ErrorDescription, false, false, false);
					DesktopClient.SetInputText(String.Empty);
					return;
				}

				if (res.RecordList != null && res.RecordList.Count > 0)
				{
					// Each item's free quantity is on-hand minus allocated-to-other: 5 on hand
					// with 5 allocated leaves 0, and a pallet made only of such items is rejected.
					if (res.RecordList[0].PalletItems.Any(i => (i.QuantityOnHand-i.QuantityAllocatedOther) > decimal.Zero))
					{
						CurrentPallet = res.RecordList[0];
						CurrentField.Value = CurrentPallet.PalletID;
						//Update field for Item (switch to the item prompt).
						Fields[Fields.IndexOf(GetField("Item"))] = this._ItemField;
						// The Item slot now holds the plain item prompt; PalletNo stays in the
						// list, so RemoveFromPallet can return to it.
						CurrentField = GetField("Item");
					}
					else
					{
						await DesktopClient.ShowMessageBoxAsync("Error", "Pallet is not valid!", false, false, false);
					}
				}
				else
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Pallet is not valid!", false, false, false);
				}
				// Clears Item after a valid pallet, or PalletNo after a rejected one, ready for
				// the next scan.
				CurrentField.Value = string.Empty;
				DesktopClient.ActivateInputFor(CurrentField);
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("TransfersApplication.PalletProceed", string.Format("Error raised: {0}", ex.Message));
				
				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title, strMsg, false, false, false);
			}
		}

		async public override Task PalletLookupAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				// The filter is read from the text box itself, not from FilterText as in the other
				// lookups.
				string strFilter = DesktopClient.activeTextBox.Text.Trim();

				var res = await this.GetPalletLookupAsync();

				if (res == null)
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while loading pallets.", false, false, false);
					return;
				}

				if (res.ErrorDescription != null && !string.IsNullOrEmpty(res.ErrorDescription))
				{
					await DesktopClient.ShowMessageBoxAsync("Error", res.ErrorDescription, false, false, false);
					return;
				}

				// Rows are filtered by pallet ID; the chosen pallet is validated through
				// PalletProceedAsync.
				var itemList = from s in res.RecordList
							   where s.PalletID.ContainsOrStartsWith(strFilter)
							   select new
							   {
								   PalletID = s.PalletID
							   };

				var vItem = await DesktopClient.ShowLookupAsync("Pallet Lookup", null, itemList.ToSortedBindingList());

				if (vItem != null)
				{
					DesktopClient.SetInputText((vItem as dynamic).PalletID);
					await PalletProceedAsync();
				}
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("TransfersApplication.PalletLookup", string.Format("Error raised: {0}", ex.Message));
				
				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title, strMsg, false, false, false);
			}
		}

		/// <summary>
		/// The parameterless overload always asks for confirmation.
		/// </summary>
		public override async Task PostAsync()
		{
			await PostAsync(true);
		}

		/// <summary>
		/// Submits all collected transfer lines. With warn set, it confirms first, reports the
		/// outcome and resets the prompts; without it, only a server error is shown. Auto-send and
		/// allocation processing use the quiet form.
		/// </summary>
		public override async Task PostAsync(bool warn = true)
		{
			this.CurrentField.Value = string.Empty;

			if (warn)
			{
				if (await DesktopClient.ShowMessageBoxAsync("Confirmation", "Do you want to submit the items you have transferred to the server?", true) == DialogResult.No)
				{
					return;
				}
			}

			// TransfersProceed submits whatever has been collected so far on the device.
			var response = await _imTrxService.TransfersProceed();
			if (response.BooleanValue)
			{
				if (warn)
				{
					// Int32Value above zero means something was submitted and the import status
					// can be checked; zero means there was nothing to send.
					if (response.Int32Value > 0)
					{
						await base.CheckTranStatus(ExtensionMethod.TransactionCode.InventoryTransfers, string.Format(@"Collected data was sent to be imported. Press OK to continue or Results to see order status."));
					}
					else
						await DesktopClient.ShowMessageBoxAsync("No Data", "You must specify items to transfer before submitting to the server.", false, false, false);
				}
			}
			else
			{
				await DesktopClient.ShowMessageBoxAsync("Server Error", string.Format("The server returned this message while trying to submit your collected data:\n{0}", response.ErrorDescription), false, false, false);
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			// After a confirmed submit, focus goes back to BinTo with the STAYAT_BINTO mod key,
			// otherwise to a cleared Item prompt.
			if (warn)
			{
				if (DeviceSettings.HasModKey("WH_TRANSFERS_STAYAT_BINTO"))
				{
					DesktopClient.activeTextBox.Text = "";
					CurrentBinToCode = string.Empty;
					CurrentField = this.GetField("BinTo");
					CurrentField.Value = DesktopClient.activeTextBox.Text = "";
					AdjustVisibleFields(CurrentField);
					DesktopClient.ActivateInputFor(CurrentField);
				}
				else
				{
					CurrentField = this.GetField("Item");
					CurrentField.Value = string.Empty;
					this.AdjustVisibleFields("Item");
					DesktopClient.ActivateInputFor("Item");
				}
			}
		}

		/// <summary>
		/// In serial range mode this returns to a cleared Serial prompt for the next range;
		/// otherwise the base class handles the next-item flow.
		/// </summary>
		public override async Task QuantitySerialProceedAsync(DataAccess.CurrentItemModel currentItem)
		{
			// The source bin is saved before the base call and restored after it in bin-first
			// mode, so the next item is taken from the same bin.
			string bin = this.CurrentBinCode;

			if (IsSerialRangeMode)
			{
				CurrentField = this.GetField("Serial");
				AdjustVisibleFields("Serial");
				CurrentField.Value = string.Empty;
				DesktopClient.ActivateInputFor(CurrentField);
			}
			else
			{
				await base.QuantitySerialProceedAsync(currentItem); // most logic will go in here, but this get's fired off from all kinds of places with different extra things to check

				// Reset the bin location for AutoBinMove if this is not the last allo item.
				if (AllowInventoryTransfersBinFirst)
					this.CurrentBinCode = bin;
			}
		}

		/// <summary>
		/// Shows the print preparation screen for the cached label data. With no data while
		/// printing is configured, it warns, and any answer other than Ok turns printing off.
		/// </summary>
		async public override Task DoPrintAsync()
		{
			if (ITPrintData == null && Services.DeviceSettings.PrinterConfig.PrintMethod != DataAccess.PrintConfig.LabelPrintMethod.NotDefined)
			{
				string backDr = "Cancel", msg = $"There is no data to print.\n\nPress Cancel to turn off Manual Printing.";

				if (DeviceSettings.IsEvtetroDevice)
					msg = "There is no data to print.";	//Default caption 
				else
					backDr = "Cancel Manual Printing";

				if (await DesktopClient.ShowMessageBoxAsync("Print", msg, "Ok", "", backDr) != DialogResult.Yes)
				{
					Services.DeviceSettings.PrinterConfig.PrintMethod = DataAccess.PrintConfig.LabelPrintMethod.NotDefined;
					DesktopClient.SetPrintIcon(false);
				}

				DesktopClient.ActivateInputFor(CurrentField.Name);

				return;
			}

			// The closing handler unsubscribes itself and clears ITPrintData, so each cached label
			// set is printed once.
			DesktopClient.OnPrintApplicationClosing += DesktopClient_OnPrintApplicationClosing;

			DesktopClient.ShowPrintPrepare();
		}

		async public override Task OpenReviewAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				CurrentField.Value = string.Empty;
				DesktopClient.activeTextBox.Text = string.Empty;
				// The handler recalculates QtyScanned from the review rows once the review screen
				// closes.
				DesktopClient.OnReviewApplicationClosing += DesktopClient_OnReviewApplicationClosing;
				DesktopClient.RunApplication("TransfersReview", "Item", " ");
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteLog("TransfersApplication.OpenReviewAsync", string.Format("Error raised: {0}", ex.Message));

				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false, false, false);
			}
		}

		/// <summary>
		/// Handles a user with a single warehouse. A non-multibin warehouse makes transfers
		/// impossible and closes the app; a multibin one is locked in as both source and
		/// destination for bin moves. Otherwise it only moves focus on from a filled WarehouseFrom.
		/// </summary>
		async public override Task WarehousePreconditionValidatorAsync()
		{
			if (DeviceSettings.UserWarehouses.Count == 1)
			{
				DeviceSettings.CurrentWarehouse = DeviceSettings.UserWarehouses.FirstOrDefault();
				this.SetupPalletUse();
				if (!DeviceSettings.CurrentWarehouse.IsMultiBin)
				{
					await DesktopClient.ShowMessageBoxAsync("Error - Transfers Not Possible", string.Format("You only have access to one warehouse, {0}, which is not a multibin warehouse, so you may not do Bin moves.\nSince you only have access to one warehouse, you cannot do warehouse transfers, either.", DeviceSettings.CurrentWarehouseCode), false, false, false);
					DesktopClient.CloseCurrentApplication();
					return;
				}
				else
				{
					CurrentField = this.GetField("WarehouseFrom");
					CurrentField.Value = DeviceSettings.CurrentWarehouseCode;
					string text = string.Format("{0} | {1} {2}", DeviceSettings.CurrentWarehouseCode, DeviceSettings.CurrentWarehouse.IsMultiBin ? "(MB)" : "", DeviceSettings.CurrentWarehouse.Description);
					DesktopClient.SetInputText(text);
					CurrentField.Text = text;
					CurrentField.Visible = true;
					CurrentField.ReadOnly = true;
					CurrentField.Focusable = false;

					CurrentField = this.GetField("WarehouseTo");
					CurrentField.Value = DeviceSettings.CurrentWarehouseCode;
					DesktopClient.SetInputText(DeviceSettings.CurrentWarehouseCode);
					CurrentField.Visible = true;
					CurrentField.ReadOnly = true;
					CurrentField.Focusable = false;

					// The destination warehouse object and code must both be set before
					// WarehouseToProceedAsync, which compares them and prepares the Item prompt.
					DeviceSettings.CurrentWarehouseTo = DeviceSettings.UserWarehouses.FirstOrDefault();
					await WarehouseToProceedAsync();
				}
			}
			else if (!string.IsNullOrEmpty(this.CurrentField.Value) && this.CurrentField.Visible && this.CurrentField.Name.Equals("WarehouseFrom"))
			{ // We came in on the from warehouse and the field is visible, so the user did not come
				// in at the To warehouse that doesn't always show. This will set it for next field ready.
				DesktopClient.ActivateInputFor("WarehouseTo");
			}
		}

		/// <summary>
		/// Before closing, when the profile asks for it and the server reports unposted lines, the
		/// user may send them first.
		/// </summary>
		public override async Task<bool> EvtetroApplicationClosing()
		{
			if (DeviceSettings.CurrentProfile.AllowPromptToSendDataOnAppClose)
			{
				var response = await base.GetUnpostedTranCountAsync();

				if (response.Int32Value > 0 && await DesktopClient.ShowMessageBoxAsync("Post", "Would you like to send data collected before leaving the application?", true) == DialogResult.Yes)
				{
					await this._imTrxService.TransfersProceed();
					// PostUrl is emptied after the send.
					this.PostUrl = string.Empty;
				}
			}

			return await base.EvtetroApplicationClosing();
		}

		/// <summary>
		/// Builds the prompts and applies the default warehouse on the UI thread.
		/// BeginInvokeOnMainThread only queues the lambda, so the delay and focus call at the end
		/// of this method are not ordered against the lambda's work.
		/// </summary>
		public virtual async Task TransferInit()
		{
			Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
			{
				await System.Threading.Tasks.Task.Delay(100);

				this.ShowsScanEach = DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersScanningInEaches;
				this.ShowsScanEachOption = DeviceSettings.CurrentProfile.AllowInventoryTransfersScanEachOptions;
				this.TranCode = ExtensionMethod.TransactionCode.InventoryTransfers;
				// The profile value is cast straight to GS1QtyPromptType, which decides later
				// whether a GS1 quantity is used, prefilled or cleared.
				this.GS1QtyPrompt = (EvtetroApplication.GS1QtyPromptType)DeviceSettings.CurrentProfile.AllowInventoryTransfersQuantityFromGS1Scan;

				CreateInputFields();

				this.GetField("WarehouseFrom").Value = DeviceSettings.CurrentWarehouseCode = DeviceSettings.DefaultWarehouseERPCode.NullToEmptyString();

				// Without batches, the warehouse defaulting happens here; with batches, BatchNo
				// comes first and the batch steps do the defaulting.
				if (!DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersBatches || !BatchSettingsRepository.BatchEnabledForInventory)
				{
					if (!string.IsNullOrEmpty(DeviceSettings.CurrentWarehouseCode))
					{
						if (DesktopClient.activeTextBox != null)
						{
							// Pallet setup runs before the default code is typed into
							// WarehouseFrom, and the single-warehouse case then proceeds
							// automatically.
							await SetupPalletUseAsync(setfocus: false);
							await System.Threading.Tasks.Task.Delay(200);

							CurrentField = this.GetField("WarehouseFrom");
							DesktopClient.activeTextBox.Text = DeviceSettings.CurrentWarehouseCode;
							if (DeviceSettings.CurrentProfile.Warehouses.Count == 1)
								await WarehouseFromProceedAsync().ConfigureAwait(true);
						}
						else
						{
							await this.WarehousePreconditionValidatorAsync().ConfigureAwait(true);
						}
					}
					else if (CurrentField != null)
						DesktopClient.ActivateInputFor(CurrentField.Name);
				}
			});

			await System.Threading.Tasks.Task.Delay(100);
			DesktopClient.ActivateInputFor(CurrentField);
		}

		/// <summary>
		/// Rebuilds the prompt list. List order is prompt order, optional fields are added only
		/// when their setting is on, null slots are removed, and the first remaining field becomes
		/// visible and current.
		/// </summary>
		public virtual void CreateInputFields()
		{
			Fields.Clear();
			if (DeviceSettings.HasModKey("WH_TRANSFERSCOMMENT"))
			{
				fieldComment = new Field()
				{
					Name = "Comment",
					ReadOnly = false,
					Visible = false,
					Label = "Comment",
					MaxLength = 8,
					AllowsLowercase = false,
					Actions = new List<FieldAction>()
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, CommentProceed),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					}

				};
			}

			// The range toggle exists only with WH_SERIAL_RANGE_RECEIVING; it stays unset
			// otherwise.
			if (DeviceSettings.HasModKey("WH_SERIAL_RANGE_RECEIVING"))
				FieldActionSerialRange = new FieldAction("SerialRange", Properties.Resources.Tool_Select_Range, Properties.Resources.Tool_Select_Range_Selected, "Single", "Range", false, ToggleSerialRangeMode);

			if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersShowQtyAvailable)
			{
				fieldQtyAvailable = new Field()
				{
					Name = "QtyAvailable",
					ReadOnly = true,
					Focusable = false,
					Label = "Qty Avail",
					Visible = false
				};
			}

			// Quantity prompt shared by all non-serial items; QuantityProceed handles its Enter.
			Field fieldQty = new Field()
			{
				Name = "Quantity",
				Visible = false,
				ReadOnly = false,
				Label = "Quantity",
				Actions = new List<FieldAction>()
				{
					new FieldAction("Enter", Properties.Resources.Tool_Enter, QuantityProceed),
					new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
				}
			};

			// Plain Item prompt. Submit is not listed here; WarehouseToProceedAsync or
			// BinToProceedAsync inserts it at index 2 later.
			_ItemField = new Field(ShowImage)
			{
				Name = "Item",
				Visible = false,
				Label = "Item",
				ReadOnly = false,
				Actions = new List<FieldAction>()
				{
					new FieldAction("Enter", Properties.Resources.Tool_Enter, ItemProceed),
					DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
					DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
					new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard),
					DesktopClient.CreateScanEachAction(ShowsScanEachOption,ToggleScanEachAtItemPrompt)
				},
				ContextActions = new List<FieldAction>() {
					new FieldAction("Review", Properties.Resources.Review_btn, OpenReview)
				}
			};

			// Pallet Item prompt. Its Pallet action lets RemoveFromPallet switch to the PalletNo
			// prompt, and it already includes Submit.
			_PalletItemField = new Field(ShowImage)
			{
				Name = "Item",
				Visible = false,
				Label = "Item",
				ReadOnly = false,
				Actions = new List<FieldAction>()
				{
					new FieldAction("Enter", Properties.Resources.Tool_Enter, ItemProceed),
					DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
					new FieldAction("Pallet", Properties.Resources.Tool_Pallet, RemoveFromPallet),
					new FieldAction("Submit", Properties.Resources.Tool_Submit, Post, "Send"),
					DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
					new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard),
					DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt)
				},
				ContextActions = new List<FieldAction>() {
					new FieldAction("Review", Properties.Resources.Review_btn, OpenReview)
				}
			};

			this.Fields = new List<Field>
			{
				new Field {
					// Batch numbers are limited to 5 characters and zero-padded.
					Name = "BatchNo",
					ReadOnly = false,
					Visible = false,
					Label = "Batch #",
					MaxLength = 5,
					NeedPadding0 = true,
					ReadString = "batch number",
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, BatchProceed),
						DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBatchNumber && DesktopClient.AppHeaderModel.IsLiveMode, BatchLookup),
						DesktopClient.CreateNextBatchAction(DesktopClient.AppHeaderModel.IsLiveMode, BatchNext),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					}
				},
				new Field
				{
					Name = "BatchComment",
					ReadOnly = false,
					Visible = false,
					Label = "Comment",
					MaxLength = 30,
					AllowsEmpty = true,
					ReadString = "batch comment",
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, BatchCommentProceed),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					}
				},
				new Field
				{
					Name = "WarehouseFrom",
					ReadOnly = false,
					Visible = false,
					Label = "Whse From",
					MaxLength = 3,
					NeedPadding0 = true,
					ReadString = "warehouse from",
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, WarehouseFromProceed),
						DesktopClient.CreateLookupAction(true,WarehouseFromLookup),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					}
				},
				new Field
				{
					Name = "WarehouseTo",
					ReadOnly = false,
					Visible = false,
					Label = "Whse To",
					MaxLength = 3,
					NeedPadding0 = true,
					ReadString = "warehouse to",
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, WarehouseToProceed),
						DesktopClient.CreateLookupAction(true,WarehouseToLookup),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					},
					ContextActions = new List<FieldAction>
					{
						new FieldAction("Review", Properties.Resources.Review_btn, OpenReview)
					}
				},
				new Field
				{
					Name = "PalletNo",
					ReadOnly = false,
					Visible = false,
					Label = "Pallet No",
					ReadString = "pallet number",
					IsWidePrompt = true,
					MaxLength = DeviceSettings.CurrentCompany.PalletSetup.PalletLength,
					NeedPadding0 = true,
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, PalletProceed),
						DesktopClient.CreateLookupAction(true, PalletLookup),
						new FieldAction("Item", Properties.Resources.Tool_Box, RemoveFromPallet),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					}
				},
				this._ItemField,
				new Field
				{
					Name = "ItemDescription",
					Visible = false,
					ReadOnly = true,
					Focusable = false,
					Actions = new List<FieldAction>()
				},
				new Field
				{
					Name = "UOM",
					Label = "UOM",
					Visible = false,
					ReadOnly = true,
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, UOMProceed),
						DesktopClient.CreateLookupAction(true, UOMLookup)
					}
				},
				fieldComment,                      
				new Field
				{
					// Field for the Alias-UOM base fields display.
					Name = "Primary",
					Label = "Primary",
					Visible = false,
					ReadOnly = true,
					Actions = new List<FieldAction>()
				},
				new Field
				{
					Name = "BinFrom",
					Visible = false,
					ReadOnly = false,
					Label = "Bin From",
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, BinFromProceed),
						DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber, BinFromLookup),
						DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					}
				},
				new Field
				{
					Name = "BinTo",
					Visible = false,
					ReadOnly = false,
					Label = "Bin To",
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, BinToProceed),
						DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber, BinToLookup),
						DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					}
				},
				new Field
				{
					Name = "Lot",
					Visible = false,
					ReadOnly = false,
					Label = "Lot",
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, LotProceed),
						DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupLotNumber, LotLookup),
						DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					}
				},
				new Field
				{
					Name = "QtyScanned",
					Visible = false,
					ReadOnly = true,
					Label = "Qty Scanned",
					Actions = new List<FieldAction>()
				},
				fieldQtyAvailable,       
				fieldQty,                        
				new Field
				{
					Name = "Serial",
					Visible = false,
					ReadOnly = false,
					Label = "Serial",
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, SerialProceed),
						FieldActionSerialRange,
						DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupSerialNumber, SerialLookup),
						new FieldAction("Submit", Properties.Resources.Tool_Submit, Post, "Send"),
						DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					},
					ContextActions = new List<FieldAction>() {
						new FieldAction("Review", Properties.Resources.Review_btn, OpenReview)
					}
				},
				new Field
				{
					Name = "EndSerial",
					Visible = false,
					ReadOnly = true,
					Label = "End Serial",
					Actions = new List<FieldAction>()
				},
				new Field
				{
					Name = "RangeQuantity",
					Visible = false,
					ReadOnly = false,
					NumericOnly = true,
					Label = "Quantity",
					TextChangedAction = new System.EventHandler<Xamarin.Forms.TextChangedEventArgs >((object sender, Xamarin.Forms.TextChangedEventArgs args) => { ComputeEndingSerialNumber(sender, args);}),
					Actions = new List<FieldAction>()
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, RangeQuantityProceed),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					}
				}
			};
			if (DeviceSettings.CurrentUser.WMSProfile != null)
			{
				// A UOM prompt setting of 0 removes the UOM actions, so the unit cannot be
				// changed.
				if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersDoPromptUOM == 0)
				{
					this.GetField("UOM").Actions.Clear();
				}

				// Without batches, both batch prompts are removed, and WarehouseFrom, now first,
				// is made visible.
				if (!DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersBatches || !BatchSettingsRepository.BatchEnabledForInventory)
				{
					// don't have batches, so remove those fields
					this.Fields.Remove(GetField("BatchNo"));
					this.Fields.Remove(GetField("BatchComment"));
					// since we removed the batches, the first field needs to be this now
					this.Fields.ElementAt(0).Visible = true;
				}
			}

			// HasFinishItemButton adds a Lot context action that jumps back to Item.
			if (DeviceSettings.HasFinishItemButton)
			{
				this.GetField("Lot").ContextActions.Add(new FieldAction("Finish Item", () => this.SetInputToItem()));
			}

			// WH_SYTEVIA adds the SO number prompt right after UOM.
			if (DeviceSettings.HasModKey("WH_SYTEVIA"))
			{
				int indexToInsert = this.Fields.IndexOf(this.GetField("UOM"));

				this.Fields.Insert(indexToInsert + 1, new Field
				{
					Name = "SO_NUM",
					ReadOnly = false,
					Visible = false,
					Label = "SO #",
					ReadString = "S O Number",
					MaxLength = 7,
					AllowsLowercase = false,
					NeedPadding0 = true,
					Actions = new List<FieldAction>()
					{
						new FieldAction("Enter", Properties.Resources.Tool_Enter, SoNumProceed),
						new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
					}

				});
			}

			// Removes the null slots left by optional fields that were not created.
			this.Fields.RemoveAll(f => f == null);

			this.Fields[0].Visible = true;
			this.CurrentField = this.Fields[0];
		}

		/// <summary>
		/// Sets up the UOM prompt and then chooses the next step: user UOM entry, SO number,
		/// comment, the lot, serial or quantity step or allocation processing in bin-first mode, or
		/// the bin step.
		/// </summary>
		public virtual void SetForUOM()
		{
			CurrentField = this.GetField("UOM");
			CurrentField.Visible = true;

			// Alias UOM is applied first because UseAliasConversionQty, read on the next line,
			// depends on it.
			this.SetAliasUOM(CurrentItem); // I moved this up from below so we can check for the aliasUOM to prompt or not, as well as set it below

			// UOM is fixed when the profile does not prompt, when an alias conversion applies, or
			// for serial items (valuation "6"); otherwise the user picks it, and a setting of 2
			// also clears the prefilled value.
			if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersDoPromptUOM == 0 || UseAliasConversionQty || CurrentItem.Valuation.Equals("6"))// CurrentItemValuation 6 is a serial...no multi uom with serials
			{
				CurrentField.ReadOnly = true;
			}
			else
			{
				CurrentField.ReadOnly = false;
				if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersDoPromptUOM == 2)
					CurrentField.Value = "";
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			#region TT17356 enable Comment/Trx Reference after UOM prompt.
			if (DeviceSettings.HasModKey("WH_SYTEVIA"))
			{
				// UDF_1 is cleared so an SO number from the previous item is not written on this
				// one.
				CurrentItem.UDF_1 = null;
				if (DeviceSettings.CurrentWarehouseCode == DeviceSettings.CurrentWarehouseToCode)
				{	//it is 'bin' not 'warehouse' move!
					CurrentField = this.GetField("SO_NUM");	//'SetForBin' executes when warehouses are different, therefore,'SO_NUM' is needed
					CurrentField.Visible = true;
					DesktopClient.ActivateInputFor(CurrentField.Name);
					return;
				}
            }
			if (DeviceSettings.HasModKey("WH_TRANSFERSCOMMENT"))
			{
				CurrentField = this.GetField("Comment");
				CurrentField.Visible = true;
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}
			#endregion

			// In bin-first mode both bins are already known, so the flow skips the bin step.
			if (this.AllowInventoryTransfersBinFirst)
			{
				if (_BinFromAllocInfo == null)
				{
					this.ProceedToLotSerialOrQuantity();
					return;
				}
				else
				{
					this.ProcessBinFromAllocations();
					return;
				}
			}
			this.SetForBin();
		}

		/// <summary>
		/// Starts SetForBinAsync without waiting for it, so the caller continues before the bin
		/// step completes.
		/// </summary>
		public void SetForBin()
		{
			SetForBinAsync();
		}

		/// <summary>
		/// Prepares the source bin. It is editable for a multibin source with no pallet, possibly
		/// auto-filled and validated under HasCalratro or HasVelbeno. Otherwise it is fixed from
		/// the item or pallet and the flow moves to BinTo or the lot, serial or quantity step.
		/// </summary>
		public virtual async Task SetForBinAsync()
		{
			// The Primary field shows the item's primary bin and is hidden when it has none.
			this.GetField("Primary").Value = this.CurrentItem.PrimaryBin.NullToEmptyString(); // show the primary bin and make invisible if null/empty
			this.GetField("Primary").Visible = !CurrentItem.PrimaryBin.IsNullOrEmpty();

			if (!AllowInventoryTransfersBinFirst)
			{
				CurrentField = this.GetField("BinFrom");
				CurrentField.Value = CurrentItem.WhseBinLocation ?? "";

				// Free bin entry needs a multibin source, an item with multibin enabled, and no
				// pallet.
				if (DeviceSettings.CurrentWarehouse.IsMultiBin && !CurrentItem.MultiBinDisabled && CurrentPallet == null)
				{
					CurrentField = this.GetField("BinFrom");
					CurrentField.ReadOnly = false;
					CurrentField.Focusable = true;
					CurrentField.Value = "";

					if (DeviceSettings.HasSymeNex)
					{
						this.GetField("Primary").Visible = false;
						CurrentField.Value = this.PrimaryBinFrom;
					}

					// Under HasCalratro or HasVelbeno, an item with UDF_D10 of 1 and a known bin
					// is validated straight away, without waiting for input.
					if ((DeviceSettings.HasCalratro || DeviceSettings.HasVelbeno) && CurrentItem.UDF_D10 == 1 && !CurrentItem.WhseBinLocation.IsNullOrEmpty())
					{
						this.CurrentField.Visible = true;
						if (CurrentItem.WhseBinLocation.NullToEmptyString().Contains("|"))
						{
							// Only the part before "|" is the source bin: "A01|B07" gives "A01".
							var binLocations = CurrentItem.WhseBinLocation.Split(new string[] { "|" }, StringSplitOptions.None);
							if (binLocations.Length > 0 && !binLocations[0].IsNullOrEmpty())
								CurrentField.Value = DesktopClient.activeTextBox.Text = binLocations[0];
						}
						else
							CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentItem.WhseBinLocation;

						await BinFromProceedAsync();
						return;
					}
				}
				else
				{
					// Single-bin source, multibin disabled, or a pallet: the bin is fixed and
					// read-only. A piped location uses PrimaryBinFrom, and a pallet's bin
					// overrides both.
					CurrentField = this.GetField("BinFrom");
					CurrentField.ReadOnly = true;

					if (!CurrentItem.WhseBinLocation.NullToEmptyString().Contains("|"))
					{
						CurrentField.Value = CurrentBinCode = CurrentItem.WhseBinLocation ?? "";
					}
					else
					{
						CurrentField.Value = CurrentBinCode = PrimaryBinFrom;
					}

					if (CurrentPallet != null)
					{
						CurrentField.Value = CurrentBinCode = CurrentPallet.BinLocation;
					}

					CurrentField.Focusable = false;
					// A fixed bin is hidden when it is empty.
					CurrentField.Visible = !CurrentField.Value.IsNullOrEmpty();

					// A multibin destination still needs a destination bin unless the item
					// disables multibin there.
					if (DeviceSettings.CurrentWarehouseTo.IsMultiBin && !CurrentItem.MultiBinDisabledTo)
					{
						CurrentField = GetField("BinTo");
						CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
						DesktopClient.ActivateInputFor("BinTo");
						return;
					}

					if (fieldQtyAvailable != null)
						GetField("QtyAvailable").Visible = false;

					await SetInputAfterBin();
				}
			}
			else // just bin first, nothing to do here
			{
				if (fieldQtyAvailable != null)
					GetField("QtyAvailable").Visible = false;

				await SetInputAfterBin();
			}

			// Reached after the bin-first or single-bin paths, and after free bin entry when
			// nothing was auto-filled; in scan-each mode the quantity is then entered
			// automatically.
			SetQuantityForScanEach(CurrentItem.ItemCode);

			if (!ScanEachItem)
				DesktopClient.ActivateInputFor(CurrentField.Name);

			this.SetQuantityForScanEachItem();
		}

		/// <summary>
		/// Chooses the prompt after the bins: quantity for plain items (optionally filled and
		/// proceeded from GS1), or lot or serial, proceeding automatically when GS1 or the server
		/// already supplied the value.
		/// </summary>
		public virtual async Task SetInputAfterBin()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				// Valuation "5" is a lot item and "6" a serial item; anything else goes to
				// Quantity.
				if (!CurrentItem.Valuation.Contains("5") && !CurrentItem.Valuation.Contains("6"))
				{
					if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersShowQtyAvailable)
					{
						GetField("QtyAvailable").Visible = true;
						GetField("QtyAvailable").Value = (BinFromQuantity / this._CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern); // BinFromQty is stored in base inventory uom
					}

					CurrentField = this.GetField("Quantity");
					if (GS1Barcode != null && GS1Barcode.Quantity > 0)
					{
						CurrentField.ValueAsDecimal = GS1Barcode.Quantity;

						Fields.First(x => x.Name == "QtyScanned").Value = QtyScanned.ToString("D");

						if (ScanEach)
						{
							DesktopClient.ActivateInputFor(CurrentField.Name);
							DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
							// Under HasPrivaTo the GS1 quantity is only entered in scan-each mode,
							// not proceeded automatically.
							if (!DeviceSettings.HasPrivaTo) { //fire off this overload for auto-proceed capability
								await this.QuantityProceedAsync();
								return;
							}
						}
						else
						{
							if (GS1QtyPrompt == EvtetroApplication.GS1QtyPromptType.UseInQty)
							{ //skip prompt and set use value as inquiry quantity
								DesktopClient.ActivateInputFor(CurrentField.Name);
								DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
								await this.QuantityProceedAsync();
								return;
							}
							else
							{
								if (GS1QtyPrompt == EvtetroApplication.GS1QtyPromptType.DoNotUse) //clear out
									CurrentField.Value = string.Empty;
								DesktopClient.ActivateInputFor(CurrentField.Name);
							}
							return;
						}
					}
				}

				// A lot from the GS1 barcode wins over one the server read from the scan; with
				// neither, the Lot prompt waits for input.
				if (CurrentItem.Valuation.Contains("5"))
				{
					if (GS1Barcode != null && !GS1Barcode.LotCode.IsNullOrEmpty())
					{
						AutoFillLot();
						await this.LotProceedAsync();
						return;
					}
					else if (!CurrentItem.ScannedLotSerialNo.IsNullOrEmpty())
					{
						CurrentField = this.GetField("Lot");
						DesktopClient.ActivateInputFor(CurrentField.Name);
						DesktopClient.SetInputText(CurrentItem.ScannedLotSerialNo);
						await this.LotProceedAsync();
						return;
					}
					CurrentField = this.GetField("Lot");
				}
				// Serial items always show the scanned count; a GS1 or server-supplied serial is
				// validated at once.
				if (CurrentItem.Valuation.Contains("6"))
				{
					GetField("QtyScanned").Visible = true;
					CurrentField = this.GetField("Serial");
					if (GS1Barcode != null && !GS1Barcode.SerialNo.Equals(string.Empty))
					{
						AutoFillSerial();
						this.SerialProceed();
						return;
					}
					else if (!CurrentItem.ScannedLotSerialNo.IsNullOrEmpty())
					{
						CurrentField = this.GetField("Serial");
						DesktopClient.ActivateInputFor(CurrentField.Name);
						DesktopClient.SetInputText(CurrentItem.ScannedLotSerialNo);
						await this.SerialProceedAsync();
						return;
					}
				}
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteLog("TransfersApplication.SetInputAfterBin", string.Format("Error raised: {0}", ex.Message));

				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title, strMsg, false, false, false);
			}
		}

		/// <summary>
		/// Starts TransferOffPalletItemLookupAsync without waiting for it.
		/// </summary>
		public void TransferOffPalletItemLookup()
		{
			TransferOffPalletItemLookupAsync();
		}

		/// <summary>
		/// Lists the pallet's items that still have stock, once per item code and description,
		/// filtered by the typed text; the choice goes through ItemProceedAsync.
		/// </summary>
		public virtual async Task TransferOffPalletItemLookupAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

				// Distinct removes repeats because anonymous types compare by value, so an item on
				// the pallet under several lots appears once.
				var itemList = (from i in CurrentPallet.PalletItems
								where i.QuantityOnHand > 0 //don't show 0 qtys
								select new { Item = i.ItemCode, decription = i.ItemCodeDesc }).Distinct().Where(x => x.Item.ContainsOrStartsWith(strFilter));


				var vItem = await DesktopClient.ShowLookupAsync("Item Lookup", null, itemList.ToSortedBindingList());
				if (vItem != null)
				{
					DesktopClient.SetInputText((vItem as dynamic).Item);
					await this.ItemProceedAsync();
				}
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteLog("TransfersApplication.TransferOffPalletItemLookup", string.Format("Error raised: {0}", ex.Message));

				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title, strMsg, false, false, false);
			}
		}

		/// <summary>
		/// Starts SetInputToBinToAsync without waiting for it.
		/// </summary>
		public virtual void SetInputToBinTo(DialogResult result)
		{
			SetInputToBinToAsync(result);
		}

		/// <summary>
		/// Acts on the pallet or allocation confirmation. Yes needs a second confirmation, because
		/// non-allocated lines will be submitted and can no longer be reviewed, and then moves on
		/// like a plain bin. Any other answer clears the bin prompt.
		/// </summary>
		public virtual async Task SetInputToBinToAsync(DialogResult result)
		{
			if (result == DialogResult.Yes)
			{ // proceed to bin to and let them know they have to submit their non-allocated items first
				if (await DesktopClient.ShowMessageBoxAsync("Warning", "Any non-allocated items you have collected must be submitted and you will not have the option to Review them after this step.\nContinue to submit collected non-allocated items and proceed to process the allocated items?", true) == DialogResult.No)
				{
					DesktopClient.ActivateInputFor(CurrentField.Name);
					CurrentField.Value = string.Empty;
					return;
				}

				if (DeviceSettings.CurrentWarehouseTo.IsMultiBin)
				{
					DesktopClient.ActivateInputFor("BinTo");
				}
				else if (AllowInventoryTransfersBinFirst)
				{
					DesktopClient.ActivateInputFor("Item");
				}
				else
				{
					this.ProceedToLotSerialOrQuantity();
				}
			}
			else
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
				CurrentField.Value = string.Empty;
			}
		}

		/// <summary>
		/// Starts ProcessBinFromAllocationsAsync without waiting for it.
		/// </summary>
		public void ProcessBinFromAllocations()
		{
			ProcessBinFromAllocationsAsync();
		}

		/// <summary>
		/// Submits the collected lines quietly, moves allocated pallets, and asks again about
		/// allocations if present. It then writes one allocation-move line and continues to the
		/// next item, or goes to the quantity step when there are no allocations.
		/// </summary>
		public virtual async Task ProcessBinFromAllocationsAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				//Post Non-Allocated Data
				await PostAsync(false);

				//Process allocated pallets

				//Need to update WMS_CollectedData to move updated pallet allocated items back to new pallet/warehouse/bin...
				//Skip this step when no pallet exists!
				if (_BinFromAllocInfo.HasPallets)
				{
					// A null result means the pallet transfer call threw; an error only counts
					// when BooleanValue is also false.
					DataAccess.ResponseSet response = await TransferAllocatedPalletsAsync();
					if (response == null)
					{
						await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while transferring Pallets.", false, false, false);
						DesktopClient.SetInputText(String.Empty);
						return;
					}

					if (!string.IsNullOrEmpty(response.ErrorDescription) && !response.BooleanValue)
					{
						await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
						DesktopClient.SetInputText(String.Empty);
						return;
					}

					if (_BinFromAllocInfo.HasAllocations)
					{
						// After pallets, allocations need their own confirmation; No returns to
						// BinFrom.
						if (await _BinFromAllocInfo.ConfirmTransferAllocations() == DialogResult.No)
						{
							CurrentField = GetField("BinFrom");
							DesktopClient.ActivateInputFor(CurrentField);
							AdjustVisibleFields(CurrentField);
							return;
						}
					}
				}


				if (_BinFromAllocInfo.HasAllocations)
				{
					// No quantity or lot is set on this line; only item, bins, warehouses, batch
					// and UOM are sent.
					PopulateTrxItem je = new PopulateTrxItem
					{
						AccumulateQty = false,
						AltBinLocation = DeviceSettings.CurrentWarehouseTo.IsMultiBin ? this.CurrentBinToCode : "",
						BatchNo = this.BatchNo,
						BinLocation = DeviceSettings.CurrentWarehouse.IsMultiBin ? this.CurrentBinCode : "",
						Comment = this.CurrentItem.Comment,
						CompanyCode = DeviceSettings.CurrentCompanyCode,
						DeviceID = DeviceSettings.DeviceId,
						ItemCode = this.CurrentItem.ItemCode,
						MasUserID = DeviceSettings.masUserID,
						ToWarehouseCode = DeviceSettings.CurrentWarehouseToCode,
						UOM = CurrentUOM,
						WarehouseCode = DeviceSettings.CurrentWarehouseCode,
						Valuation = CurrentItem.Valuation
					};

					DataAccess.ResponseSet response = await DesktopClient.PostJsonResponseSetAsync(String.Format("IMTrx/AutoBinMoveAlocations"), je, "Please wait. Writing collected data...", true);
					if (response == null)
					{
						await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while moving allocations.", false, false, false);
						return;
					}

					if (!response.BooleanValue && !string.IsNullOrEmpty(response.ErrorDescription))
					{
						await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
						return;
					}

					// The Item prompt is made visible before QuantitySerialProceedAsync moves on
					// to the next item.
					CurrentField = GetField("Item");
					AdjustVisibleFields("Item");

					await this.QuantitySerialProceedAsync(this.CurrentItem); // this will take care of printing and post

					if (DeviceSettings.PrinterConfig.PrintMethod == DataAccess.PrintConfig.LabelPrintMethod.Auto
						|| DeviceSettings.PrinterConfig.PrintMethod == DataAccess.PrintConfig.LabelPrintMethod.Prompt)
						await this.DoPrintAsync();

					if (DeviceSettings.HasInventoryAutoSend)
						await PostAsync(warn: false);
				}
				else
					ProceedToLotSerialOrQuantity();
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("TransfersApplication.ProcessBinFromAllocations", string.Format("Error raised: {0}", ex.Message));

				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title + " Error", strMsg, false, false, false);
			}
		}

		/// <summary>
		/// Starts ProceedToLotSerialOrQuantityAsync without waiting for it.
		/// </summary>
		public void ProceedToLotSerialOrQuantity()
		{
			ProceedToLotSerialOrQuantityAsync();
		}

		/// <summary>
		/// Same prompt choice as SetInputAfterBin, for callers that already know the bins. It also
		/// shows the scan count and, in scan-each mode, enters the quantity automatically.
		/// </summary>
		public virtual async Task ProceedToLotSerialOrQuantityAsync()
		{
			if (fieldQtyAvailable != null)
				GetField("QtyAvailable").Visible = false;

			// The ScanEach branch here has no HasPrivaTo check, so a GS1 quantity is always
			// proceeded automatically.
			if (!CurrentItem.Valuation.Contains("5") && !CurrentItem.Valuation.Contains("6"))
			{			//6=Serial Number.No Other Choice Except Range Mode Turned On
				if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersShowQtyAvailable)	//5=Lot
				{
					GetField("QtyAvailable").Value = (BinFromQuantity / this._CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern);
					GetField("QtyAvailable").Visible = true;
				}

				CurrentField = this.GetField("Quantity");
				if (GS1Barcode != null && GS1Barcode.Quantity > 0)
				{
					CurrentField.ValueAsDecimal = GS1Barcode.Quantity;

					Fields.First(x => x.Name == "QtyScanned").Value = QtyScanned.ToString("D");

					if (ScanEach)
					{
						DesktopClient.ActivateInputFor(CurrentField.Name);
						DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
						await this.QuantityProceedAsync();
					}
					else
					{
						if (GS1QtyPrompt == EvtetroApplication.GS1QtyPromptType.UseInQty)
						{ //skip prompt and set use value as inquiry quantity
							DesktopClient.ActivateInputFor(CurrentField.Name);
							DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
							await this.QuantityProceedAsync();
						}
						else
						{
							if (GS1QtyPrompt == EvtetroApplication.GS1QtyPromptType.DoNotUse) //clear out
								CurrentField.Value = string.Empty;
							DesktopClient.ActivateInputFor(CurrentField.Name);
						}
					}
					return;
				}
			}
			// A lot item with no GS1 or server lot falls through to the Lot prompt.
			if (CurrentItem.Valuation.Contains("5"))
			{
				if (GS1Barcode != null && !GS1Barcode.LotCode.Equals(string.Empty))
				{
					AutoFillLot();
					await this.LotProceedAsync();
					return;
				}
				else if (!CurrentItem.ScannedLotSerialNo.IsNullOrEmpty())
				{
					CurrentField = this.GetField("Lot");
					DesktopClient.ActivateInputFor(CurrentField.Name);
					DesktopClient.SetInputText(CurrentItem.ScannedLotSerialNo);
					await this.LotProceedAsync();
					return;
				}
				CurrentField = this.GetField("Lot");
			}
			if (CurrentItem.Valuation.Contains("6"))
			{
				GetField("QtyScanned").Visible = true;
				if (GS1Barcode != null && !GS1Barcode.SerialNo.Equals(string.Empty))
				{
					AutoFillSerial();
					await this.SerialProceedAsync();
					return;
				}
				else if (!CurrentItem.ScannedLotSerialNo.IsNullOrEmpty())
				{
					CurrentField = this.GetField("Serial");
					DesktopClient.ActivateInputFor(CurrentField.Name);
					DesktopClient.SetInputText(CurrentItem.ScannedLotSerialNo);
					await this.SerialProceedAsync();
					return;
				}
				CurrentField = this.GetField("Serial");
			}

			// The scan count is shown as an integer ("D" format) before focus moves to the chosen
			// prompt.
			Fields.First(x => x.Name == "QtyScanned").Value = QtyScanned.ToString("D");

			SetQuantityForScanEach(CurrentItem.ItemCode);
			DesktopClient.ActivateInputFor(CurrentField.Name);
			this.SetQuantityForScanEachItem();
		}

		/// <summary>
		/// Starts SetupPalletUseAsync without waiting for it; HasCalratro and HasVelbeno skip
		/// pallet handling entirely.
		/// </summary>
		public void SetupPalletUse()
		{
			if (DeviceSettings.HasCalratro || DeviceSettings.HasVelbeno)
				return;

			SetupPalletUseAsync();
		}

		/// <summary>
		/// Chooses which Item prompt sits in Fields and clears any selected pallet, taking focus
		/// only when setfocus is true.
		/// </summary>
		public virtual async Task SetupPalletUseAsync(bool setfocus = true)
		{
			if (DeviceSettings.HasCalratro || DeviceSettings.HasVelbeno)
				return;

			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				// The slot is found before the swap, so the same list position keeps whichever
				// Item instance is current.
				var fieldIndex = Fields.IndexOf(GetField("Item"));

				CurrentPallet = null;

				var sameWarehouse = DeviceSettings.CurrentWarehouseCode.Equals(DeviceSettings.CurrentWarehouseToCode);

				// Pallet moves need a multibin source, pallets enabled for the company, source and
				// destination the same warehouse, and online mode.
				if (DeviceSettings.CurrentWarehouse.IsMultiBin && DeviceSettings.CurrentCompany.PalletSetup.PalletOn && sameWarehouse && !DeviceSettings.Setup.UseOfflineMode)
					Fields[fieldIndex] = _PalletItemField;
				else
					Fields[fieldIndex] = _ItemField;

				if (setfocus)
					DesktopClient.ActivateInputFor(CurrentField);
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("TransfersApplication.SetupPalletUse", string.Format("Error raised: {0}", ex.Message));
				
				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title, strMsg, false, false, false);
			}
		}

		/// <summary>
		/// In scan-each mode on the Quantity prompt, enters 1 and proceeds; otherwise just focuses
		/// the current prompt.
		/// </summary>
		public virtual void SetQuantityForScanEachItem()
		{
			if (ScanEach && CurrentField.Name.Equals("Quantity"))
			{
				CurrentField.Value = "1";
				QuantityProceed();
				CurrentField.Value = "";
			}
			else
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
		}
		
		/// <summary>
		/// Saves the comment on the current item, which copies it into each line it writes, and
		/// continues to the bin step.
		/// </summary>
		public virtual void CommentProceed()
		{
			DesktopClient.Announce(true);
			CurrentField.Value = CurrentItem.Comment = DesktopClient.activeTextBox.Text;
			DesktopClient.PlaySuccess();
			SetForBin();
		}

		/// <summary>
		/// In bin-first mode, moves BinFrom and BinTo in front of Item; otherwise in front of Lot.
		/// HasOx keeps the order unchanged.
		/// </summary>
		public virtual void RearrangeItemBinFields()
		{
			if (DeviceSettings.HasOx) return;

			int indexToInsert = -1;

			if (AllowInventoryTransfersBinFirst)
			{ // field order should be: BinFrom, BinTo, Item, etc
				indexToInsert = Fields.IndexOf(GetField("Item"));
			}
			else
			{  // field order should be: Item, BinFrom, BinTo, Lot, etc
				indexToInsert = Fields.IndexOf(GetField("Lot"));
			}

			var binFromField = GetField("BinFrom");
			var binToField = GetField("BinTo");

			// Only moves when BinFrom comes after the target, so the target's index is still
			// correct after the removals.
			if (Fields.IndexOf(binFromField) > indexToInsert)
			{	//move before item or lot/serial
				binFromField.ReadOnly = false;
				binToField.ReadOnly = false;
				Fields.Remove(binFromField);
				Fields.Remove(binToField);
				// Both are inserted at the same index, BinTo first, so BinFrom ends up in front:
				// with Item at 5, the order becomes BinFrom 5, BinTo 6, Item 7.
				Fields.Insert(indexToInsert, binToField);
				Fields.Insert(indexToInsert, binFromField);
			}
		}

		/// <summary>
		/// Starts RemoveFromPalletAsync without waiting for it.
		/// </summary>
		public void RemoveFromPallet()
		{
			RemoveFromPalletAsync();
		}

		/// <summary>
		/// Toggles between the Item and PalletNo prompts. Showing PalletNo needs the server version
		/// check to pass, and in bin-first mode PalletNo is moved after BinTo. Returning to Item
		/// redoes the pallet setup. Either way the current pallet is cleared.
		/// </summary>
		public virtual async Task RemoveFromPalletAsync()
		{
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				// if pallet prompt is not on, then activate it and give it focus, else focus the item prompt.
				bool palletVisible = GetField("PalletNo").Visible;
				GetField("Item").Visible = true;
				GetField("PalletNo").Visible = false;
				CurrentField = GetField("Item");
				CurrentPallet = null;

				if (!palletVisible)
				{
					if (DesktopClient.ConnectItVersion() >= 17.0327)
					{
						if (this.AllowInventoryTransfersBinFirst)
						{
							// Move PalletNo after BinTo for bin first
							var palletNoField = this.GetField("PalletNo");
							this.Fields.Remove(palletNoField);
							int binToIndex = this.Fields.IndexOf(this.GetField("BinTo"));
							this.Fields.Insert(binToIndex + 1, palletNoField);
						}

						GetField("Item").Visible = false;
						GetField("PalletNo").Visible = true;
						CurrentField = GetField("PalletNo");
						CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
						DesktopClient.SetInputText("");
					}
					else
						await DesktopClient.ShowMessageBoxAsync("ConnectIt Update Required", "Please contact support about updating your ConnectIt service to 17.3.27 or newer to use this feature.", false, false, false);
				}

				// Back on Item, SetupPalletUseAsync puts the right Item instance into the list and
				// focuses it.
				if (CurrentField == GetField("Item"))
					await SetupPalletUseAsync(setfocus : true);// done like this to set the fieldindex for "Item" field
				
				DesktopClient.ActivateInputFor(CurrentField);
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("TransfersApplication.RemoveFromPallet", string.Format("Error raised: {0}", ex.Message));
				
				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(this.Title, strMsg, false, false, false);
			}
		}

		/// <summary>
		/// Writes a whole serial range as one line (Qty 1, QtyRange set to the count), after
		/// checking the serial length, the 1000 limit and the available quantity. Then it updates
		/// counters and prints and auto-sends when configured.
		/// </summary>
		async public override Task RangeQuantityProceedAsync()
		{
			// The ending serial must fit in 15 characters, like single serials.
			if (SerialRange.EndingSerial.Length > 15)
			{
				await DesktopClient.ShowMessageBoxAsync("Serial Error", "The range of serial numbers generated by this quantity will exceed the max length of 15.", false, false, false);
				DesktopClient.ActivateInputFor(CurrentField);
				return;
			}

			if (SerialRange.Quantity > 1000)
			{
				await DesktopClient.ShowMessageBoxAsync("Warning", "The limit is 1000 new serials at a time.  Please set the quantity to 1000 or less.", false, false, false);
				DesktopClient.ActivateInputFor("RangeQuantity");
				return;
			}
			// Same over-transfer rule as QuantityProceedAsync, comparing the range count with the
			// available quantity.
			if (!DeviceSettings.HasIgnoreInvQty && ((BinFromQuantity < (decimal)SerialRange.Quantity) && (!DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersNegativeQTY)))
			{
				await DesktopClient.ShowMessageBoxAsync("Over Transfer", string.Format("You are trying to transfer {0} items, but there are only {1} items available in {2}.  You may not transfer more items than are available.",
					SerialRange.Quantity.ToString(DeviceSettings.DigitPattern),
					BinFromQuantity.ToString(DeviceSettings.DigitPattern),
					CurrentBinCode ?? "warehouse " + DeviceSettings.CurrentWarehouseCode),
					false,
					false,
					false);
				DesktopClient.ActivateInputFor("RangeQuantity");
				return;
			}

			PopulateTrxItem je = new PopulateTrxItem
			{
				AccumulateQty = false,
				AltBinLocation = DeviceSettings.CurrentWarehouseTo.IsMultiBin ? this.CurrentBinToCode : "",
				BatchNo = this.BatchNo,
				BinLocation = DeviceSettings.CurrentWarehouse.IsMultiBin ? this.CurrentBinCode : "",
				Comment = this.CurrentItem.Comment,
				CompanyCode = DeviceSettings.CurrentCompanyCode,
				DeviceID = DeviceSettings.DeviceId,
				ItemCode = this.CurrentItem.ItemCode,
				Lotsn = this.CurrentSerial,
				MasUserID = DeviceSettings.masUserID,
				Qty = 1,
				ToWarehouseCode = DeviceSettings.CurrentWarehouseToCode,
				UOM = this.CurrentUOM,
				WarehouseCode = DeviceSettings.CurrentWarehouseCode,
				QtyRange = (int)SerialRange.Quantity
			};

			if (GS1Barcode != null)
			{
				je.MD_Dist_S1 = GS1Barcode.AdditionalId;
				je.MD_Dist_S2 = GS1Barcode.ExpDate;
				je.MD_Dist_S3 = GS1Barcode.ProdDate;
			}
			if (CurrentPallet != null)
			{
				je.PalletID = CurrentPallet.PalletID;
				je.PostTrxOffPallet = true;
			}

			DataAccess.ResponseSet iSetResponse = await DesktopClient.PostJsonResponseSetAsync(String.Format("Populate/PostPopulateTrxTransaction"), je, "Please wait. Writing collected data...", true);

			// A null response may mean the server timed out while still creating the serials, so
			// the user is told to check Review before retrying.
			if (iSetResponse == null)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please check the Review before attempting to add these serials again in case the connection timed out from the server taking so long to create the new serials.", false, false, false);
				CurrentField.Value = string.Empty;
				return;
			}

			// The server's created count sets the scanned display and lowers the available
			// quantity: 50 created from 120 leaves 70.
			if (iSetResponse.BooleanValue)
			{
				GetField("QtyScanned").ValueAsDecimal = iSetResponse.DecimalValue;
				BinFromQuantity -= iSetResponse.DecimalValue;
			}

			if (!iSetResponse.BooleanValue && !string.IsNullOrEmpty(iSetResponse.ErrorDescription))
			{
				await DesktopClient.ShowMessageBoxAsync("Error", iSetResponse.ErrorDescription, false, false, false);
				CurrentField.Value = string.Empty;
				return;
			}
			DesktopClient.PlaySuccess();
			AddPrintDataToCache(CurrentSerial);
			await this.QuantitySerialProceedAsync(this.CurrentItem); // this will take care of printing and post

			if (DeviceSettings.PrinterConfig.PrintMethod == DataAccess.PrintConfig.LabelPrintMethod.Auto
				|| DeviceSettings.PrinterConfig.PrintMethod == DataAccess.PrintConfig.LabelPrintMethod.Prompt)
				await this.DoPrintAsync();

			if (DeviceSettings.HasInventoryAutoSend)
				await PostAsync(warn: false);

			// The busy flag is cleared only when the method reaches its end.
			this.bIsValidating = false;
		}

		/// <summary>
		/// Replaces the label cache with the current line: profile printer settings, item, unit,
		/// bins, lot or serial, print quantity, batch and expiry, plus GS1 data.
		/// </summary>
		protected virtual void AddPrintDataToCache(string lotSerialNo)
		{
			ITPrintData = new ITPrintData();
			ITPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.InvPrintDirectorID.NullToEmptyString().Trim();
			ITPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.InvPrinterName.NullToEmptyString().Trim();
			ITPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.InvLabelFileName.NullToEmptyString().Trim();
			// No label count is set here.
			ITPrintData.LabelsQty = 0;
			ITPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
			ITPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
			ITPrintData.WarehouseCode = DeviceSettings.CurrentWarehouseCode.NullToEmptyString();
			ITPrintData.ItemCode = CurrentItem.ItemCode;
			ITPrintData.ItemDescription = this.CurrentItem.ItemCodeDesc;
			ITPrintData.UOM = CurrentUOM;
			ITPrintData.BinLocation = CurrentBinCode;
			ITPrintData.AlternateBinLocation = DeviceSettings.CurrentWarehouseTo.IsMultiBin ? this.CurrentBinToCode : "";
			ITPrintData.LotSerial = lotSerialNo;
			// Quantity comes from the item's QtyToPrint.
			ITPrintData.Quantity = this.CurrentItem.QtyToPrint;

			ITPrintData.BatchNo = this.BatchNo;
			// Expiry is written as a short date, or empty when there is none.
			ITPrintData.Expiration = !this._ExpirationDate.HasValue ? "" : this._ExpirationDate.Value.ToShortDateString();

			AddGS1DataForPrint(PrintFactory.PrintTransType.INV);
		}

		// API calls

		async protected Task<DataAccess.ResponseSet> TransferAllocatedPalletsAsync()
		{
			// Returns null when the request throws, which ProcessBinFromAllocationsAsync reports
			// as an internal error.
			DataAccess.ResponseSet oResponse = new DataAccess.ResponseSet();

			try
			{
				string strUrl = string.Format("IMTrx/TransferAllocatedPallets?masUserID={0}&deviceID={1}&warehouseCode={2}&warehouseToCode={3}&binLocation={4}&altBinLocation={5}&itemCode={6}&companyCode={7}",
					DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
					DeviceSettings.DeviceId.ToUrlFriendly(),
					DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
					DeviceSettings.CurrentWarehouseToCode.ToUrlFriendly(),
					CurrentBinCode.ToUrlFriendly(),
					CurrentBinToCode.ToUrlFriendly(),
					CurrentItem.ItemCode.ToUrlFriendly(),
					DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly());

				oResponse = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>(strUrl, "Please wait. Transferring Pallets...", true);
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteLog("TransfersApplication.TransferAllocatedPalletsAsync", string.Format("Error raised: {0}", ex.Message));
				oResponse = null;
			}

			return oResponse;
		}

		async protected virtual Task<DataAccess.Lookup<DataAccess.PalletLookup>> GetPalletLookupAsync()
		{
			// On an exception the empty Lookup created here is returned, not null.
			DataAccess.Lookup<DataAccess.PalletLookup> oResponse = new DataAccess.Lookup<DataAccess.PalletLookup>();

			try
			{
				string url = $"Pallet/TransferOffPalletLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}";
				// The bin filter is added only when the server version check passes and the flow
				// is bin-first, so pallets from other bins are left out.
				if (DesktopClient.ConnectItVersion() >= 18.0716 && AllowInventoryTransfersBinFirst)
					url += $"&binLocation={CurrentBinCode.ToUrlFriendly()}";

				oResponse = await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.PalletLookup>>(url, "Please wait. Loading pallets...", true);
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("TransfersApplication.GetPalletLookupAsync", string.Format("Error raised: {0}", ex.Message));
				
			}

			return oResponse;
		}

		protected async Task<DataAccess.Lookup<DataAccess.PalletInfoSet>> ValidatePalletAsync(string palletID)
		{
			// As with the lookup, failures return the empty default; the bin filter follows the
			// same version and bin-first rule.
			DataAccess.Lookup<DataAccess.PalletInfoSet> oResponse = new DataAccess.Lookup<DataAccess.PalletInfoSet>();

			try
			{
				string url = $"Pallet/ValidateTransferOffPallet?palletID={palletID.ToUrlFriendly()}&warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}";
				if (DesktopClient.ConnectItVersion() >= 18.0716 && AllowInventoryTransfersBinFirst)
					url += $"&binLocation={CurrentBinCode.ToUrlFriendly()}";

				oResponse = await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.PalletInfoSet>>(url, "Please wait. Validating  pallet...", true);	
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("TransfersApplication.ValidatePalletAsync", string.Format("Error raised: {0}", ex.Message));
				
			}

			return oResponse;
		}

		protected virtual async Task<DataAccess.ResponseRecordList<DataAccess.ItemInfoSet>> PostTrxScanEachItem(string itemCode, string aliasItemCode)
		{
			// Holds the result; on an exception it is returned empty, so ItemProceedAsync treats
			// the scan as unsuccessful and runs its normal checks on it.
			DataAccess.ResponseRecordList<DataAccess.ItemInfoSet> oResult = new DataAccess.ResponseRecordList<DataAccess.ItemInfoSet>();

			// This post uses the stored proc WMS_S_CreateItemInfo_For_AliasNewOnly. It creates a new item based on the item that is being aliased.
			// It does not allow it to fire off infinitely, because the UDF_10 field is given the alias item number so it knows it has already fired off when it cycles back through this API method.
			// This also stops after the second time. The 3rd part of the UDF_10 field (MD_Line_Nx) is a counter of how many alias items have been scanned and it only does two of them.
			try
			{
				// MD_Line_N1 carries the negative-quantity permission as a number, 1 or 0, via
				// Convert.ToDecimal on a bool.
				PopulateTrxItem je = new PopulateTrxItem
				{
					AccumulateQty = false,
					BatchNo = this.BatchNo,
					CompanyCode = DeviceSettings.CurrentCompanyCode,
					DeviceID = DeviceSettings.DeviceId,
					ItemCode = itemCode,
					MasUserID = DeviceSettings.masUserID,
					Qty = 1,
					ToWarehouseCode = DeviceSettings.CurrentWarehouseToCode,
					WarehouseCode = DeviceSettings.CurrentWarehouseCode,
					UDF_10 = aliasItemCode,
					MD_Line_N1 = Convert.ToDecimal(DeviceSettings.CurrentUser.WMSProfile.AllowInventoryTransfersNegativeQTY),
					PalletID = CurrentPallet?.PalletID,
					PostTrxOffPallet = CurrentPallet != null,
					BinLocation = CurrentBinCode
				};

				if (GS1Barcode != null)
				{
					je.MD_Dist_S1 = GS1Barcode.AdditionalId;
					je.MD_Dist_S2 = GS1Barcode.ExpDate;
					je.MD_Dist_S3 = GS1Barcode.ProdDate;
				}
				oResult = await DesktopClient.PostJsonAsync<DataAccess.ResponseRecordList<DataAccess.ItemInfoSet>>(string.Format("IMTrx/PostTrxScanEachItem?companyCode={0}",
					DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()), je);
			}
			catch (Exception ex)
			{
				Evtetro.Common.LogWriterClass.WriteLog("Transfers.PostTrxScanEachItem", string.Format("Error raised: {0}", ex.Message));

				// Do nothing on a communication error, don't want an operator to be hog tied.
			}

			return oResult;
		}

		/// <summary>
		/// Starts SoNumProceedAsync without waiting for it.
		/// </summary>
		public virtual void SoNumProceed()
		{
			SoNumProceedAsync();
		}

		/// <summary>
		/// Saves the SO number in the item's UDF_1, which serial lines send as MD_Line_S1, then
		/// moves to the comment or the bin step.
		/// </summary>
		public virtual async Task SoNumProceedAsync()
		{
			DesktopClient.Announce(true);
			CurrentField.Value = CurrentItem.UDF_1 = DesktopClient.GetInputText();
			DesktopClient.PlaySuccess();

			#region TT17356 enable Comment/Trx Reference after UOM prompt.
			if (DeviceSettings.HasModKey("WH_TRANSFERSCOMMENT"))
			{
				CurrentField = this.GetField("Comment");
				CurrentField.Visible = true;
				DesktopClient.ActivateInputFor(CurrentField);
				return;
			}
			#endregion
			await this.SetForBinAsync();
		}

		/// <summary>
		/// Runs once when the print screen closes: it unsubscribes, clears the label cache, and
		/// returns focus to the current prompt.
		/// </summary>
		protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, EventArgs e)
		{
			DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
			ITPrintData = null;

			DesktopClient.ActivateInputFor(CurrentField);
		}

		/// <summary>
		/// Runs once when the review screen closes and refreshes the scanned count from review
		/// data.
		/// </summary>
		public virtual void DesktopClient_OnReviewApplicationClosing(object sender, EventArgs eventArgs)
		{
			DesktopClient.OnReviewApplicationClosing -= DesktopClient_OnReviewApplicationClosing;

			// The count is the sum of TransactionQuantity over review rows for the current item:
			// rows of 2 and 3 give 5.
			if (CurrentItem != null)
			{
				//Have to Update UI Qty
				QtyScanned = Convert.ToInt32(ReviewItemsRepository.Items.Where(i => i.ItemCode == CurrentItem.ItemCode).Sum(i => i.TransactionQuantity));
				GetField("QtyScanned").Value = QtyScanned.ToString();
			}
		}

	}
}
