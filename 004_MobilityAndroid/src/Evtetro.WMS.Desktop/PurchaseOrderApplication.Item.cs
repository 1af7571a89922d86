/*
 * Validates the Item field entry during purchase order receiving and turns it into the current PO
 * line. The text is first parsed as a GS1 barcode if the setting is on. It is then resolved
 * against item aliases, limited to the open PO's items when a PO is loaded. Next it goes to the
 * server. One path posts a single scanned unit and hands off directly to
 * QuantitySerialProceedAsync. The other path fetches matching PO lines, which are then filtered,
 * narrowed to one line key, and checked for inactive items, warehouse access, pallet warehouse and
 * inspection rules before the screen fields are set for quantity entry. The shared bIsValidating
 * flag marks a run in progress, and every exit path clears it.
 */
using BarcodeAPI.V1_1_1.Desktop;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Evtetro.WMS.Desktop.ExtensionMethod;

namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// This class contains the business logic for the Purchase Order process.
	/// </summary>
	public partial class PurchaseOrderApplication : EvtetroApplication
	{
		/// <summary>
		/// This is where the class handles user input on the 'Item' text box.
		/// </summary>
		/// <param name="lineKey"></param>
		/// <returns></returns>
		public override async Task ItemProceedAsync(string lineKey)
		{
			// A call made while another field is current does nothing.
			if (CurrentField.Name != "Item")
			{
				return;
			}

			// If another run is still validating, this call waits, checking every 500 ms, until
			// that run clears the flag, then takes its own turn.
			if (bIsValidating)			// Prevent from being called again.
			{
				while (bIsValidating)
				{
					await Task.Delay(500);
				}
			}
			bIsValidating = true;

			// An exception message is stored here and shown only after the try block ends, just
			// before the flag is reset.
			bool bPopMsg = false;
			string strMsg = string.Empty;

			try
			{
				DesktopClient.Announce();

				// The text is trimmed, and GS1Barcode is reset so a value parsed for an earlier
				// item cannot carry over into this one.
				string strBarcode = DesktopClient.activeTextBox.Text.Trim();
				GS1Barcode = null;

				if (DeviceSettings.HasGS1Barcode)
				{
					// On a successful GS1 parse, both the working barcode and the visible text box
					// become the embedded item code. On failure GS1Barcode goes back to null and
					// the text is used as typed, which the later null checks on GS1Barcode rely
					// on.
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

				ItemWithAlias itemalias = null;
				
				// Find matching alias
				if (CurrentPurchaseOrder.PurchaseOrder != null && CurrentPurchaseOrder.PurchaseOrder.Items.Any())
				{
					// With a PO holding items, aliases are searched only among that PO's item
					// codes. One match is taken directly, several prompt the user to pick one, and
					// cancelling the prompt leaves itemalias null.
					var lstPOItems = CurrentPurchaseOrder.PurchaseOrder.Items.ToList<PurchaseOrderItem>();
					var aliases = ItemsAndAliasesRepository.FindItems(strBarcode, lstPOItems.Select(l => l.ItemCode).ToList());
					if (aliases != null)
					{
						if (aliases.Count == 1)
						{
							itemalias = aliases[0];
						}
						else if (aliases.Any())
						{
							var lstAliases = aliases.Select(s => new KeyValue(s.ItemCode, $"{s.ItemCodeDesc}"));
							var selected = await DesktopClient.ShowLookupAsync<KeyValue>("Item Alias Lookup", 
							    "Choose the correct Item number below and press OK.", 
							    lstAliases.ToSortedBindingList());

                            if (selected != null)
							{
								// The lookup keys are item codes, so the chosen key maps back to
								// the first alias carrying that item code.
								itemalias = aliases.First(s => s.ItemCode == selected.Key);
							}
						}
					}
				} else
				{
					// With no PO items to narrow the search, the barcode is matched against every
					// known item and alias.
					itemalias = ItemsAndAliasesRepository.Find(strBarcode);
				}

				if (itemalias != null)
				{
					// A resolved alias replaces the entry with the real item code and keeps the
					// scanned alias number. strBarcode becomes a fixed marker, and that marker,
					// not the scan, is what the server receives as UDF_10 or aliasItemCode. It is
					// replaced after the lookup by the alias description or number.
					DesktopClient.activeTextBox.Text = CurrentField.Value = itemalias.ItemCode;
					CurrentAliasCode = itemalias.AliasItemNo;
					strBarcode = "*^RESOLVED^*";
				} else
				{
					if (DeviceSettings.HasAliasListMultiItems)
					{
						// When an alias may map to several items, the helper decides what happens.
						// A null result means nothing is available, so the user stays on Item. A
						// non-empty string becomes the new input, and an empty string keeps the
						// scanned text.
						string available = await GetAvailItems4Alias(strBarcode, PONumber, TransactionCode.PurchaseOrder);

						if (available == null)              //  --> none available
						{
							DesktopClient.UnlockScreen();
							DesktopClient.ActivateInputFor(CurrentField.Name);
							bIsValidating = false;
							return;
						}
						else if (!available.Equals(string.Empty))
						{
							DesktopClient.SetInputText(available);
						}
						else
						{
							DesktopClient.SetInputText(strBarcode);
						}
					}
					else
					{
						// Without that setting, the unresolved scan itself is kept as the alias
						// code.
						CurrentAliasCode = strBarcode;
					}
				}

				if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
				{
					ResetLastSerials();
				}

				// The value is reread from the input box because the GS1 and alias steps above may
				// have rewritten it.
				GetField("Item").Value = DesktopClient.GetInputText().Trim();
				DesktopClient.LockScreen("Loading... Please wait");

				string strURI = string.Empty;
				Lookup<POItemLines> ObjLkup = new Lookup<POItemLines>();
				// The single-unit post path runs only when four conditions hold: the server is at
				// or above this version, scan-each mode is on, there is no active pallet, and
				// HasParman is false. Otherwise the line lookup by GET is used.
				if (DesktopClient.ConnectItVersion() >= 17.06121 && ScanEachItem && CurrentPallet == null && !DeviceSettings.HasParman)
				{
					// Each scan posts a quantity of 1 for the current UOM, bin and lot. The alias
					// text or marker travels in UDF_10, and the misc-item permission is sent as
					// "1" or "0" in UDF_9.
					var poiteminfo = new PopulatePOItem
					{
						MasUserID = DeviceSettings.CurrentUser.ERPCode,
						DeviceID = DeviceSettings.DeviceId,
						WarehouseCode = string.Empty, 
						ItemCode = DesktopClient.GetInputText().Trim(), 
						Valuation = string.Empty, 
						UOM = CurrentUOM, 
						Qty = 1, 
						BinLocation = CurrentBinCode,
						Lotsn = CurrentLotCode,
						CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
						AccumulateQty = false, 
						BatchNo = BatchNo, 
						LineKey = LineKey, 
						PurchaseOrderNo = PONumber, 
						AllowMultiUser = DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMultiUseOrder, 
						PalletID = string.Empty,
						AllowOverReceive = DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts,
						UDF_9 = (DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMiscItems) ? "1" : "0",
                        UDF_10 = strBarcode,
                        DefaultAliasQtyZero = DeviceSettings.HasDefaultAliasQtyZero
					};

					// GS1 extras go into the MD_Dist fields. A barcode carrying a weight in pounds
					// or kilograms above zero replaces the quantity of 1 with the barcode
					// quantity. The GS1 lot always overrides CurrentLotCode.
					if (GS1Barcode != null)
					{
						poiteminfo.MD_Dist_S1 = GS1Barcode.AdditionalId;
						poiteminfo.MD_Dist_S2 = GS1Barcode.ExpDate;
						poiteminfo.MD_Dist_S3 = GS1Barcode.ProdDate;

						if (GS1Barcode.WeightInLbs > 0 || GS1Barcode.WeightInKgs > 0)
						{
							poiteminfo.Qty = GS1Barcode.Quantity;
						}

						// Set Lot from GS1 if it exists.
						poiteminfo.Lotsn = GS1Barcode.LotCode;
					}

					strURI = $"POOrder/PostLines4POItem?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}";
					var Response = await DesktopClient.PostJsonAsync<ResponseRecordList<POItemLines>>(strURI, poiteminfo);

					// On success, the first returned line becomes the current item, and all
					// remaining checks are skipped in favour of quantity and serial handling.
					if (Response.BooleanValue)
					{
						DesktopClient.PlaySuccess();
						CurrentItem = Response.RecordList[0];

						if (itemalias != null)
						{
							CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
							CurrentItem.AliasDescription = itemalias.AliasItemDesc;
						}
						else
						{
							// An item with no known alias is added to the same repository class
							// the alias lookups above use. Its ID is the item code, alias and
							// company joined by "||", e.g. "A100||12345||C1".
							var item = new ItemWithAlias
							{
								ItemCode = CurrentItem.ItemCode,
								CompanyCode = DeviceSettings.CurrentCompanyCode,
								ItemCodeDesc = CurrentItem.ItemCodeDesc,
								Valuation = CurrentItem.Valuation,
								AliasItemNo = strBarcode,
								AliasItemDesc = CurrentItem.AliasDescription,
								UDF_Alias_Qty = CurrentItem.AliasQty
							};

							item.ID = $"{item.ItemCode}||{item.AliasItemNo.NullToEmptyString()}||{item.CompanyCode}";
							ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias> { item });
						}

						SetCurrentItem(CurrentItem);
						CurrentLotCode = "";
						CurrentSerial = "";

						if (!AllowPurchaseOrderBinFirst)
						{
							CurrentBinCode = "";
						}
						
						_UseMultiBin = CurrentItem.UseMultiBin;
						_VendorLot = "";
						_ExpirationDate = null;

						// The flag is cleared here because the return after the hand-off skips the
						// final reset at the end of the method.
						bIsValidating = false;
						// QtyScanned takes the decimal total truncated toward zero, e.g. 2.75
						// becomes 2. Catch-weight items store the integer count on the line and
						// the decimal as weight; other items store the decimal as their scanned
						// quantity.
						QtyScanned = decimal.ToInt32(Response.DecimalValue);

						if (CurrentItem.IsCatchWeight)
						{
							CurrentItem.QtyScanned = Response.Int32Value;
							WeightScanned = Response.DecimalValue;
						}
						else
						{
							CurrentItem.QtyScanned = Response.DecimalValue;
						}
						
						await QuantitySerialProceedAsync(CurrentItem);
						return;
					}

					// A failed post is put into the same Lookup shape as the GET path, so the
					// shared error and record checks below handle both paths.
					ObjLkup = new Lookup<POItemLines>
					{
						RecordList = Response.RecordList,
						ErrorDescription = Response.ErrorDescription
					};
				}
				else
				{
					// Servers at or above this version also receive the GS1 additional ID as
					// deviceID. Every query value is made URL friendly.
					if (DesktopClient.ConnectItVersion() >= 16.0914)
					{
						strURI = $"POOrder/GetLines4POItem?itemCode={DesktopClient.GetInputText().Trim().ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&purchaseOrderNo={PONumber.ToUrlFriendly()}&allowMiscItems={DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMiscItems}&aliasItemCode={strBarcode.ToUrlFriendly()}&deviceID={(GS1Barcode == null ? String.Empty : GS1Barcode.AdditionalId.ToUrlFriendly())}";
					}
					else
					{
						strURI = $"POOrder/GetLines4POItem?itemCode={DesktopClient.GetInputText().Trim().ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&purchaseOrderNo={PONumber.ToUrlFriendly()}&allowMiscItems={DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMiscItems}&aliasItemCode={strBarcode.ToUrlFriendly()}";
					}
					ObjLkup = await DesktopClient.GetJsonAsync<Lookup<POItemLines>>(strURI, "Please wait. Validating item...");
				}

				// A null lookup result is treated as an internal error: the entry is cleared and
				// focus returns to Item.
				if (ObjLkup == null)
				{
					CurrentField.Value = string.Empty;
					await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating item.");
					DesktopClient.UnlockScreen();
					DesktopClient.SetInputText(string.Empty);
					DesktopClient.ActivateInputFor(CurrentField.Name);
					bIsValidating = false;
					return;
				}

				if (!ObjLkup.ErrorDescription.IsNullOrEmpty())
				{
					CurrentField.Value = string.Empty;
					// A "not found" error, matched case-insensitively, can lead to alias creation
					// when the profile allows alias activities. If the user agrees, the alias
					// application opens prefilled with the scan. Any other error is shown as the
					// server sent it.
					if (ObjLkup.ErrorDescription.ToLower().Contains("not found") && DeviceSettings.CurrentUser.WMSProfile.AllowAliasItemActivities)
					{
						if (await DesktopClient.ShowMessageBoxAsync("Error", "The data entered is not an Item or Alias item in your database. Do you want to create an Alias item number for this entry?", ignoreClick:true) == DialogResult.Yes)
						{
							ItemAliasForReceiving dlg = new ItemAliasForReceiving();
							if (dlg != null)
							{
								dlg.Alias = strBarcode;
								DesktopClient.RunApplication(dlg, false);
							}
							else
							{
								await DesktopClient.ShowMessageBoxAsync("Error", "Unable to run Alias Item application.");
							}
						}
					}
					else
					{
						await DesktopClient.ShowMessageBoxAsync("Error", ObjLkup.ErrorDescription);
					}
					DesktopClient.UnlockScreen();
					bIsValidating = false;
					return;
				}

				// An empty list with no error means the server matched nothing for this entry.
				if (!ObjLkup.RecordList.Any())
				{
					CurrentField.Value = string.Empty;
					await DesktopClient.ShowMessageBoxAsync("Error", "Item not found.");
					DesktopClient.UnlockScreen();
					DesktopClient.SetInputText(string.Empty);
					DesktopClient.ActivateInputFor(CurrentField.Name);
					bIsValidating = false;
					return;
				}

				// EID-104
				if (!DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts)
				{
					// When over-receipts are not allowed, a line is kept only if it still has open
					// quantity or an empty valuation. For example, ordered 10 and received 10
					// leaves 0, so the line is dropped; received 8 leaves 2, so it is kept.
					List<POItemLines> lstPoItems = new List<POItemLines>();
					ObjLkup.RecordList.ForEach(l =>
					{
						if ((l.QuantityOrdered - l.QuantityReceived > 0) || l.Valuation.Equals(string.Empty))
						{
							lstPoItems.Add(l);
						}
					});

					ObjLkup.RecordList = lstPoItems;
				}

				// Several remaining lines need a single line key. A key passed in by the caller is
				// used directly. Otherwise the user picks from a list showing warehouse and
				// quantities, and cancelling ends the run.
				if (ObjLkup.RecordList.Count > 1)
				{
					if (!lineKey.IsNullOrEmpty())
					{
						// Line key is returned from lookup screen.  No need to ask again.
						CurrentItem = ObjLkup.RecordList.First(s => s.LineKey == lineKey);      // 'CurrentItem.Valuation' will never be blank. Server should pass "6" as the valuation.
						CurrentField.Value = CurrentItem.ItemCode;
						LineKey = lineKey;
					}
					else
					{
						var keyValList = ObjLkup.RecordList.Select(s => new KeyValue2(s.LineKey, $" Warehouse: {s.WarehouseCode}\n Qty Ordered: {s.QuantityOrdered.ToString(DeviceSettings.DigitPattern)}\n Qty Received: {s.QuantityReceived.ToString(DeviceSettings.DigitPattern)}"));

						var selected = await DesktopClient.ShowLookupAsync<KeyValue2>("Line Key Lookup", $"Item exists more than once in this Purchase Order.\r\nPlease select line key for item {ObjLkup.RecordList[0].ItemCode}", keyValList.ToSortedBindingList());

						if (selected != null)
						{
							CurrentItem = ObjLkup.RecordList.First(l => l.LineKey == selected.LineKey);     // 'CurrentItem.Valuation' will never be blank. Server should pass "6" as Valuation.
							CurrentField.Text = CurrentItem.ItemCode;
							LineKey = selected.LineKey;
						}
						else
						{
							DesktopClient.UnlockScreen();
							bIsValidating = false;
							return;
						}
					}
				}

				// Zero lines after the filter means every matching line is already fully received.
				if (ObjLkup.RecordList.Count == 0)			// All items were received.
				{
					await DesktopClient.ShowMessageBoxAsync("Warning", $"Items {DesktopClient.activeTextBox.Text.Trim()} has already been fully received.");
					DesktopClient.UnlockScreen();
					DesktopClient.SetInputText(string.Empty);
					DesktopClient.ActivateInputFor(CurrentField);
					bIsValidating = false;
					return;
				}

				// A single remaining line is taken without prompting, and its line key becomes
				// current.
				if (ObjLkup.RecordList.Count == 1)
				{
					CurrentItem = ObjLkup.RecordList.First();					// The server knows if allow-over-receive is set to true/false.
					CurrentField.Text = CurrentItem.ItemCode;
					LineKey = CurrentItem.LineKey;
				}

				// Inactive items are rejected, the field is cleared, and focus returns to Item.
				if (CurrentItem.InActiveItem)
				{
					await DesktopClient.ShowMessageBoxAsync("Error", $"Item {CurrentItem.ItemCode} is marked as InActive in Sage and cannot be received.");
					DesktopClient.UnlockScreen();
					CurrentField.Value = string.Empty;
					DesktopClient.ActivateInputFor("Item");
					bIsValidating = false;
					return;
				}

				if (CurrentItem.Valuation.Equals(string.Empty))			// Item is on purchase order, but item does not exist in Sage.
				{
					// Such lines take the PO's warehouse and skip the warehouse permission check
					// below, which runs only for lines that have a valuation.
					CurrentItem.WarehouseCode = CurrentPurchaseOrder.POWarehouseCode;
				} 	

				// EID-34;
				bool isNotValid = !CurrentItem.Valuation.Equals(string.Empty);
				if (isNotValid)
				{
					// A false result means the profile may not use this warehouse, so the run
					// stops with the Item field cleared.
					isNotValid = !(await IsWarehouseAllowedForProfileAsync(CurrentItem.WarehouseCode.NullToEmptyString(), TransactionCode.PurchaseOrder, false));
				}
				if (isNotValid)
				{
					CurrentField.Value = string.Empty;
					DesktopClient.ActivateInputFor("Item");
					bIsValidating = false;
					return;
				}

				// RememberCurrentItem becomes true only on the pallet-swap branch below, which
				// keeps this item while focus moves to PalletNo.
				RememberCurrentItem = false;

				// EID-97
				if (CurrentPallet != null)
				{
					// With a pallet bound to a different warehouse, NO discards the item. YES
					// moves focus to a new pallet number and switches the device warehouse to the
					// item's. A pallet with no warehouse yet adopts the item's warehouse instead.
					if ((!CurrentPallet.WarehouseCode.IsNullOrEmpty()) && CurrentItem.WarehouseCode.NullToEmptyString() != CurrentPallet.WarehouseCode.NullToEmptyString())
					{
						DesktopClient.UnlockScreen();
						var msg = $"Item {CurrentItem.ItemCode} is in warehouse {CurrentItem.WarehouseCode.PadSingleAmpersandSign()} and your pallet is in warehouse {DeviceSettings.CurrentWarehouseCode.PadSingleAmpersandSign()}.  Press YES to keep the item and use a different pallet, or NO to scan a different item.";
						if (await DesktopClient.ShowMessageBoxAsync("Invalid Warehouse", msg, ignoreClick:true) == DialogResult.No)
						{
							CurrentField.Text = DesktopClient.activeTextBox.Text = CurrentField.Value = string.Empty;

							bIsValidating = false;
							return;
						}
						else
						{
							CurrentField = GetField("PalletNo");
							AdjustVisibleFields(CurrentField);

							DesktopClient.activeTextBox.Text = CurrentField.Value = string.Empty;
							DeviceSettings.CurrentWarehouseCode = CurrentItem.WarehouseCode;
							DesktopClient.ActivateInputFor(CurrentField);
							RememberCurrentItem = true;
							bIsValidating = false;
							return;
						}
					}
					else if ((CurrentPallet.WarehouseCode.IsNullOrEmpty()) && !(CurrentItem.WarehouseCode.IsNullOrEmpty()))
					{
						CurrentPallet.WarehouseCode = DeviceSettings.CurrentWarehouseCode = CurrentItem.WarehouseCode;
					}
				}

				if (itemalias != null)
				{
					CurrentItem.AliasQty = itemalias.UDF_Alias_Qty;
					CurrentItem.AliasDescription = itemalias.AliasItemDesc;
					// An alias standing for more than one unit uses its description, otherwise its
					// number. The result then decides CurrentAliasCode further down.
					strBarcode = itemalias.UDF_Alias_Qty > 1 ? itemalias.AliasItemDesc.NullToEmptyString() : itemalias.AliasItemNo.NullToEmptyString();
				}
				else
				{
					var item = new ItemWithAlias
					{
						ItemCode = CurrentItem.ItemCode,
						CompanyCode = DeviceSettings.CurrentCompanyCode,
						ItemCodeDesc = CurrentItem.ItemCodeDesc,
						Valuation = CurrentItem.Valuation,
						AliasItemNo = strBarcode,
						AliasItemDesc = CurrentItem.AliasDescription,
						UDF_Alias_Qty = CurrentItem.AliasQty
					};

					item.ID = $"{item.ItemCode}||{item.AliasItemNo.NullToEmptyString()}||{item.CompanyCode}";
					ItemsAndAliasesRepository.Instance.AddNewRange(new List<ItemWithAlias> { item });
				}

				if (GS1Barcode != null && GS1Barcode.ParseItemStatusOK)
				{
					// The parsed barcode is told whether this item is catch-weight.
					GS1Barcode.IsCatchWeightItem = CurrentItem.IsCatchWeight;
				}

				SetCurrentItem(CurrentItem);

				if (DeviceSettings.CurrentProfile.AllowReceivingItemPhoto)
				{
					DesktopClient.SendPicture(CurrentField);
				}

				// With the inspection modifier and UDF_1 equal to "Y", confirming moves the item
				// to the IPI warehouse and clears its bin. Declining, or having no access to IPI,
				// ends the run.
				if (DeviceSettings.HasModKey("WH_INSPECTION_KZCO") && CurrentItem.UDF_1.NullToEmptyString() == "Y")
				{
					if (await DesktopClient.ShowMessageBoxAsync("Inspection required", "This item must be sent to the inspection warehouse", "Ok", null, "Cancel") == DialogResult.No)
					{
						DesktopClient.UnlockScreen();
						bIsValidating = false;
						return;
					}
					else
					{
						CurrentItem.WarehouseCode = "IPI";
						var w = DeviceSettings.UserWarehouses.FirstOrDefault(wh => wh.ERPCode.Equals(CurrentItem.WarehouseCode));
						// In case working offline or the WH_NO_USER_WAREHOUSES modifier is on
						if (w == null)
						{
							await DesktopClient.ShowMessageBoxAsync("Error", $"Your user profile does not have access to the 'IPI' warehouse. Please contact system administrator.");
							DesktopClient.UnlockScreen();
							bIsValidating = false;
							return;
						}
						CurrentItem.WhseBinLocation = string.Empty;
					}
				}
				
				// CurrentAliasCode is kept only when the text differs from the item code; scanning
				// the item code itself leaves it empty.
				if (!strBarcode.Equals(CurrentItem.ItemCode))
				{
					CurrentAliasCode = strBarcode;
				}
				else
				{
					CurrentAliasCode = string.Empty;
				}

				// Per-item entry state is reset so values from the previous item do not carry
				// over. The bin is kept when the profile allows the bin to be entered first.
				QtyScannedEach = 0;
				CurrentLotCode = "";
				CurrentSerial = "";

				if (!AllowPurchaseOrderBinFirst)
				{
					CurrentBinCode = "";
				}

				_UseMultiBin = CurrentItem.UseMultiBin;
				_VendorLot = "";
				_ExpirationDate = null;

				// A pallet with a bin location forces that bin onto both the item and the current
				// bin code.
				UsePallet = CurrentPallet != null && !CurrentPallet.BinLocation.IsNullOrEmpty();
				if (UsePallet)
				{
					CurrentItem.WhseBinLocation = CurrentBinCode = CurrentPallet.BinLocation;
				}

				DesktopClient.UnlockScreen();

				GetField("ItemDescription").Value = CurrentItem.ItemCodeDesc;
				GetField("ItemDescription").Visible = true;

				var strMultiBin = (CurrentItem.UseMultiBin) ? " | (MB) " : " ";
				// The warehouse line shows the code, then " | (MB) " for multi-bin items or a
				// space otherwise, then the description from the user's warehouse list, e.g. "000
				// | (MB) Main".
				GetField("Warehouse").Value = CurrentItem.WarehouseCode + strMultiBin + DeviceSettings.UserWarehouses.First( w => w.ERPCode.Equals(CurrentItem.WarehouseCode) ).Description.NullToEmptyString();
				GetField("Warehouse").Visible = true;

				if (!UsePallet && CurrentPallet != null)
				{
					CurrentPallet.WarehouseCode = CurrentItem.WarehouseCode;
				}

				GetField("Bin").ReadOnly = false;
				GetField("UOM").Visible = true;

				SetAliasUOM(CurrentItem);

				// In three cases the Item field becomes read-only and input continues after the
				// UOM step: no UOM prompt is configured, an alias conversion applies, or the item
				// is a kit. Otherwise the field stays editable. With bin-first set, an item not
				// using multiple bins, or one with multi-bin disabled and no pallet bin, shows its
				// default bin read-only.
				if ((DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderPromptUOM == UnitOfMeasurePromptOption.None) || UseAliasConversionQty || CurrentItem.Valuation.Equals("6"))  // 6 is kit item, force prompt quantity.
				{
					CurrentField.ReadOnly = true;
					CurrentField.Visible = true;
					await SetInputAfterUOM();
				}
				else
				{
					if (DeviceSettings.CurrentProfile.AllowPurchaseOrderBinFirst)
					{
						if ((!_UseMultiBin) || (CurrentItem.MultiBinDisabled && !UsePallet))
						{
							GetField("Bin").ReadOnly = true;
							GetField("Bin").Value = CurrentBinCode = CurrentItem.WhseBinLocation ?? string.Empty;
							GetField("Bin").Visible = true;
						}
					}

					CurrentField.ReadOnly = false;

					if (DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderPromptUOM == 2)
					{
						CurrentField.Value = "";
					}
				}

				// Outside scan-each mode, the current field regains input focus unless it is
				// already Quantity.
				if (!ScanEachItem && !CurrentField.Name.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))
				{
					DesktopClient.ActivateInputFor(CurrentField.Name);
				}

				// The flag is cleared before the scan-each quantity step runs.
				bIsValidating = false;
				await SetQuantityForScanEachItemAsync();
			}
			catch (Exception ex)
			{
				// Exceptions are logged, and their message is shown after the try block under the
				// method's title plus " Error".
				LogWriterClass.WriteLog("PurchaseOrderApplication.ItemProceed", $"Error raised: {ex.Message}");
				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync(Title + " Error", strMsg);
			}

			bIsValidating = false;
		}
	}
}
