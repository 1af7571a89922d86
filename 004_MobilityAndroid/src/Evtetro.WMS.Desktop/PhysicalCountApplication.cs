/*
 * Runs a count-by-item physical inventory screen. The user picks a warehouse, then scans or looks
 * up an item, may pick a UOM and a bin, and then enters a lot, a serial, a serial range or a
 * quantity. Each count is posted to the server as a physical count transaction line, and a final
 * Submit asks the server to process everything counted on the device. The field handlers chain
 * into one another through CurrentField and share CurrentItem, CurrentBinCode, CurrentLotCode and
 * CurrentSerial, so each step relies on the earlier steps having set those values. The item, bin,
 * lot and serial handlers wait on a shared bIsValidating flag, and the item, warehouse-item and
 * bin caches are loaded lazily for the current warehouse and company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.Classes;
using Evtetro.WMS.Desktop.Classes.ConnectIt;
using Evtetro.WMS.Desktop.DataAccess;
using static Evtetro.WMS.Desktop.DataAccess.PrintConfig;
using static Evtetro.WMS.Desktop.PrintFactory;
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Services.ReviewItemsService;
using Xamarin.Forms;
using static Evtetro.WMS.Desktop.EvtetroApplication;

// ReSharper disable once CheckNamespace
namespace Evtetro.WMS.Desktop
{
	//simple inventory count by item to populate physical count transaction
	public class PhysicalCountApplication : EvtetroApplication
	{
		/// <summary>
		/// Container for the item returned from the result list
		/// Use to populate UI fields for the Item and ignore fields for the count
		/// </summary>
		public ItemInfoSet CurrentItem;
		/// <summary>
		/// Set while GetWarehouseItemsInBackground awaits the server, so a second call made during
		/// the load returns at once instead of starting another request.
		/// </summary>
		protected bool _isLoadingWarehouseItems;
		/// <summary>
		/// Set while GetItemsInBackground awaits the server, so an overlapping call returns at once
		/// instead of loading the item list twice.
		/// </summary>
		protected bool _isLoadingItems;

		/// <summary>
		/// this is the ConnectIt client for invoking server side methods via rest api
		/// </summary>
		protected IMTrxService _imTrxService = new IMTrxService();

		/// <summary>
		/// Item lookup cache filled by GetItemsInBackground. PostAsync clears it after a successful
		/// submit, which makes the next load fetch from the server again.
		/// </summary>
		protected List<ItemLookup> _items = new List<ItemLookup>();
		/// <summary>
		/// Warehouse item cache filled by GetWarehouseItemsInBackground for the warehouse recorded
		/// in _itemWarehouse.
		/// </summary>
		protected List<ItemWarehouse> _warehouseItems = new List<ItemWarehouse>();
		/// <summary>
		/// Bin cache for the bin lookup. BinLookupAsync reloads it when none of the cached bins
		/// belongs to the current warehouse.
		/// </summary>
		protected List<BinLookup> _bins = new List<BinLookup>();
		/// <summary>
		/// Warehouse code the item caches were last loaded for. When it differs from the current
		/// warehouse, GetItemsInBackground reloads them.
		/// </summary>
		protected string _itemWarehouse = string.Empty;

		/// <summary>
		/// Items already validated in this counting session. ItemProceedAsync searches it before
		/// asking the server, and WarehouseProceedAsync empties it whenever a new warehouse is
		/// accepted.
		/// </summary>
		protected List<ItemInfoSet> _pcItems = new List<ItemInfoSet>();

		/// <summary>
		/// Default registration as the count-by-item screen in one-by-one mode. Actions starts
		/// empty because every prompt's actions are built per field in CreateInputFields.
		/// </summary>
		public PhysicalCountApplication() : base(title: "Count by Item", key: "PhysicalCount",
			mode: ApplicationMode.OneByOne)
		{
			Actions = new List<FieldAction>();
		}

		/// <summary>
		/// Lets derived screens reuse the same counting flow under their own title, key and mode.
		/// </summary>
		public PhysicalCountApplication(string title, string key, ApplicationMode mode) : base(title, key, mode)
		{
			Actions = new List<FieldAction>();
		}

		/// <summary>
		/// Base initialization runs first. After it, the transaction code, GS1 quantity behavior,
		/// submit URL and scan-each flags are set from device and user settings before the fields
		/// are built, because CreateInputFields reads ShowsScanEachOption when it creates the
		/// scan-each action.
		/// </summary>
		public override async Task Init(string firstField = null, string firstFieldValue = null)
		{
			await base.Init(firstField, firstFieldValue);
			TranCode = ExtensionMethod.TransactionCode.PhysicalCount;
			// The profile value is cast straight to the enum, so its number has to match one of
			// the GS1QtyPromptType members that LotProceedAsync and SetInputAfterBinAsync test.
			GS1QtyPrompt = (GS1QtyPromptType)DeviceSettings.CurrentProfile.AllowPhysicalCountQuantityFromGS1Scan;
			//the url for sending the counted items
			PostUrl =
				$"PCbyItem/ProceedPCByItemTran?userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode={(DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()).ToUrlFriendly()}";
			// ShowsScanEach is later passed to QtyProceed when a quantity is entered, and
			// ShowsScanEachOption decides whether the Item prompt offers the scan-each toggle.
			ShowsScanEach = DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountScanningInEaches;
			ShowsScanEachOption = DeviceSettings.CurrentProfile.AllowPhysicalCountScanEachOptions;
			// Has to run before the GetField call below, because it replaces the whole Fields list
			// and makes Warehouse the current field.
			CreateInputFields();
			// Prefills the Warehouse field with the device default before SetDefaultWarehouseValue
			// runs. An unset default becomes an empty string rather than null.
			GetField("Warehouse").Value = DeviceSettings.DefaultWarehouseERPCode.NullToEmptyString();
			SetDefaultWarehouseValue();
		}

		/// <summary>
		/// Warehouse proceeds to the next field in the sequence which is the Item. 
		/// The warehouse is matched on the input text, then on the trimmed text of the active textbox.
		/// Warehouse is set if match is found.
		/// </summary>
		public override async Task WarehouseProceedAsync()
		{
			// Get warehouse that matches on warehouse code
			Warehouse wh = null;
			
			// Only warehouses of the current company can match. The input text is tried first and
			// the trimmed textbox text second, so an entry that carries surrounding spaces can
			// still match on the second pass.
			wh = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.CompanyERPCode == DeviceSettings.CurrentCompanyCode &&
			                                                       w.ERPCode == DesktopClient.GetInputText());

			if (wh == null)
			{
				wh = DeviceSettings.UserWarehouses.FirstOrDefault(w =>
					w.CompanyERPCode == DeviceSettings.CurrentCompanyCode &&
					w.ERPCode == DesktopClient.activeTextBox.Text.Trim());
			}

			if (wh != null)
			{
				DesktopClient.PlaySuccess();
				// The chained assignment stores the code both as the device's current warehouse,
				// which every later server call sends, and as the field value.
				DeviceSettings.CurrentWarehouseCode = CurrentField.Value = wh.ERPCode;
				// Display text is the code, a pipe, an optional multi-bin marker and the
				// description. For example, code '001' with description 'Main' shows '001 | (MB)
				// Main' in a multi-bin warehouse and '001 | Main' otherwise.
				CurrentField.Text = $"{wh.ERPCode} | {(wh.IsMultiBin ? "(MB) " : "")}{wh.Description}";
				DesktopClient.SetInputText(CurrentField.Text);

				//clear the items in the review
				_pcItems.Clear();
				// Stored as the text 'True' or 'False'. ItemProceedAsync reads it back with
				// GetBoolSetting to send useMultiBin when it validates an item.
				DesktopClient.Settings["UseMultiBin"] = DeviceSettings.CurrentWarehouse.IsMultiBin.ToString();
				DesktopClient.ActivateInputFor("Item");
			}
			else
			{
				// When nothing matches, the prompt stays on Warehouse and no session state is
				// cleared.
				await DesktopClient.ShowMessageBoxAsync("Error", "Please select or type valid warehouse.");
			}
		}

		/// <summary>
		/// For inventory count, post the rest API to populate the transaction file,
		/// clear the item, serial, and quantity, increase the display of "Qty Scanned",
		/// and jump to Item field if not ScanEach, else prompt for Bin field
		/// </summary>
		public override async Task QuantitySerialProceedAsync(CurrentItemModel currentItem)
		{
			// Picks the lot or serial that goes on the label. A valuation containing 5 uses the
			// lot code and one containing 6 uses the serial. Any other valuation leaves it empty,
			// and if both digits appeared the serial would win because it is checked second.
			var code = string.Empty;

			if (CurrentItem.Valuation.Contains("5")) code = CurrentLotCode;
			if (CurrentItem.Valuation.Contains("6")) code = CurrentSerial;
			// Print data is cached before the next prompt is chosen, so DoPrintAsync further down
			// has a label request to work with.
			AddPrintDataToCache(code);

			// Scan-each-item mode, or a serial item in scan-each mode, returns straight to Item
			// for the next scan. Serial items skip the QtyScanned update here because
			// SerialProceedAsync has already shown the server's running total.
			if (ScanEachItem || (CurrentItem.Valuation.Contains("6") && ScanEach))
			{
				// For non-serial items, the displayed total is the running quantity the server
				// returned, which QuantityProceedAsync or the scan-each path stored in
				// CurrentItem.QtyScanned.
				if (!CurrentItem.Valuation.Contains("6")) GetField("QtyScanned").ValueAsDecimal = CurrentItem.QtyScanned;
				CurrentField = GetField("Item");
				AdjustVisibleFields("Item");
			}
			else if (IsSerialRangeMode)
			{
				// In serial range mode the next starting serial is requested instead of returning
				// to Item.
				CurrentField = GetField("Serial");
				AdjustVisibleFields("Serial");
			}
			else
				await base.QuantitySerialProceedAsync(CurrentItem);

			// Both the Auto and the Prompt print methods open the print flow after each count. Any
			// other method prints nothing at this point.
			if (DeviceSettings.PrinterConfig.PrintMethod == LabelPrintMethod.Auto |
			    DeviceSettings.PrinterConfig.PrintMethod == LabelPrintMethod.Prompt)
				await DoPrintAsync();

			// Clears whichever field is now current and focuses it, ready for the next entry.
			CurrentField.Value = "";
			DesktopClient.ActivateInputFor(CurrentField.Name);
		}

		/// <summary>
		/// Opens the print screen for the cached ITPrintData. When that screen closes,
		/// DesktopClient_OnPrintApplicationClosing clears the cache and removes its own
		/// subscription.
		/// </summary>
		public override async Task DoPrintAsync()
		{
			// With no cached label data and no print method chosen, the user is only told there is
			// nothing to print. Any answer other than Yes sets the method back to NotDefined and
			// turns the print icon off.
			if (ITPrintData == null && DeviceSettings.PrinterConfig.PrintMethod == LabelPrintMethod.NotDefined)
			{
				DialogResult result = await DesktopClient.ShowMessageBoxAsync("Print",
					"There is no data to print.", "Ok", null,
					"Cancel Manual Printing");
				if (result != DialogResult.Yes)
				{
					DeviceSettings.PrinterConfig.PrintMethod = LabelPrintMethod.NotDefined;
					DesktopClient.SetPrintIcon(false);
				}

				// Focus returns to the current field and the print screen is not opened.
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			// Subscribing just before the print screen opens pairs with the unsubscribe in the
			// closing handler, so that handler runs once for each print.
			DesktopClient.OnPrintApplicationClosing += DesktopClient_OnPrintApplicationClosing;
			DesktopClient.ShowPrintPrepare();
		}

		/// <summary>
		/// Rebuilds the entire field list, so any field state from an earlier run is discarded.
		/// Field order matters, because the UOM field is addressed below by index 3.
		/// </summary>
		public virtual void CreateInputFields()
		{
			// This mod key raises SerialFieldLength to 40, which is the limit SerialProceedAsync
			// checks single serials against.
			if (DeviceSettings.HasModKey("WH_40DIGITSERIAL"))
			{
				SerialFieldLength = 40;
			}

			// The range toggle is created here only when this mod key is present. The Serial
			// field's action list below includes FieldActionSerialRange in either case.
			if (DeviceSettings.HasModKey("WH_SERIAL_RANGE_RECEIVING"))
			{
				FieldActionSerialRange = new FieldAction("SerialRange", Resources.Tool_Select_Range,
					Resources.Tool_Select_Range_Selected, "Single", "Range", false, ToggleSerialRangeMode);
			}

			// Quantity starts hidden. It becomes current only through SetInputAfterBinAsync or
			// LotProceedAsync, once the bin and any lot are known.
			var fieldQuantity = new Field
			{
				Name = "Quantity",
				Visible = false,
				ReadOnly = false,
				Label = "Quantity",
				Actions = new List<FieldAction>
				{
					new FieldAction("Enter", Resources.Tool_Enter, QuantityProceed),
					new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)
				},
			};

			// The old fields are cleared before the new list replaces them.
			Fields.Clear();
			Fields = new List<Field>
			{
				new Field
				{
					// Warehouse is the first prompt. It accepts up to three characters and has
					// NeedPadding0 set.
					Name = "Warehouse",
					ReadOnly = false,
					Visible = true,
					Label = "Warehouse",
					MaxLength = 3,
					NeedPadding0 = true,
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Resources.Tool_Enter, WarehouseProceed),
						DesktopClient.CreateLookupAction(true, new DoAction(WarehouseLookup)),
						new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
					},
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
						DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber,
							ItemLookup),
						new FieldAction("Submit", Resources.Tool_Submit, Post, "Send"),
						DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowINVPrint, PrintQuantity),
						new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
						DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt),
					},
					ContextActions = new List<FieldAction>
					{
						new FieldAction("Review", Resources.Review_btn, OpenReview),
					}
				},
				new Field
				{
					Name = "ItemDescription",
					Visible = false,
					ReadOnly = true,
					Actions = new List<FieldAction>()
				},

				new Field
				{
					Name = "UOM",
					Label = "UOM",
					Visible = false,
					ReadOnly = DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountPromptUOM == 0,
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Resources.Tool_Enter, UOMProceed),
						DesktopClient.CreateLookupAction(true, new DoAction(UOMLookup)),
						new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
					},
				},
				new Field
				{
					Name = "Bin",
					Visible = false,
					ReadOnly = false,
					Label = "Bin",
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Resources.Tool_Enter, BinProceed),
						DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber,
							BinLookup),
						new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
					},
				},
				CreateLotField(LotProceed, false, null,
					new List<FieldAction> {new FieldAction("Finish Item", SetInputToItem)}),
				new Field(ToggleUOMDisplay)
				{
					Name = "QtyScanned",
					Visible = false,
					ReadOnly = true,
					Label = "Qty Scanned",
					Actions = new List<FieldAction>()
				},
				fieldQuantity,
				new Field
				{
					Name = "LastSerials",
					IsFullWidthTextbox = true,
					IsWidePrompt = true,
					MaxLength = 100,
					Label = "Last Serials:",
					ReadOnly = true,
					Focusable = false,
					Visible = false,
					Actions = new List<FieldAction> { }
				},
				new Field
				{
					Name = "Serial",
					Visible = false,
					ReadOnly = false,
					Label = "Serial",
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Resources.Tool_Enter, SerialProceed),
						FieldActionSerialRange,
						new FieldAction("Submit", Resources.Tool_Submit, Post, "Send"),
						new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
					},
					ContextActions = new List<FieldAction>
					{
						new FieldAction("Finish Item", SetInputToItem),
						new FieldAction("Review", Resources.Review_btn, OpenReview),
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
					TextChangedAction = (sender, args) => ComputeEndingSerialNumber(sender, args),
					Actions = new List<FieldAction>
					{
						new FieldAction("Enter", Resources.Tool_Enter, RangeQuantityProceed),
						new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard),
					},
				}
			};

			//Show the UOM Prompt conditionally
			if (DeviceSettings.CurrentUser.WMSProfile != null &&
			    DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountPromptUOM == 0)
				Fields[3].Actions.Clear();

			// Fields[3] above is the UOM field. When the profile does not prompt for UOM, its
			// actions are removed, which matches its ReadOnly setting. Warehouse is then made
			// visible and current.
			Fields[0].Visible = true;
			CurrentField = Fields[0];

			//remove "Finish Item" action for Lot, Serial if device setting HasFinishItemButton == false
			if (!DeviceSettings.HasFinishItemButton)
			{
				// Without a Finish Item button, every context action on Lot is removed. Serial
				// loses only Finish Item and keeps Review.
				GetField("Lot").ContextActions.Clear();
				GetField("Serial").ContextActions
					.RemoveAll(a => a.Name.Equals("Finish Item"));
			}
		}

		/// <summary>
		/// First try to find the item in the items lookup
		/// If not found, call the service to validate item in the warehouse database
		/// If item class valuation is serial, prompts for serial to scan
		/// If item class valuation is lot, prompts for lots
		/// If item class valuation is not lot nor serial, prompts either for bins, quantity, or UOM depending the setting 
		/// </summary>
		public override async Task ItemProceedAsync()
		{

            // If another handler holds bIsValidating, this waits in 500 ms steps until it is
            // released and then claims it. Bin, lot and serial entries use the same flag, so a
            // path that leaves it set makes those handlers keep waiting.
            if (bIsValidating)
            {
                while (bIsValidating)
                {
                    await Task.Delay(500);
                }
            }
			bIsValidating = true;

            // The screen stays locked while the item is resolved, and it is unlocked on the
            // success and cancel paths below.
            DesktopClient.LockScreen("Loading... Please wait");

            string strBarcode = DesktopClient.activeTextBox.Text.Trim();

			// Reset so that GS1 data from an earlier scan cannot flow into this item's lot, serial
			// or quantity.
			GS1Barcode = null;

			if(DeviceSettings.HasGS1Barcode)
			{
				// When the scan parses as GS1, the item code inside it replaces both the barcode
				// and the textbox text. When it does not parse, GS1Barcode goes back to null and
				// the raw scan is used.
				GS1Barcode = new GS1Barcode(strBarcode);
				if(GS1Barcode.ParseItemStatusOK)
				{
					strBarcode = DesktopClient.activeTextBox.Text = GS1Barcode.ItemCode;
				}
				else
				{
					GS1Barcode = null;
				}
			}

			// The Item field holds the scanned or GS1 item code until an alias or server lookup
			// replaces it.
			CurrentField.Value = strBarcode;

			// A local alias match swaps the input for the real item code and records the alias
			// number. strBarcode then becomes a fixed marker, and that marker is what goes out as
			// the alias code in the validation calls below until the alias handling further down
			// resets it.
			ItemWithAlias itemalias = ItemsAndAliasesRepository.Find(strBarcode);
			if (itemalias != null)
			{
				CurrentField.Value = DesktopClient.activeTextBox.Text = itemalias.ItemCode;
				CurrentAliasCode = itemalias.AliasItemNo;
				strBarcode = "*^RESOLVED^*";
			}
			else
			{
				// With multi-item aliases, an unresolved code is sent to the server. A null answer
				// cancels the scan, an empty string keeps the scanned text, and any other value is
				// taken as the chosen item code.
				if (DeviceSettings.HasAliasListMultiItems)
				{
					//Not resolved? post the alias to the server
					string strSelectedItem = await GetAvailItems4Alias(strBarcode);
					// Cancelling releases the lock, unlocks the screen and leaves the Item prompt
					// active for another try.
					if(strSelectedItem == null)
					{
						bIsValidating = false;
						DesktopClient.UnlockScreen();
						DesktopClient.ActivateInputFor(CurrentField.Name);
						return;
					}
					if (!strSelectedItem.Equals(string.Empty))
					{
						DesktopClient.SetInputText(strSelectedItem);
					}
					else
					{
						DesktopClient.SetInputText(strBarcode);
					}
				}
			}

			// The Item value is taken from the input after any GS1 or alias substitution.
			GetField("Item").Value = DesktopClient.GetInputText().Trim();


			// With the show-serials mod key, moving to a different item clears the list of last
			// serials.
			if (DeviceSettings.HasModKey("WH_SHOW_SERIALS") && CurrentItem != null && CurrentItem.ItemCode != DesktopClient.GetInputText().Trim())
			{
				ResetLastSerials();
			}

			// Starts empty. One of the two branches below fills it with either the scan-each
			// result or the session matches.
			Lookup<ItemInfoSet> oValidationResult = new Lookup<ItemInfoSet>();

			// Records that the scan-each call already supplied a validation result or error. In
			// that case the server validation request below is skipped and that result is used
			// instead.
			bool bIsError = false;
			// On servers at version 17.06121 or later in scan-each-item mode, a single call both
			// validates and counts one unit of the item, so success needs no further prompts.
			if (DesktopClient.ConnectItVersion() >= 17.06121 && ScanEachItem)
			{
				ResponseRecordList<ItemInfoSet> oServiceResult = await PostPhysCountScanEachItem(DesktopClient.GetInputText(), strBarcode);
				if (oServiceResult.BooleanValue)
				{
					//The items is correctly validated! do NOT prompt any further for item description validation
					DesktopClient.PlaySuccess();
					bIsValidating = false;

					// The first record becomes the current item.
					CurrentItem = oServiceResult.RecordList[0];

					// Same alias bookkeeping as the normal path below. A known alias supplies its
					// quantity and description. Otherwise the scanned code is stored in the local
					// alias repository so the next scan of it resolves without a server call.
					if (itemalias != null)
					{
						CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
						CurrentItem.AliasDescription = itemalias.AliasItemDesc;
						strBarcode = itemalias.UDF_Alias_Qty > 1 ? itemalias.AliasItemDesc.NullToEmptyString() : itemalias.AliasItemNo.NullToEmptyString();
					}
					else
					{
						ItemWithAlias i = new ItemWithAlias
						{
							ItemCode = CurrentItem.ItemCode,
							CompanyCode = DeviceSettings.CurrentCompanyCode,
							ItemCodeDesc = CurrentItem.ItemCodeDesc,
							Valuation = CurrentItem.Valuation,
							AliasItemNo = strBarcode,
							AliasItemDesc = CurrentItem.AliasDescription,
							UDF_Alias_Qty = CurrentItem.AliasQty
						};
						// The repository key joins item, alias and company with double bars. For
						// example, item 'A100', alias '0123' and company '01' give
						// 'A100||0123||01'.
						i.ID = $"{i.ItemCode}||{i.AliasItemNo.NullToEmptyString()}||{i.CompanyCode}";
						ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias> { i });
					}

					SetCurrentItem(CurrentItem);
					// The running count returned in DecimalValue is stored for
					// QuantitySerialProceedAsync to display.
					CurrentItem.QtyScanned = oServiceResult.DecimalValue;
					bIsValidating = false;
					// Skips the UOM, bin, lot and quantity prompts and goes straight to the
					// post-count step.
					await QuantitySerialProceedAsync(CurrentItem);
					return;
				}
				else
				{
					//This means the service was able to successfully retrieve item information
					//back from ConnectIt and we're just populated the oValidationResult
					//using the same logic as legacy.
					bIsError = true;
					// On failure, the returned records and error text are kept and control falls
					// into the shared error handling below. An absent record list becomes an empty
					// one.
					oValidationResult = new Lookup<ItemInfoSet>
					{
						RecordList = oServiceResult.RecordList ?? new List<ItemInfoSet>(),
						ErrorDescription = oServiceResult.ErrorDescription
					};
				}
			}
			else 
			{
				// Without scan-each, the session list is searched first. With multi-item aliases,
				// a record must also match the scanned alias, so the same item scanned under two
				// different aliases is validated separately.
				oValidationResult = new Lookup<ItemInfoSet>
				{
					RecordList = DeviceSettings.HasAliasListMultiItems ?
						_pcItems.Where(l => l.ItemCode == CurrentField.Value &&
						l.ScannedAliasItemNo == strBarcode).ToList() : _pcItems.Where(l => l.ItemCode == CurrentField.Value).ToList()
				};
			}
			// The server is asked only when the session had no match or an error is already
			// present.
			if (!oValidationResult.RecordList.Any() || !oValidationResult.ErrorDescription.IsNullOrEmpty())
			{
				// Built either way, although the scan-each failure path does not send it.
				string itemPostUrl = string.Empty;
				// Servers at version 16.0914 or later also get a deviceID parameter, which carries
				// the GS1 additional id when one was scanned and is empty otherwise. skipFreeze
				// sends the profile's freeze-optional flag.
				if (DesktopClient.ConnectItVersion() >= 16.0914)
				{
					itemPostUrl = string.Format("PCbyItem/ValidateItemInFreeze?warehouseCode={0}&itemCode={1}&useMultiBin={2}&companyCode={3}&skipFreeze={4}&aliasItemCode={5}&deviceID={6}",
						DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
						DesktopClient.GetInputText().ToUrlFriendly(),
						DesktopClient.GetBoolSetting("UseMultiBin", false).ToString().ToLower(),
						DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
						DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountFreezeFileAsOptional,
						strBarcode.ToUrlFriendly(),
						GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId.ToUrlFriendly());
				}
				else
				{
					itemPostUrl = string.Format("PCbyItem/ValidateItemInFreeze?warehouseCode={0}&itemCode={1}&useMultiBin={2}&companyCode={3}&skipFreeze={4}&aliasItemCode={5}",
						DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
						DesktopClient.GetInputText().ToUrlFriendly(),
						DesktopClient.GetBoolSetting("UseMultiBin", false).ToString().ToLower(),
						DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
						DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountFreezeFileAsOptional,
						strBarcode.ToUrlFriendly());
				}

				// Skipped when the scan-each call already returned the result, so the item is not
				// validated twice.
				if (!bIsError)
				{
					oValidationResult = await DesktopClient.GetJsonAsync<Lookup<ItemInfoSet>>(
						itemPostUrl, "Please wait. Validating item...", true, 60);
				}
				// A null reply means the request itself failed, and the scan ends.
				if (oValidationResult == null)
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating item.");
					bIsValidating = false;
					return;
				}

				// A null record list carries only an error description, which is shown before the
				// scan ends.
				if (oValidationResult.RecordList == null)
				{
					await DesktopClient.ShowMessageBoxAsync("Error", oValidationResult.ErrorDescription);
					bIsValidating = false;
					return;
				}

				// A returned record together with an error that mentions 'Freeze' means the item
				// was found but is not in the freeze file. Adding it requires the
				// AllowPhysicalCountAddItemToFreeze permission.
				if (oValidationResult.RecordList.Count > 0 && oValidationResult.ErrorDescription.NullToEmptyString().Contains("Freeze"))
				{
					if (!DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountAddItemToFreeze)
					{
						await DesktopClient.ShowMessageBoxAsync("Error",
							$"Item '{oValidationResult.RecordList[0].ItemCode}' not found in Freeze and User does not have permissions to add.");
						bIsValidating = false;
						DesktopClient.UnlockScreen();
						return;
					}

					// A DialogResult.Yes from this prompt ends the scan here. Any other result
					// continues with the returned item.
					DialogResult result = await DesktopClient.ShowMessageBoxAsync("Item Error", $"Item '{oValidationResult.RecordList[0].ItemCode}' was not found in the Freeze File.  Would you like to add it?", "No", "Yes");
					if (result == DialogResult.Yes)
					{
						bIsValidating = false;
						DesktopClient.UnlockScreen();
						return;
					}
				}
				else
				{
					// No record plus an error description means the item is unknown. The error is
					// shown and the scan stops.
					if (oValidationResult.RecordList.Count == 0 && !string.IsNullOrEmpty(oValidationResult.ErrorDescription))
					{
						await DesktopClient.ShowMessageBoxAsync("Error", oValidationResult.ErrorDescription);
						bIsValidating = false;
						DesktopClient.UnlockScreen();
						return;
					}
				}

				// Adds the validated item to the session list once per item code, and only when
				// the server did not return a scanned lot or serial with it. Later scans of that
				// code are then resolved by the session lookup above.
				if (!_pcItems.Any(i => i.ItemCode == oValidationResult.RecordList[0].ItemCode) && oValidationResult.RecordList[0].ScannedLotSerialNo.IsNullOrEmpty()) _pcItems.Add(oValidationResult.RecordList[0]);
			}
			// Moving to a different item clears the displayed running total.
			if (CurrentItem != null && CurrentItem.ItemCode != oValidationResult.RecordList[0].ItemCode)
			{
				GetField("QtyScanned").Value = "";
			}

			CurrentItem = oValidationResult.RecordList[0];

			// A lot or serial that came back with the item prefills the Lot or Serial field.
			// SetInputAfterBinAsync later submits that value without waiting for input.
			if (!CurrentItem.ScannedLotSerialNo.IsNullOrEmpty())
			{
				if (CurrentItem.Valuation.NullToEmptyString() == "5")
				{
					GetField("Lot").Value = CurrentItem.ScannedLotSerialNo;
				}

				if (CurrentItem.Valuation.NullToEmptyString() == "6")
				{
					GetField("Serial").Value = CurrentItem.ScannedLotSerialNo;
				}
			}

            // For a known alias, strBarcode becomes the alias description when the alias quantity
            // is above 1, and the alias number otherwise. For example, an alias with quantity 12
            // is shown by its description.
            if (itemalias != null)
            {
				CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
				CurrentItem.AliasDescription = itemalias.AliasItemDesc;
				strBarcode = itemalias.UDF_Alias_Qty > 1 ? itemalias.AliasItemDesc.NullToEmptyString() : itemalias.AliasItemNo.NullToEmptyString();
			}
            else
            {
				ItemWithAlias i = new ItemWithAlias
				{
					ItemCode = CurrentItem.ItemCode,
					CompanyCode = DeviceSettings.CurrentCompanyCode,
					ItemCodeDesc = CurrentItem.ItemCodeDesc,
					Valuation = CurrentItem.Valuation,
					AliasItemNo = strBarcode,
					AliasItemDesc = CurrentItem.AliasDescription,
					UDF_Alias_Qty = CurrentItem.AliasQty
				};
				// Unknown scanned codes are stored under the same
				// ItemCode||AliasItemNo||CompanyCode key as in the scan-each path.
				i.ID = $"{i.ItemCode}||{i.AliasItemNo.NullToEmptyString()}||{i.CompanyCode}";
				ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias> { i });
			}

			SetCurrentItem(CurrentItem);

			// CurrentAliasCode keeps the scanned code only when it differs from the real item
			// code. Scanning the item code itself clears it.
			if (!strBarcode.Equals(CurrentItem.ItemCode))
			{
				CurrentAliasCode = strBarcode;
			}
			else
			{
				CurrentAliasCode = string.Empty;
			}

			// The Item field always ends up holding the real item code, whatever was scanned.
			CurrentField.Value = CurrentItem.ItemCode;

			GetField("ItemDescription").Value = CurrentItem.ItemCodeDesc;
			GetField("ItemDescription").Visible = true;

			// Per-item counters and the bin, lot and serial of the previous item are reset so none
			// of them carry over.
			QtyScannedEach = 0;
			QtyScanned = 0;
			CurrentLotCode = "";
			CurrentSerial = "";
			CurrentBinCode = "";

			//If the user has a alias UOM value, then use the AliasUOM for the UOM.
			SetAliasUOM(CurrentItem);

			DesktopClient.PlaySuccess();
			bIsValidating = false;

			//if user either dont have the prompt UOM permission
			//jump immediately to bin field and set UOM
			if (DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountPromptUOM == 0 ||
				UseAliasConversionQty || CurrentItem.Valuation.Equals("6"))
			{
				// When UOM is not prompted, when an alias conversion applies, or when the item is
				// serial-valued, the UOM step is skipped. The Item field is frozen on screen and
				// Bin becomes the current field.
				CurrentField.ReadOnly = true;
				CurrentField.Visible = true;

				CurrentField = GetField("Bin");
				CurrentField.ReadOnly = false;
				CurrentField.Focusable = true;

				// Without multi-bin, or when the item disables multi-bin, the item's warehouse bin
				// is used as is and the flow jumps straight on to lot, serial or quantity.
				if (!DeviceSettings.CurrentWarehouse.IsMultiBin || CurrentItem.MultiBinDisabled)
				{
					CurrentField.ReadOnly = true;
					CurrentField.Focusable = false;
					CurrentField.Visible = true;
					CurrentField.Value = CurrentBinCode = CurrentItem.WhseBinLocation.NullToEmptyString();
					await SetInputAfterBinAsync();
					return;
				}
			}
			else
			{
				// In the prompting case CurrentField is not moved here. With profile value 1 its
				// value and text are set to _CurrentUOM.UOM, and with any other non-zero value it
				// is emptied.
				CurrentField.ReadOnly = false;
				if (DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountPromptUOM == 1)
				{
					CurrentField.Value = CurrentField.Text = _CurrentUOM.UOM;
				}
                else
                {
					CurrentField.Value = string.Empty;
                }
			}

            DesktopClient.UnlockScreen();
			// In scan-each-item mode, or when Quantity is current, focus is left to
			// SetQuantityForScanEachItem. That method either submits a quantity of 1 at once or
			// activates the field.
			if (!ScanEachItem && !CurrentField.Name.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
			SetQuantityForScanEachItem();
		}

		/// <summary>
		/// Loads a paged item list for the current warehouse, filtered by the textbox filter text,
		/// and shows it. The chosen code goes back through ItemProceedAsync as if it had been
		/// scanned. Cancelling does nothing.
		/// </summary>
		public override async Task ItemLookupAsync()
		{
			DesktopClient.LockScreen("Loading... Please wait");
			string strFilter = DesktopClient.activeTextBox.FilterText.Trim();
			var service = new ItemBindingService(strFilter, DeviceSettings.CurrentWarehouseCode, (int)ExtensionMethod.TransactionCode.PhysicalCount);
			await service.LoadQueuedPages();
			DesktopClient.UnlockScreen();
			ItemLookupMicro item = await DesktopClient.ShowBoundItemLookupAsync("Item Lookup", service);
			// The screen is unlocked again after the dialog closes, whichever way it closed.
			DesktopClient.UnlockScreen();
			if (item != null)
			{
				DesktopClient.SetInputText(item.ItemCode);
				await ItemProceedAsync();
			}
		}

		/// <summary>
		/// Lists the current item's UOM codes that contain or start with the filter text, with
		/// duplicates removed. The choice is submitted through UOMProceedAsync.
		/// </summary>
		public override async Task UOMLookupAsync()
		{
			string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

			var query = CurrentItem.UOMList.Select(s => new { UnitOfMeasure = s.UOM }).Where(u => u.UnitOfMeasure.ContainsOrStartsWith(strFilter)).Distinct();

			var selectedUom = await DesktopClient.ShowLookupAsync("UOM Lookup", null, query.ToSortedBindingList());
			if (selectedUom != null)
			{
				DesktopClient.SetInputText(selectedUom.UnitOfMeasure);
				await UOMProceedAsync();
			}
		}

		/// <summary>
		/// Needs CurrentItem from a prior item validation. The trimmed text is compared exactly,
		/// using case-sensitive string equality, against the item's UOM list.
		/// </summary>
		public override async Task UOMProceedAsync()
		{
			_CurrentUOM = CurrentItem.UOMList.Find(uom => uom.UOM.Equals(DesktopClient.activeTextBox.Text.Trim()));

			// An unknown UOM clears the field and keeps the prompt on UOM.
			if (_CurrentUOM == null)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "Incorrect Unit Of Measure entered.");
				CurrentField.Value = string.Empty;
				return;
			}

			//Assume the scan each is always from the current count and this object will always ensure current values
			_CurrentUOM.PopulateConversion = _CurrentUOM.ConversionFactor;

			// CurrentUOM is what AddPrintDataToCache later puts on the label.
			CurrentUOM = CurrentField.Value = _CurrentUOM.UOM;
			DesktopClient.PlaySuccess();

			CurrentField = GetField("Bin");
			CurrentField.Visible = true;

			// Multi-bin warehouses prompt for a bin. Otherwise the item's warehouse bin is shown
			// read-only and the flow moves on without a bin entry.
			if (DeviceSettings.CurrentWarehouse.IsMultiBin && !CurrentItem.MultiBinDisabled)
			{
				CurrentField.ReadOnly = false;
				DesktopClient.ActivateInputFor(CurrentField.Name);
				SetQuantityForScanEachItem();
			}
			else
			{
				CurrentField.ReadOnly = true;
				CurrentField.Value = CurrentItem.WhseBinLocation.NullToEmptyString();
				await SetInputAfterBinAsync();
			}
		}

		/// <summary>
		/// The cache is reloaded only when no cached bin belongs to the current warehouse. An empty
		/// cache counts as a mismatch, because All is true for an empty list.
		/// </summary>
		public override async Task BinLookupAsync()
		{

            DesktopClient.LockScreen("Loading... Please wait");
            if (_bins.All(b => b.WarehouseCode != DeviceSettings.CurrentWarehouseCode))
				await GetWarehouseBinsBackground();

			// Each bin is paired with the multi-line details text from BuildBinDetails for display
			// in the lookup.
			var bins = _bins.Select(b => new { BinID = b.BinID, Details = BuildBinDetails(b) }).ToList();
			string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

			// Keeps bins whose ID contains or starts with the filter text, and the chosen bin is
			// submitted through BinProceedAsync.
			var query = bins.Where(s => s.BinID.ContainsOrStartsWith(strFilter))
				.ToList()
				.Select(b => new { Bin = b.BinID, b.Details });
			
			DesktopClient.UnlockScreen();
			var bin = await DesktopClient.ShowLookupAsync("Bin Lookup", null, query.ToSortedBindingList());
			if (bin != null)
			{
				DesktopClient.SetInputText(bin.Bin);
				await BinProceedAsync();
			}
		}

		/// <summary>
		/// Waits on the shared bIsValidating flag like the other handlers, then validates the
		/// entered bin for the current warehouse before anything is counted in it.
		/// </summary>
		public override async Task BinProceedAsync()
		{
            if (bIsValidating)
            {
                while (bIsValidating)
                {
                    await Task.Delay(500);
                }
            }
			bIsValidating = true;
			// The raw textbox text becomes both the field value and CurrentBinCode, without
			// trimming.
			CurrentBinCode = CurrentField.Value = DesktopClient.activeTextBox.Text;

            DesktopClient.LockScreen("Loading... Please wait");

            ResponseSet oResult = await _imTrxService.ValidateBinToAsync(string.Empty, DeviceSettings.CurrentWarehouseCode, string.Empty, CurrentBinCode, "",false);
            DesktopClient.UnlockScreen();
            // An invalid bin shows the server error, releases the lock and keeps the prompt on
            // Bin.
            if (!oResult.BooleanValue)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", oResult.ErrorDescription);
				bIsValidating = false;
				DesktopClient.ActivateInputFor(CurrentField.Name);
				return;
			}

			bIsValidating = false;
			// The counters start again for the new bin.
			QtyScanned = 0;
			QtyScannedEach = 0;

			DesktopClient.PlaySuccess();

			// With the PHY_FREEZE_BIN option, the bin is added to the freeze with a zero quantity
			// before counting goes on. A null reply or any error text stops here, with the input
			// cleared.
			if (DeviceSettings.CurrentProfile.HasOptionKey("PHY_FREEZE_BIN"))
			{
				var itemToFreeze = new PopulateItem
				{
					MasUserID = DeviceSettings.CurrentUser.ERPCode,
					DeviceID = DeviceSettings.DeviceId,
					WarehouseCode = DeviceSettings.CurrentWarehouseCode,
					Qty = 0,
					BinLocation = CurrentBinCode.NullToEmptyString(),
					CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()
				};

				ResponseSet serviceResponse = await DesktopClient.PostJsonResponseSetAsync($"PCbyItem/AddBinToFreeze?companyCode={DeviceSettings.CurrentCompany.ERPCode}", itemToFreeze);

				if (serviceResponse == null)
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while adding Bin to freeze.");
					DesktopClient.SetInputText(string.Empty);
					DesktopClient.ActivateInputFor(CurrentField);
					return;
				}

				if (!serviceResponse.ErrorDescription.IsNullOrEmpty())
				{
					await DesktopClient.ShowMessageBoxAsync("Error", serviceResponse.ErrorDescription);
					DesktopClient.SetInputText(string.Empty);
					DesktopClient.ActivateInputFor(CurrentField);
					return;
				}
			}

            // Moves on to the lot, serial or quantity prompt, depending on the item valuation.
            await SetInputAfterBinAsync();
		}

		/// <summary>
		/// Records the lot and checks it against the freeze file unless the profile makes the
		/// freeze optional. It then moves to Quantity, applying any scanned GS1 quantity according
		/// to GS1QtyPrompt.
		/// </summary>
		public override async Task LotProceedAsync()
		{

            if (bIsValidating)
            {
                while (bIsValidating)
                {
                    await Task.Delay(500);
                }
            }
			bIsValidating = true;

            CurrentField.Value = DesktopClient.activeTextBox.Text;

            // CurrentLotCode is the value that QuantityProceedAsync posts as Lotsn and that labels
            // print.
            CurrentLotCode = CurrentField.Value;


			if (!DeviceSettings.CurrentProfile.AllowPhysicalCountFreezeFileAsOptional)
			{
				ResponseSet oResult = await DesktopClient.GetJsonAsync<ResponseSet>(
					$"PCbyItem/ValidateLotInFreeze?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&binCode={CurrentBinCode.ToUrlFriendly()}&lotNo={CurrentLotCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}");

				if (oResult == null)
				{
					await DesktopClient.ShowMessageBoxAsync("Error",
						"There was a communication error to the server.  Please try again.");
					bIsValidating = false;
					return;
				}

				// A failed check with an error unrelated to the freeze stops the lot. A 'Freeze'
				// error stops it only when the AllowPhysicalCountAddLotToFreeze setting is off. A
				// failure with no error text is accepted.
				if (!oResult.BooleanValue)
				{
					if (!string.IsNullOrEmpty(oResult.ErrorDescription) &&
						!oResult.ErrorDescription.Contains("Freeze"))
					{
						await DesktopClient.ShowMessageBoxAsync("Error", oResult.ErrorDescription);
						bIsValidating = false;
						return;
					}

					if (oResult.ErrorDescription.NullToEmptyString().Contains("Freeze") && !DesktopClient.GetBoolSetting("AllowPhysicalCountAddLotToFreeze", false))
					{
						await DesktopClient.ShowMessageBoxAsync("Error", "Lot not found in Freeze and User does not have permissions to add.");
						bIsValidating = false;
						return;
					}
				}
			}

			bIsValidating = false;
			QtyScanned = 0;
			QtyScannedEach = 0;
			// The running-total field is shown only in scan-each mode.
			GetField("QtyScanned").Visible = ScanEach;
			CurrentField = GetField("Quantity");
			DesktopClient.PlaySuccess();

			// In scan-each mode the GS1 quantity is submitted at once. Otherwise
			// AutoConfirmNoDialog submits it, PrefillPromptAndStop leaves it in the field for the
			// user to confirm, and DoNotUse blanks the field.
			if (GS1Barcode != null && GS1Barcode.Quantity > 0)
			{
				CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
				if(ScanEach)
				{
					DesktopClient.ActivateInputFor(CurrentField.Name);
					DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
					await QuantityProceedAsync();
				}
				else
				{
					if(GS1QtyPrompt == GS1QtyPromptType.AutoConfirmNoDialog)
					{
						DesktopClient.ActivateInputFor(CurrentField.Name);
						DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
						await QuantityProceedAsync();						
					}
					else
					{
						if(GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
						{
							CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
							
						}
						else if(GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
						{
							CurrentField.Value = string.Empty;
						}
						DesktopClient.ActivateInputFor(CurrentField.Name);
					}
				}
			}
			else
			{
				// Without a GS1 quantity, the scan-each quantity is set up for the item, and
				// SetQuantityForScanEachItem may then submit 1 at once.
				SetQuantityForScanEach(CurrentItem.ItemCode);
				DesktopClient.ActivateInputFor(CurrentField.Name);
				SetQuantityForScanEachItem();
			}
		}

		/// <summary>
		/// Starts a serial range. It takes the starting serial, checks it is not already used for
		/// the item, then moves to RangeQuantity with a quantity of 1 and shows the resulting
		/// ending serial.
		/// </summary>
		public override async Task StartSerialProceedAsync()
		{
			SerialRange = new RangeOfSerialNumbers();

			var serial = DesktopClient.GetInputText().Trim();

			if (DeviceSettings.HasEvnetro_Calnelix)
			{
				// With this device flag, only the last 15 characters of a longer scan are kept.
				// For example, a 20-character scan gives startPosition 5 and keeps characters 6 to
				// 20.
				var startPosition = serial.Length - 15;
				if (startPosition > 0)
					serial = serial.Substring(startPosition);
			}

			// Range serials are limited to 15 characters whatever SerialFieldLength is.
			if (serial.Length > 15)
			{
				await DesktopClient.ShowMessageBoxAsync("Warning",
					"Serial Number is longer than 15 characters please re-enter new serial number.");
				return;
			}

			CurrentSerial = serial;

			// A BooleanValue of true in the reply means the serial may be used, and false is
			// reported as a duplicate.
			var isBeginningSerialExist = await DesktopClient.GetJsonAsync<ResponseSet>(
				$"PCbyItem/ValidateSN4Duplicates?itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&serialNo={CurrentSerial.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}");

			if (isBeginningSerialExist == null)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
				DesktopClient.ActivateInputFor(CurrentField);
				return;
			}

			if (isBeginningSerialExist.BooleanValue)
			{
				CurrentField.Value = serial;
				SerialRange.StartingSerial = CurrentSerial;
				GetField("EndSerial").Visible = true;
				CurrentField = GetField("RangeQuantity");
				// With quantity 1, EndSerial shows the range end computed by SerialRange. Later
				// edits to RangeQuantity recompute it through ComputeEndingSerialNumber.
				SerialRange.Quantity = 1;

				CurrentField.ValueAsDecimal = SerialRange.Quantity;
				GetField("EndSerial").Value = SerialRange.EndingSerial;
			}
			else
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "Serial already exists!");
			}

			DesktopClient.ActivateInputFor(CurrentField);
		}

		/// <summary>
		/// Handles one scanned serial. It length-checks the serial, asks for confirmation when it
		/// equals the item code, checks for duplicates, then posts a quantity of 1 with
		/// AccumulateQty set and shows the server's running total.
		/// </summary>
		public override async Task SerialProceedAsync()
		{
            if (bIsValidating)
            {
                while (bIsValidating)
                {
                    await Task.Delay(500);
                }
            }
			bIsValidating = true;
			CurrentField.Value = DesktopClient.activeTextBox.Text;

			//start serial number has been entered
			if (IsSerialRangeMode)
			{
				// The lock is released before handing over, because StartSerialProceedAsync does
				// not take it.
				bIsValidating = false;
				await StartSerialProceedAsync();
				return;
			}

            var serial = DesktopClient.GetInputText().Trim();

			if (DeviceSettings.HasEvnetro_Calnelix)
			{
				// Same last-15-characters trimming as in range mode when the device flag is on.
				var startPosition = serial.Length - 15;
				if (startPosition > 0)
					serial = serial.Substring(startPosition);
			}

			// The limit is SerialFieldLength, which CreateInputFields raises to 40 with the
			// WH_40DIGITSERIAL mod key.
			if (serial.Length > SerialFieldLength)
			{
				await DesktopClient.ShowMessageBoxAsync("Warning",
					$"Serial Number is longer than {SerialFieldLength} characters. Please re-enter new serial number.");
				bIsValidating = false;

				return;
			}

			// A serial equal to the item code usually means the wrong barcode was scanned, so it
			// is used only after a Yes.
			if (serial == CurrentItem.ItemCode)
			{
				DialogResult confirmResult = await DesktopClient.ShowMessageBoxAsync("Warning!",
					$"The serial number you scanned '{serial}' matches the item code.  Is this serial number correct?", true);
				if (confirmResult != DialogResult.Yes)
				{
					CurrentField.Value = "";
					bIsValidating = false;
					DesktopClient.ActivateInputFor(CurrentField.Name);
					return;
				}
			}

			CurrentSerial = serial;

			ResponseSet isBeginningSerialExist = new ResponseSet();

			if (!isBeginningSerialExist.BooleanValue)
			{
				// Same duplicate check as in range mode: a BooleanValue of true means the serial
				// may be used.
				isBeginningSerialExist = await DesktopClient.GetJsonAsync<ResponseSet>(
					$"PCbyItem/ValidateSN4Duplicates?itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&serialNo={CurrentSerial.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}");
			}

			if (isBeginningSerialExist == null)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
				bIsValidating = false;
				return;
			}

			if (isBeginningSerialExist.BooleanValue)
			{
				// When that device flag is on and the server returns an asset number in
				// StringValue, the user must confirm it. Declining clears the input and stops.
				if (DeviceSettings.HasMibetro && !isBeginningSerialExist.StringValue.IsNullOrEmpty())
				{
					bool isConfirmAssetNumber = await DesktopClient.ConfirmAssetNumber(isBeginningSerialExist.StringValue);
					if (!isConfirmAssetNumber)
					{
						CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty; DesktopClient.SetInputText(string.Empty);
						bIsValidating = false;
						return;
					}
				}

				// Test mode, or servers at version 16.0502 or later, take a JSON POST that
				// includes GS1 extras. Older live servers get the core fields as query parameters,
				// without description, valuation or GS1 data.
				if (!DesktopClient.AppHeaderModel.IsLiveMode || DesktopClient.ConnectItVersion() >= 16.0502)
				{
					var populateItem = new PopulateItem
					{
						MasUserID = DeviceSettings.CurrentUser.ERPCode,
						DeviceID = DeviceSettings.DeviceId,
						WarehouseCode = DeviceSettings.CurrentWarehouseCode,
						ItemCode = CurrentItem.ItemCode,
						ItemCodeDesc = CurrentItem.ItemCodeDesc,
						Valuation = CurrentItem.Valuation,
						UOM = CurrentItem.StandardUnitOfMeasure,
						Qty = 1,
						BinLocation = CurrentBinCode,
						Lotsn = CurrentSerial,
						CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                        AccumulateQty = true
                    };

					if (GS1Barcode != null)
					{
						populateItem.MD_Dist_S1 = GS1Barcode.AdditionalId;
						populateItem.MD_Dist_S2 = GS1Barcode.ExpDate;
						populateItem.MD_Dist_S3 = GS1Barcode.ProdDate;
					}
					

					ResponseSet oServiceResult = await DesktopClient.PostJsonResponseSetAsync($"Populate/PostPopulatePhysCountTransaction?companyCode={DeviceSettings.CurrentCompanyCode}", populateItem);

					// A null reply, or a failure that carries error text, stops with the error
					// shown. A failure without error text falls through and leads on to the next
					// prompt without updating the total.
					if (oServiceResult == null || !oServiceResult.BooleanValue && !string.IsNullOrEmpty(oServiceResult.ErrorDescription))
					{
						await DesktopClient.ShowMessageBoxAsync("Error", oServiceResult?.ErrorDescription ?? "There was a communication error to the server.  Please try again.");
						bIsValidating = false;
						return;
					}
					if (oServiceResult.BooleanValue)
					{
						// Shows the running serial count the server returned.
						GetField("QtyScanned").ValueAsDecimal = oServiceResult.DecimalValue;
					}
				}
				else
				{
					var populateResult = await DesktopClient.GetJsonAsync<ResponseSet>(
						$"Populate/PopulatePhysCountTransaction?masUserID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&deviceID={DeviceSettings.DeviceId.ToUrlFriendly()}&warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&uom={CurrentItem.StandardUnitOfMeasure.ToUrlFriendly()}&qty={1}&binLocation={CurrentBinCode.ToUrlFriendly()}&lotsn={CurrentSerial.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&accumulateQty={true}");
					if (populateResult == null || !populateResult.BooleanValue && !string.IsNullOrEmpty(populateResult.ErrorDescription))
					{
						await DesktopClient.ShowMessageBoxAsync("Error", populateResult?.ErrorDescription ?? "There was a communication error to the server.  Please try again.");
						bIsValidating = false;
						return;
					}
					if (populateResult.BooleanValue)
					{
						GetField("QtyScanned").ValueAsDecimal = populateResult.DecimalValue;
					}
				}

				if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
				{
					// With the show-serials mod key, the accepted serial is added to the visible
					// list of last serials.
					PushNewSerial(CurrentSerial);
				}
				DesktopClient.PlaySuccess();
				bIsValidating = false;
				// Leads back to Item or Serial for the next scan.
				await QuantitySerialProceedAsync(CurrentItem);
			}
			else
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "Serial already exists!");
				bIsValidating = false;
			}
		}

		/// <summary>
		/// Posts the entered quantity for a non-serial item, possibly as several populate calls,
		/// and passes the server's running total on to QuantitySerialProceedAsync.
		/// </summary>
		public override async Task QuantityProceedAsync()
		{
			CurrentField.Value = DesktopClient.activeTextBox.Text;

			// Number of populate calls to make. Each call in the loop posts GetPopulateQty(qty),
			// and only the reply to the last call is examined afterwards.
			int iNumOfCalls = GetNumberOfPopulateCalls();

			// When QtyProceed rejects the entry, nothing is posted.
			if(!await QtyProceed(CurrentItem, ShowsScanEach, false, true))
			{
				return;
			}

			// The default quantity is the GS1 quantity, or 1 without one. Scan-each mode uses this
			// default as is. Otherwise the field is formatted to the company's quantity decimals
			// and its value replaces it.
			decimal qty = (GS1Barcode != null && GS1Barcode.Quantity > 0) ? GS1Barcode.Quantity : 1;
			if(!ScanEach)
			{
				CurrentField.FormatText(DeviceSettings.CurrentCompany.NumberOfDecimalPlacesInQty);
				if (!decimal.TryParse(CurrentField.ValueAsDecimal.ToString(), out qty))
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Not a valid quantity.");
					DesktopClient.ActivateInputFor("Quantity");
					return;
				}
			}

			Evtetro.WMS.Desktop.DataAccess.ResponseSet oServiceResult = new Evtetro.WMS.Desktop.DataAccess.ResponseSet();

			for(int i = 0; i < iNumOfCalls;i++)
			{
				// Same version and mode split as in SerialProceedAsync. Here the POST sends
				// AccumulateQty as false.
				if (!DesktopClient.AppHeaderModel.IsLiveMode || DesktopClient.ConnectItVersion() >= 16.0502)
				{
					var item = new PopulateItem
					{
						MasUserID = DeviceSettings.CurrentUser.ERPCode.Trim(),
						DeviceID = DeviceSettings.DeviceId.Trim(),
						WarehouseCode = DeviceSettings.CurrentWarehouseCode.Trim(),
						ItemCode = CurrentItem.ItemCode.NullToEmptyString(),
						ItemCodeDesc = CurrentItem.ItemCodeDesc.NullToEmptyString(),
						UOM = CurrentItem.StandardUnitOfMeasure,
						Qty = GetPopulateQty(qty),
						BinLocation = CurrentBinCode.NullToEmptyString(),
						Lotsn = CurrentLotCode.NullToEmptyString(),
						CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
						AccumulateQty = false,
						Valuation = CurrentItem.Valuation
					};

					if (GS1Barcode != null)
					{
						item.MD_Dist_S1 = GS1Barcode.AdditionalId;
						item.MD_Dist_S2 = GS1Barcode.ExpDate;
						item.MD_Dist_S3 = GS1Barcode.ProdDate;
					}				

					oServiceResult = await DesktopClient.PostJsonResponseSetAsync($"Populate/PostPopulatePhysCountTransaction?companyCode={DeviceSettings.CurrentCompany.ERPCode}", item);
				}
				else
				{
					// The older query form converts units on the client. Scan-each sends one
					// conversion factor's worth, otherwise qty times the factor, so 3 cases with a
					// factor of 12 send 36.
					oServiceResult = await DesktopClient.GetJsonAsync<ResponseSet>(
						$"Populate/PopulatePhysCountTransaction?masUserID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&deviceID={DeviceSettings.DeviceId.ToUrlFriendly()}&warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentItem.ItemCode.NullToEmptyString().ToUrlFriendly()}&uom={CurrentItem.StandardUnitOfMeasure.ToUrlFriendly()}&qty={((ScanEach) ? _CurrentUOM.ConversionFactor : qty * _CurrentUOM.ConversionFactor).ToString()}&binLocation={CurrentBinCode.ToUrlFriendly()}&lotsn={CurrentLotCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&accumulateQty={false}");
				}
			}

			// The checks below look at the reply of the last call in the loop.
			if (oServiceResult == null)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
				return;
			}

			if (!oServiceResult.BooleanValue && !string.IsNullOrEmpty(oServiceResult.ErrorDescription))
			{
				await DesktopClient.ShowMessageBoxAsync("Error", oServiceResult.ErrorDescription);
				return;
			}
			DesktopClient.PlaySuccess();
			// The server's running total becomes the item's QtyScanned, which
			// QuantitySerialProceedAsync displays.
			CurrentItem.QtyScanned = oServiceResult.DecimalValue;
			await QuantitySerialProceedAsync(CurrentItem);
		}

		/// <summary>
		/// Asks for confirmation, then calls PostUrl so the server processes everything counted on
		/// this device.
		/// </summary>
		public override async Task PostAsync()
		{
			if (await DesktopClient.ShowMessageBoxAsync("Confirmation",
				"Do you want to submit the items you have counted to the server?", true) == DialogResult.No)
			{
				return;
			}

			ResponseSet oServiceResult = await DesktopClient.GetJsonAsync<ResponseSet>(PostUrl);

			if (oServiceResult != null)
			{
				if (!oServiceResult.BooleanValue)
				{
					await DesktopClient.ShowMessageBoxAsync("Server Error",
						$"The server returned this message while trying to submit your collected data:\n{oServiceResult.ErrorDescription}");
					DesktopClient.ActivateInputFor(CurrentField.Name);
				}
				else
				{
					// An Int32Value above zero means counted rows were sent, and transaction
					// status follows. Zero means nothing had been counted.
					if (oServiceResult.Int32Value > 0)
					{
						await
							CheckTranStatus(ExtensionMethod.TransactionCode.PhysicalCount,
								$"Collected data was sent to be imported. Press OK to continue or Results to see order status.");
						// Clears the item lookup cache so GetItemsInBackground loads again on its
						// next call.
						_items.Clear();
					}
					else
					{
						await DesktopClient.ShowMessageBoxAsync("No Data", "You must count items before submitting to the server.");
					}
				}
			}
			else
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
			}
			// Every outcome other than declining the confirmation ends back at the Item prompt.
			AdjustVisibleFields("Item");
			DesktopClient.ActivateInputFor("Item");
		}

		/// <summary>
		/// Fetches the counted items for the current warehouse into the review repository and
		/// resets the running total and the input. The PhysicalCountReview screen starts on a
		/// background task only when there is something to review.
		/// </summary>
		public override async Task OpenReviewAsync()
		{
			ReviewItemsRepository.Items.Clear();
			DesktopClient.LockScreen("Please wait. Retrieving items for Review...");
			var itemsService = new ReviewItemService();
			IList<DelItemLookupFull> m_items = await itemsService.GetItemsAsync(true, DeviceSettings.CurrentWarehouseCode,
				ExtensionMethod.TransactionCode.PhysicalCount, DeviceSettings.CurrentWarehouseToCode.NullToEmptyString());
			DesktopClient.UnlockScreen();

			QtyScanned = 0;
			GetField("QtyScanned").ValueAsInt = 0;
			CurrentField.Value = "";
			DesktopClient.activeTextBox.Text = "";

			if (!m_items.Any())
			{
				await DesktopClient.ShowMessageBoxAsync("Review Empty", $"There are no items for review.");
			}
			else
			{
				Task.Run(() =>
				{
					// The closing handler is subscribed before the review screen starts and
					// removes itself when it fires.
					DesktopClient.OnReviewApplicationClosing += DesktopClient_OnReviewApplicationClosing;
					DesktopClient.RunApplication("PhysicalCountReview", "Item", " ");
				});
			}
		}

		/// <summary>
		/// In scan-each mode at the Quantity prompt, a quantity of 1 is filled in and submitted at
		/// once, so each scan counts one unit. Otherwise the current field just gets focus.
		/// </summary>
		public override void SetQuantityForScanEachItem()
		{
			if ((ScanEach) & (CurrentField.Name.Equals("Quantity")))
			{
				CurrentField.Value = DesktopClient.activeTextBox.Text = "1";
				QuantityProceed();
			}
			else
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
		}

		/// <summary>
		/// Prompt Quantity if item is neither valuation 5 nor 6
		/// Prompt Lot if item is valuation 5 
		/// Prompt Serial if item is valuation 6 
		/// </summary>
		public virtual async Task SetInputAfterBinAsync()
		{
			// Items that are neither lot nor serial go to Quantity. A GS1 quantity follows the
			// same GS1QtyPrompt rules as in LotProceedAsync, and that branch returns without
			// reaching the final focus step.
			if (!CurrentItem.Valuation.Contains("5") && !CurrentItem.Valuation.Contains("6"))
			{
				GetField("QtyScanned").Visible = ScanEach;
				CurrentField = GetField("Quantity");

				if (GS1Barcode != null && GS1Barcode.Quantity > 0)
				{
					CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
					if (ScanEach)
					{
						DesktopClient.ActivateInputFor(CurrentField.Name);
						DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
						QuantityProceed();
					}
					else
					{
						if (GS1QtyPrompt == GS1QtyPromptType.AutoConfirmNoDialog)
						{
							DesktopClient.ActivateInputFor(CurrentField.Name);
							DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
							await QuantityProceedAsync();							
						}
						else
						{
							if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
							{
								CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
								
							}
							else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
							{
								CurrentField.Value = string.Empty;
							}
							DesktopClient.ActivateInputFor(CurrentField.Name);
						}
					}
					return;
				}
				else
				{
					if (ScanEach)
					{
						// Without a GS1 quantity in scan-each mode, the scan-each quantity is set
						// up for the item before the final focus step.
						SetQuantityForScanEach(CurrentItem.ItemCode);
					}
				}
			}

			// For lots, a GS1 lot code is filled in and submitted at once. Failing that, a lot
			// returned with the item is typed in and submitted. Failing both, the Lot prompt waits
			// for input.
			if (CurrentItem.Valuation.Contains("5"))
			{
				//Note: We dont need to verify scan each for GS1 barcodes infromation here
				//Because this will be moved to the context menu elsewhere
				//take into consideration that this setting will come
				//through all transaction menus where ValuationLot(VT-5) is available
				if (GS1Barcode != null && !GS1Barcode.LotCode.Equals(string.Empty))
				{
					AutoFillLot();
					await LotProceedAsync();
					return;
				}

				if (!CurrentItem.ScannedLotSerialNo.IsNullOrEmpty())
				{
					CurrentField = GetField("Lot");
					DesktopClient.ActivateInputFor(CurrentField.Name);
					DesktopClient.SetInputText(CurrentItem.ScannedLotSerialNo);
					await LotProceedAsync();
					return;
				}

				CurrentField = GetField("Lot");
			}
			if (CurrentItem.Valuation.Contains("6"))
			{
				// The running total is always shown for serial items, because each scan adds one.
				GetField("QtyScanned").Visible = true;

				//Note: We dont need to verify scan each for GS1 barcodes infromation here
				//Because this will be moved to the context menu elsewhere
				//take into consideration that this setting will come
				//through all transaction menus where ValuationSerial(VT-6) is available
				if (GS1Barcode != null && !GS1Barcode.SerialNo.Equals(string.Empty))
				{
					// A GS1 serial is filled in and submitted at once. Failing that, a serial
					// returned with the item is typed in and submitted. Failing both, the Serial
					// prompt waits.
					AutoFillSerial();
					await SerialProceedAsync();
					return;

				}
				if (!CurrentItem.ScannedLotSerialNo.IsNullOrEmpty())
				{
					CurrentField = GetField("Serial");
					DesktopClient.ActivateInputFor(CurrentField.Name);
					DesktopClient.SetInputText(CurrentItem.ScannedLotSerialNo);
					await SerialProceedAsync();
					return;
				}

				CurrentField = GetField("Serial");
			}

			DesktopClient.UnlockScreen();
			if (!ScanEachItem && !CurrentField.Name.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
			SetQuantityForScanEachItem();
		}

		/// <summary>
		/// Posts one unit of the scanned item with the current bin and lot. The freeze-optional
		/// flag goes as 'Y' or 'N' in UDF_1 and the scanned alias code in UDF_2. A null reply or an
		/// exception becomes a result carrying error text, so callers always receive an object.
		/// </summary>
		public virtual async Task<ResponseRecordList<ItemInfoSet>> PostPhysCountScanEachItem(string itemCode, string aliasItemCode)
		{
			ResponseRecordList<ItemInfoSet> oResult = new ResponseRecordList<ItemInfoSet>();
			try
			{
				PopulateItem item = new PopulateItem
				{
					MasUserID = DeviceSettings.CurrentUser.ERPCode.Trim(),
					DeviceID = DeviceSettings.DeviceId.Trim(),
					WarehouseCode = DeviceSettings.CurrentWarehouseCode.Trim(),
					ItemCode = itemCode,	
					Qty = 1,
					BinLocation = CurrentBinCode.NullToEmptyString(),
					Lotsn = CurrentLotCode.NullToEmptyString(),
					CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
					AccumulateQty = false,
					UDF_1 = DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountFreezeFileAsOptional ? "Y" : "N",
					UDF_2 = aliasItemCode
				};

				if(GS1Barcode != null)
				{
					item.MD_Dist_S1 = GS1Barcode == null ? string.Empty : GS1Barcode.AdditionalId;
					item.MD_Dist_S2 = GS1Barcode.ExpDate;
					item.MD_Dist_S3 = GS1Barcode.ProdDate;
				}

				oResult = await DesktopClient.PostJsonAsync<ResponseRecordList<ItemInfoSet>>($"PCbyItem/PostPhysCountScanEachItem?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}", item)
					?? new ResponseRecordList<ItemInfoSet> { ErrorDescription = "There was a communication error to the server.  Please try again." };
					
			}
			catch(Exception oEx)
			{
				// The exception message is logged and copied into the result's ErrorDescription,
				// which ItemProceedAsync handles as a validation failure.
				LogWriterClass.WriteLog($"PhysicalCountApplication.PostPhysCountScanEachItem", $"Error raised: {oEx.Message}", "");
				oResult.ErrorDescription = oEx.Message;
			}
			return oResult;
		}

		/// <summary>
		/// Posts a whole serial range in one call, with QtyRange telling the server how many
		/// serials to add starting from CurrentSerial.
		/// </summary>
		public override async Task RangeQuantityProceedAsync()
		{
			// The ending serial must fit in 15 characters, and one range may hold at most 1000
			// serials, so a quantity of 1001 is refused.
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

			ResponseSet oServiceResult = new ResponseSet();

			// Same version and mode split as for single serials, with AccumulateQty false and the
			// range size added.
			if (!DesktopClient.AppHeaderModel.IsLiveMode || DesktopClient.ConnectItVersion() >= 16.0502)
			{
				var item = new PopulateItem
				{
					MasUserID = DeviceSettings.CurrentUser.ERPCode,
					DeviceID = DeviceSettings.DeviceId,
					WarehouseCode = DeviceSettings.CurrentWarehouseCode,
					ItemCode = CurrentItem.ItemCode,
					ItemCodeDesc = CurrentItem.ItemCodeDesc,
					Valuation = CurrentItem.Valuation,
					UOM = CurrentItem.StandardUnitOfMeasure,
					Qty = 1,
					BinLocation = CurrentBinCode,
					Lotsn = CurrentSerial,
					CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                    AccumulateQty = false,
					QtyRange = (int)SerialRange.Quantity
				};

				if (GS1Barcode != null)
				{
					item.MD_Dist_S1 = GS1Barcode.AdditionalId;
					item.MD_Dist_S2 = GS1Barcode.ExpDate;
					item.MD_Dist_S3 = GS1Barcode.ProdDate;
				}

				oServiceResult = await DesktopClient.PostJsonResponseSetAsync($"Populate/PostPopulatePhysCountTransaction?companyCode={DeviceSettings.CurrentCompanyCode}", item);
				if (oServiceResult != null && oServiceResult.BooleanValue)
				{
					GetField("QtyScanned").ValueAsDecimal = oServiceResult.DecimalValue;
				}
			}
			else
			{
				oServiceResult = await DesktopClient.GetJsonAsync<ResponseSet>(
				$"Populate/PopulatePhysCountTransaction?masUserID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&deviceID={DeviceSettings.DeviceId.ToUrlFriendly()}&warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&uom={CurrentItem.StandardUnitOfMeasure.ToUrlFriendly()}&qty={1}&binLocation={CurrentBinCode.ToUrlFriendly()}&lotsn={CurrentSerial.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&accumulateQty={false}&qtyRange={SerialRange.Quantity}");
				if (oServiceResult != null && oServiceResult.BooleanValue)
				{
					GetField("QtyScanned").ValueAsDecimal = oServiceResult.DecimalValue;
				}
			}			

			// A null reply may still mean the serials were created on the server after a timeout,
			// hence the advice to check the Review before retrying.
			if (oServiceResult == null)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please check the Review before attempting to add these serials again in case the connection timed out from the server taking so long to create the new serials.");
				CurrentField.Value = string.Empty; 
				return;
			}

			if (!oServiceResult.BooleanValue && !string.IsNullOrEmpty(oServiceResult.ErrorDescription))
			{
				await DesktopClient.ShowMessageBoxAsync("Error", oServiceResult.ErrorDescription);
				CurrentField.Value = string.Empty;
				return;
			}
			DesktopClient.PlaySuccess();
			// On success the shared lock is released before moving on to the next prompt.
			bIsValidating = false;

			await QuantitySerialProceedAsync(CurrentItem);
		}

		/// <summary>
		/// Builds the bin details shown in the bin lookup, skipping empty values
		/// </summary>
		private string BuildBinDetails(BinLookup b)
		{
			// Each non-empty part adds a labeled line that ends in a newline. For example,
			// description 'Dock' and aisle '3' give 'Desc: Dock\nAisle: 3\n', and a bin with no
			// details gives an empty string.
			string strReturn = string.Empty;
			if (!b.BinDescription.IsNullOrEmpty()) { strReturn += $"Desc: {b.BinDescription}\n"; }
			if (!b.Region.IsNullOrEmpty()) { strReturn += $"Region: {b.Region}\n"; }
			if (!b.Aisle.IsNullOrEmpty()) { strReturn += $"Aisle: {b.Aisle}\n"; }
			if (!b.SortCode.IsNullOrEmpty()) { strReturn += $"Sort: {b.SortCode}\n"; }
			if (!b.BayLevel.IsNullOrEmpty()) { strReturn += $"Bay Lvl: {b.BayLevel}\n"; }
			return strReturn;
		}

		/// <summary>
		/// Loads item codes, descriptions, status once per session, and reloads when warehouse changes        
		/// </summary>
		/// <returns>Task</returns>
		protected async Task GetItemsInBackground()
		{
			// Without item lookup permission nothing is loaded.
			if (DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber)
			{
				if (_isLoadingItems)
					return;
				// Reloads when no cached item belongs to the current company, or when the
				// warehouse differs from the one last loaded. Freeze-optional profiles load all
				// warehouse items, and other profiles load only items in the freeze file.
				if (!_items.Any(i => i.CompanyCode == DeviceSettings.CurrentCompanyCode) ||
				    _itemWarehouse != DeviceSettings.CurrentWarehouseCode)
				{
					_isLoadingItems = true;
					var itemService = new ItemsService();
					_itemWarehouse = DeviceSettings.CurrentWarehouseCode;

					if (DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountFreezeFileAsOptional)
					{
						IList<ItemLookup> items = await itemService.GetItemLookupsAsync(DeviceSettings.CurrentWarehouseCode);
						_items = items.ToList();
					}
					else
					{
						IList<ItemLookup> items =
							await itemService.GetFreezeItemLookupsAsync(DeviceSettings.CurrentWarehouseCode);
						_items = items.ToList();
					}
				}
			}

			// Reached on every exit except the early return taken while another load is running.
			_isLoadingItems = false;
		}

		/// <summary>
		/// Loads Warehouse Items        
		/// </summary>
		/// <returns>Task</returns>
		protected async Task GetWarehouseItemsInBackground()
		{
			// Warehouse items are loaded only in live mode.
			if (!DesktopClient.AppHeaderModel.IsLiveMode)
				return;

			if (DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber)
			{
				if (_isLoadingWarehouseItems)
					return;
				// Reloads only when no cached warehouse item belongs to the current company under
				// the matching recorded warehouse.
				if (!_warehouseItems.Any(i => i.CompanyCode == DeviceSettings.CurrentCompanyCode &&
				                              _itemWarehouse == DeviceSettings.CurrentWarehouseCode))
				{
					_isLoadingWarehouseItems = true;
					ItemWarehouseService itemService = new ItemWarehouseService();
					_itemWarehouse = DeviceSettings.CurrentWarehouseCode;
					List<ItemWarehouse> items = await itemService.GetWarehouseItemsAsync(DeviceSettings.CurrentWarehouseCode);
					_warehouseItems = items;
				}
			}

			_isLoadingWarehouseItems = false;
		}

		/// <summary>
		/// Obtain the warehouse bins via rest and cache them for the bin lookup.
		/// </summary>
		protected async Task GetWarehouseBinsBackground()
		{
			// Bins are fetched only with bin lookup permission in a multi-bin warehouse, and only
			// when no cached bin matches both company and warehouse. An empty reply leaves the
			// cache empty.
			if (DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber && DeviceSettings.CurrentWarehouse.IsMultiBin)
			{
				if (!_bins.Any(b => b.CompanyCode == DeviceSettings.CurrentCompanyCode &&
				                    b.WarehouseCode == DeviceSettings.CurrentWarehouseCode))
				{
					_bins.Clear();
					Lookup<BinLookup> result = await this._imTrxService.GetBinToAsync(DeviceSettings.CurrentWarehouseCode, "", "", "");
					if (result.RecordList.Any())
					{
						_bins = result.RecordList;
					}
				}
			}
		}

		/// <summary>
		/// Cache the print data for the current item.
		/// </summary>
		protected virtual void AddPrintDataToCache(string lotSerialNo)
		{
			// Builds a new label request on each call from the user's inventory print settings and
			// from the current item, UOM, bin and lot or serial. LabelsQty starts at 0 and
			// Quantity comes from CurrentItem.QtyToPrint.
			this.ITPrintData = new ITPrintData();
			this.ITPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.InvPrintDirectorID.NullToEmptyString().Trim();
			this.ITPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.InvPrinterName.NullToEmptyString().Trim();
			this.ITPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.InvLabelFileName.NullToEmptyString().Trim();
			this.ITPrintData.LabelsQty = 0;
			this.ITPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
			this.ITPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
			this.ITPrintData.WarehouseCode = DeviceSettings.CurrentWarehouseCode.NullToEmptyString();
			this.ITPrintData.ItemCode = CurrentItem.ItemCode;
			this.ITPrintData.ItemDescription = CurrentItem.ItemCodeDesc;
			this.ITPrintData.UOM = CurrentUOM;
			this.ITPrintData.BinLocation = CurrentBinCode.NullToEmptyString();

			this.ITPrintData.LotSerial = lotSerialNo;						

			this.ITPrintData.Quantity = CurrentItem.QtyToPrint;			
			this.ITPrintData.BatchNo = BatchNo;

			// Adds any scanned GS1 data to the inventory label request.
			AddGS1DataForPrint(PrintTransType.INV);
		}

		/// <summary>
		/// Reset this.ITPrintData when we return back from the DesktopClient Print Page.
		/// </summary>
		protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, EventArgs e)
		{
			// Unsubscribing first stops this handler from firing for later print screens. Clearing
			// ITPrintData lets a later DoPrintAsync without a new count reach its no-data branch.
			DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
			this.ITPrintData = null;
			DesktopClient.ActivateInputFor(CurrentField);
		}

		public void DesktopClient_OnReviewApplicationClosing(object sender, EventArgs eventArgs)
		{
			// The async work is started without being awaited, because the event handler returns
			// void.
			DesktopClient_OnReviewApplicationClosingAsync();
		}

		/// <summary>
		/// Unsubscribes itself so it runs once per review, and hides and empties the last-serials
		/// list when that mod key is on. It then refocuses the current field after an 800 ms delay.
		/// </summary>
		public virtual async Task DesktopClient_OnReviewApplicationClosingAsync()
		{
			DesktopClient.OnReviewApplicationClosing -= DesktopClient_OnReviewApplicationClosing;
			if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
			{
				GetField("LastSerials").Visible = false;
				ResetLastSerials();
			}

			if (CurrentField != null)
			{
				await Task.Delay(800);
				DesktopClient.ActivateInputFor(CurrentField);
			}
		}
	}
}
