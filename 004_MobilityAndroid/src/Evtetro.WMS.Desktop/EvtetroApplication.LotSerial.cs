/*
 * Adds shared workflow helpers to a screen-driven scanning application: server logging, shipper
 * validation and lookup, staging-location handling, filling lot and serial prompts from a parsed
 * GS1 barcode, serial ranges, next-serial and next-lot requests, a tracking-number
 * sub-application, and expiration-date skipping. Most methods move the user between prompts by
 * setting CurrentField and calling DesktopClient.ActivateInputFor, and they read what was typed or
 * scanned from DesktopClient.activeTextBox. Server calls go through DesktopClient with
 * query-string URLs. A failed call shows a message box and puts focus back on the current field.
 * Several synchronous wrappers start their async counterpart without awaiting it, so their callers
 * carry on at once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Evtetro.Common;
using Evtetro.WMS.Desktop.Classes;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
	public partial class EvtetroApplication : MyContentPage
	{
		/// <summary>
		/// Posts a sales-order log line only when logging is not disabled and the client is in live
		/// mode. Any exception from the post is written to the local error log and not rethrown.
		/// </summary>
		public async Task SendSOLogToServerAsync(string module, string salesOrderNo, string message)
		{
			bool sologs = false;
			if (Xamarin.Forms.Application.Current.Properties.ContainsKey("DisableSoLogs"))
			{
				sologs = (bool)Xamarin.Forms.Application.Current.Properties["DisableSoLogs"];
			}
			else
			{
				// On the first call the key is seeded with false and saved, so later calls find it
				// and skip this write.
				Xamarin.Forms.Application.Current.Properties["DisableSoLogs"] = false;
				await Xamarin.Forms.Application.Current.SavePropertiesAsync();
			}
			if (sologs)
			{
				return;
			}

			if (!DesktopClient.AppHeaderModel.IsLiveMode)
			{
				return;
			}

			// The module name sent to the server carries the app version, for example "Picking"
			// becomes "Picking app vers: " followed by VersionString.
			module = module + string.Format(" app vers: {0}", Xamarin.Essentials.AppInfo.VersionString);

			var url = $"Utilities/PostSOLogMessage?salesOrder={salesOrderNo}&moduleName={module}";

			try
			{
				// The message travels as the request body; only the order number and module go in
				// the query string.
				await DesktopClient.PostJsonResponseSetAsync(url, message, "", false, 45, CompressionRequestMode.None);
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("SendSOLogToServer", ex, salesOrderNo + " - " + message);
			}
		}

		/// <summary>
		/// Returns DesktopClient's task directly, so the caller decides whether to await it.
		/// </summary>
		public Task SendDeviceLogToServerAsync(string module, string message)
		{
			return DesktopClient.SendDeviceLogToServer(module, message);
		}

		/// <summary>
		/// Callers never wait for the upload. The catch only sees exceptions raised while starting
		/// the task; an error inside the lambda stays on the returned task.
		/// </summary>
		public void SendDeviceLogToServer(DesktopClient.LogLevel level, string module, string message)
		{
			try
			{
				Task.Run(async () => { await DesktopClient.SendDeviceLogToServer(level, module, message); });
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog(module + ".SendDeviceLogToServer", ex, "None");
			}
		}


		/// <summary>
		/// Starts ShipperProceedAsync without awaiting it, so this returns before validation
		/// finishes.
		/// </summary>
		public void ShipperProceed()
		{
			ShipperProceedAsync();
		}

		/// <summary>
		/// Validates the typed shipper ID against the server for the current company. A blank ID, a
		/// missing response, an error description or a false BooleanValue each show a message and
		/// refocus the field. On success it moves to the SO # prompt. If a sales order with a
		/// number but no warehouse code is already loaded, that number is filled in and SOProceed
		/// runs straight away.
		/// </summary>
		public virtual async Task ShipperProceedAsync()
		{
			DesktopClient.Announce(true);
			// The trimmed text is stored in both ShipperId and the field before validation, so a
			// rejected ID stays in both.
			ShipperId = CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
			if (ShipperId.IsNullOrEmpty())
			{
				await DesktopClient.ShowMessageBoxAsync("Error", "Shipper ID cannot be blank.");
				DesktopClient.ActivateInputFor(CurrentField);
				return;
			}
			var responseSet =
				await DesktopClient.GetJsonAsync<ResponseSet>(
					$"Shipping/ValidateShipper?shipperID={ShipperId.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}").ConfigureAwait(true);
			if (responseSet == null)
			{
				await DesktopClient.ShowMessageBox("Error", "There was a communication error to the server.  Please try again.");
				DesktopClient.ActivateInputFor(CurrentField);
				return;
			}
			if (!string.IsNullOrEmpty(responseSet.ErrorDescription))
			{
				await DesktopClient.ShowMessageBox("Error", responseSet.ErrorDescription);
				DesktopClient.ActivateInputFor(CurrentField);
				return;
			}
			// A false BooleanValue with no error description means the server found no matching
			// shipper.
			if (!responseSet.BooleanValue)
			{
				await DesktopClient.ShowMessageBox("Error", string.Format("The selected Shipper Id of '{0}' was not found.", ShipperId));
				DesktopClient.ActivateInputFor(CurrentField);
				return;
			}

			DesktopClient.PlaySuccess();
			CurrentField = GetField("SONumber");
			CurrentField.Label = "SO #";
			DesktopClient.ActivateInputFor(CurrentField.Name);
			if (CurrentSalesOrder != null && !CurrentSalesOrder.SalesOrderNo.IsNullOrEmpty() && CurrentSalesOrder.WareHouseCode.IsNullOrEmpty())
			{
				CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentSalesOrder.SalesOrderNo;
				SOProceed();
			}
		}

		public virtual void ShipperLookup()
		{
			ShipperLookupAsync();
		}

		/// <summary>
		/// Shows a shipper picker, filtered by the typed text. Shippers acts as a cache: the server
		/// is queried only while it is empty, so an empty result causes a new fetch on every
		/// lookup. Picking an entry writes its ID to the input and runs ShipperProceed, the same
		/// path as typing it.
		/// </summary>
		public virtual async Task ShipperLookupAsync()
		{
			if (Shippers.Count == 0)
			{
				var rs =
					await DesktopClient
						.GetJsonAsync<Lookup<ShipperLookup>>(
							$"Shipping/ShipperLookup?companyCode1={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}");
				// A null response falls back to the generic communication message through
				// rs?.ErrorDescription.
				if (rs == null || !string.IsNullOrEmpty(rs.ErrorDescription))
				{
					await DesktopClient.ShowMessageBoxAsync("Error", rs?.ErrorDescription ?? "There was a communication error to the server.  Please try again.");
					return;
				}
				IEnumerable<ShipperLookup> importedshippers = rs.RecordList.Select(s => new ShipperLookup()
				{
					ShipperID = s.ShipperID,
					ShipperName = s.ShipperName
				});

				Shippers = importedshippers.ToSortedBindingList();
			}
			var itemstosearch = Shippers;

			var filter = DesktopClient.activeTextBox.Text.Trim();

			if (!string.IsNullOrEmpty(filter))
			{
				// Prefix match ignoring case through ToUpper: typed "ab" matches "ABC01" but not
				// "XAB".
				itemstosearch = Shippers.ToList().Where(i => i.ShipperID.ToUpper().StartsWith(filter.ToUpper())).ToSortedBindingList();
			}

			// A null response means nothing was picked, so the input is left as it was.
			var response = await DesktopClient.ShowLookupAsync("Shipper Lookup", itemsToSearch: itemstosearch);

			if (response != null)
			{
				DesktopClient.SetInputText(response.ShipperID);
				ShipperProceed();
			}
		}

		/// <summary>
		/// Returns the server's StringValue, or null if the response itself is null. A server error
		/// description is only logged, and the response is still used. If the call throws, oRes
		/// keeps the empty ResponseSet created above, and UnlockScreen is not reached.
		/// </summary>
		public virtual async Task<string> GetExtendedItemDescriptionAsync(string itemCode)
		{
			ResponseSet oRes = new ResponseSet();
			try
			{
				oRes = await DesktopClient.GetJsonAsync<ResponseSet>(
					$"Utilities/GetExtendedItemDescription?itemCode={itemCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}","Getting extended description...", true, 60);
				if (oRes != null && !oRes.ErrorDescription.IsNullOrEmpty())
				{
					LogWriterClass.WriteErrorLog("GetExtendedItemDescriptionAsync", oRes.ErrorDescription, "");
				}
				DesktopClient.UnlockScreen();
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog("GetExtendedItemDescriptionAsync", ex.Message, "");
			}
			return oRes?.StringValue;
		}

		/// <summary>
		/// Fills the staging prompt and decides whether the user must scan it or the flow moves on
		/// by itself. StagingBin is used in multi-bin mode, StagLocation otherwise. When the user's
		/// WMS profile has no staging location, PIK_ENFORCE_STAGING_LOCATION forces an empty
		/// prompt. Otherwise the first entry of stagLocationRepository is offered, and a list of
		/// exactly one proceeds at once; for example ["A1","B2"] shows A1 and waits, while ["A1"]
		/// proceeds. When the profile has a location, the enforcement option locks the field to it
		/// and proceeds. Without that option the location is only prefilled.
		/// </summary>
		public virtual async Task EnforceProfileStaging(List<string> stagLocationRepository)
		{
			if (UseMultiBin)
			{
				CurrentField = GetField("StagingBin");
			}
			else
			{
				CurrentField = GetField("StagLocation");
			}
			// The value is cleared first, so no earlier entry survives any of the branches below.
			CurrentField.Value = string.Empty;
			SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "EnforceProfileStaging", "ProfileStagingLocation is '" + DeviceSettings.CurrentProfile.ProfileStagingLocation.NullToEmptyString() + "'");
			if (DeviceSettings.CurrentUser.WMSProfile.ProfileStagingLocation.IsNullOrEmpty())
			{
				CurrentField.ReadOnly = false;
				CurrentField.Focusable = true;
				CurrentField.Visible = true;
				// The enforcement option takes priority over the repository, so the user must
				// enter the location.
				if (DeviceSettings.CurrentProfile.HasOptionKey("PIK_ENFORCE_STAGING_LOCATION"))
				{
					CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
					SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "EnforceProfileStaging", "Reset " + CurrentField.Name + " because profile has PIK_ENFORCE_STAGING_LOCATION");
				}
				else if (stagLocationRepository.Count >= 1)
				{
					CurrentField.Value = DesktopClient.activeTextBox.Text = stagLocationRepository[0];
					if (stagLocationRepository.Count == 1)
					{
						if (UseMultiBin)
						{
							SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "EnforceProfileStaging", "Multibin, calling StagBinProceedAsync");
							await StagBinProceedAsync();
						}
						else
						{
							SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "EnforceProfileStaging", "NON MB, calling StagLocationProceedAsync");
							await StagLocationProceedAsync();
						}
						SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "EnforceProfileStaging", "done with stage proceed async");
						// Returning here skips the ActivateInputFor below, which leaves the next
						// focus to the proceed call.
						return;
					}
				}
				else
				{
					CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
				}
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
			else
			{
				if (DeviceSettings.CurrentProfile.HasOptionKey("PIK_ENFORCE_STAGING_LOCATION"))
				{
					// The field stays visible but cannot be edited or focused, so the profile's
					// location cannot be changed.
					CurrentField.ReadOnly = true;
					CurrentField.Focusable = false;
					CurrentField.Visible = true;
					CurrentField.Value = DesktopClient.activeTextBox.Text = DeviceSettings.CurrentUser.WMSProfile.ProfileStagingLocation;
					if (UseMultiBin)
					{
						SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "EnforceProfileStaging", "Multibin, calling StagBinProceedAsync");
						await StagBinProceedAsync();
					}
					else
					{
						SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "EnforceProfileStaging", "NON MB, calling StagLocationProceedAsync");
						await StagLocationProceedAsync();
					}
					SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "EnforceProfileStaging", "done with stage proceed async");
					return;
				}
				// Visible is not set on this path, so the field keeps whatever visibility it had
				// before.
				CurrentField.ReadOnly = false;
				CurrentField.Focusable = true;
				CurrentField.Value = DesktopClient.activeTextBox.Text = DeviceSettings.CurrentUser.WMSProfile.ProfileStagingLocation;
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
		}

		/// <summary>
		/// Shows the Lot prompt and writes the lot from the last parsed GS1 barcode. With skipfocus
		/// set, the field is only brought into the visible layout and input is not activated.
		/// BillLot, BillSerial and Serial below follow the same pattern.
		/// </summary>
		public virtual async Task AutoFillLotAsync(bool skipfocus = false)
		{
			CurrentField = GetField("Lot");
			CurrentField.Visible = true;
			if (!skipfocus)
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
			else
			{
				AdjustVisibleFields(CurrentField);
			}
			await DesktopClient.SetInputTextAsync(GS1Barcode.LotCode);
		}

		public virtual async Task AutoFillBillLotAsync(bool skipfocus = false)
		{
			CurrentField = GetField("BillLot");
			CurrentField.Visible = true;
			if (!skipfocus)
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
			else
			{
				AdjustVisibleFields(CurrentField);
			}
			// With the Julian-date option on, the lot comes from GetJulianDateLot, and the barcode
			// lot is ignored.
			if (DeviceSettings.HasJulianDateLot)
			{
				await DesktopClient.SetInputTextAsync(GetJulianDateLot());
			}
			else
			{
				await DesktopClient.SetInputTextAsync(GS1Barcode.LotCode);
			}
		}


		/// <summary>
		/// This synchronous variant always activates the field and does not change its Visible
		/// flag.
		/// </summary>
		public virtual void AutoFillBillSerial()
		{
			CurrentField = GetField("BillSerial");
			DesktopClient.ActivateInputFor(CurrentField.Name);
			DesktopClient.SetInputText(GS1Barcode.SerialNo);
		}

		public virtual async Task AutoFillBillSerialAsync(bool skipfocus = false)
		{
			CurrentField = GetField("BillSerial");
			CurrentField.Visible = true;
			if (!skipfocus)
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
			else
			{
				AdjustVisibleFields(CurrentField);
			}
			await DesktopClient.SetInputTextAsync(GS1Barcode.SerialNo);
		}

		public virtual async Task AutoFillSerialAsync(bool skipfocus = false)
		{
			CurrentField = GetField("Serial");
			CurrentField.Visible = true;
			if (!skipfocus)
			{
				DesktopClient.ActivateInputFor(CurrentField.Name);
			}
			else
			{
				AdjustVisibleFields(CurrentField);
			}
			await DesktopClient.SetInputTextAsync(GS1Barcode.SerialNo);
		}

		/// <summary>
		/// Builds a multi-line item summary with one "Label: value" line for each non-empty
		/// property, in fixed order. "Qty" always follows and has no trailing newline. Cases or
		/// Lines is added only when LineCount exceeds 1. Any exception is swallowed and the text
		/// built so far is returned. Example: description "Widget", bin "A-01", quantity 3 and two
		/// non-catch-weight lines give "Widget\nBin: A-01\nQty: " plus 3 formatted with
		/// DigitPattern, then "\nLines: 2".
		/// </summary>
		public virtual string ComposeRawDetails(DelItemLookupFull details)
		{
			var item = string.Empty;
			try
			{
				if (!string.IsNullOrEmpty(details.ItemDescription))
				{
					item = item + string.Format("{0}\n", details.ItemDescription);
				}
				if (!string.IsNullOrEmpty(details.PackageNo))
				{
					item = item + string.Format("Box: {0}\n", details.PackageNo);
				}
				if (!string.IsNullOrEmpty(details.ReasonCode))
				{
					item = item + string.Format("Reason Code: {0}\n", details.ReasonCode);
				}
				if (!string.IsNullOrEmpty(details.ContainerID))
				{
					item = item + string.Format("Container: {0}\n", details.ContainerID);
				}
				if (!string.IsNullOrEmpty(details.TransactionUnitOfMeasure))
				{
					item = item + string.Format("UOM: {0}\n", details.TransactionUnitOfMeasure);
				}
				if (!string.IsNullOrEmpty(details.WarehouseCode))
				{
					item = item + string.Format("Whse: {0}\n", details.WarehouseCode);
				}
				if (!string.IsNullOrEmpty(details.BinLocation))
				{
					item = item + string.Format("Bin: {0}\n", details.BinLocation);
				}
				if (!string.IsNullOrEmpty(details.LotSerialNo))
				{
					// A valuation of "5" labels the value Lot and "6" labels it Serial. Any other
					// valuation shows Lot/Ser.
					item = item + string.Format("{0}: {1}\n",
						details.Valuation == "5"
							? "Lot"
							: details.Valuation == "6"
								? "Serial"
								: "Lot/Ser", details.LotSerialNo);
				}
				if (!string.IsNullOrEmpty(details.PalletID))
				{
					item = item + string.Format("Pallet: {0}\n", details.PalletID);
				}
				item = item + string.Format("Qty: {0}", details.TransactionQuantity.ToString(DeviceSettings.DigitPattern));
				if (details.LineCount > 1)
				{
					if (details.IsCatchWeightItem)
					{
						item = item + string.Format("\nCases: {0}", details.LineCount);
					}
					else
					{
						item = item + string.Format("\nLines: {0}", details.LineCount);
					}
				}
			}
			catch (Exception ex)
			{
			}
			return item;
		}

		/// <summary>
		/// Does nothing in this class. ShowNextSerial awaits it after filling in the next serial,
		/// so overrides supply the follow-up step.
		/// </summary>
		public virtual async Task StartSerialProceedAsync()
		{
		}

		/// <summary>
		/// An event handler that fills EndSerial from the typed starting serial. Text that does not
		/// parse, or parses to zero or less, leaves the parsed value (kept in quantity) at or below
		/// zero and just refocuses. For example "ABC" and "000" both refocus, while "100" is passed
		/// on to SerialRange.SetQuantity. Exceptions are swallowed.
		/// </summary>
		public virtual async void ComputeEndingSerialNumber(object sender, EventArgs args)
		{
			try
			{
				var startingSerial = CurrentField.TextBox.Text.Trim();
				if (startingSerial.Equals(string.Empty))
				{
					return;
				}
				long quantity;
				long.TryParse(startingSerial, out quantity);
				if (quantity <= 0)
				{
					DesktopClient.ActivateInputFor(CurrentField);
					return;
				}

				SerialRange.SetQuantity(startingSerial);

				GetField("EndSerial").Value = SerialRange.EndingSerial;
				var endSerialField = GetField("EndSerial");

				if (endSerialField.TextBox != null)
				{
					endSerialField.TextBox.Text = SerialRange.EndingSerial;
				}


				// The length check runs after EndSerial is written, so an ending serial longer
				// than 15 characters is still shown when the warning appears.
				if (SerialRange.EndingSerial.Length > 15)
				{
					await DesktopClient.ShowMessageBoxAsync("Serial Error", "The range of serial numbers generated by this quantity will exceed the max length of 15.");
					DesktopClient.ActivateInputFor(CurrentField);
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Switches between single-serial and serial-range entry on the current field. Entering
		/// range mode adds a "Next" action bound to ShowNextSerial, and each entry into range mode
		/// adds another one. Leaving removes every action named NextSerial and hides RangeQuantity.
		/// QtyScanned is shown only outside range mode, and its value is refreshed either way. The
		/// field is then cleared and refocused.
		/// </summary>
		public virtual void ToggleSerialRangeMode()
		{
			IsSerialRangeMode = !IsSerialRangeMode;
			FieldActionSerialRange.IsSelected = IsSerialRangeMode;

			if (CurrentField.ContextActions == null)
			{
				CurrentField.ContextActions = new List<FieldAction>();
			}

			if (IsSerialRangeMode)
			{
				CurrentField.LabelValue = "Start Serial";
				CurrentField.ContextActions.Add(new FieldAction("NextSerial", ShowNextSerial, "Next"));
			}
			else
			{
				CurrentField.LabelValue = "Serial";
				CurrentField.ContextActions.RemoveAll(a => a.Name.Equals("NextSerial"));


				GetField("RangeQuantity").Visible = false;
			}

			GetField("QtyScanned").Visible = !IsSerialRangeMode;
			GetField("QtyScanned").ValueAsInt = QtyScanned;
			CurrentField.Value = string.Empty;
			DesktopClient.UpdateView(CurrentField.Name, true);
			DesktopClient.ActivateInputFor(CurrentField);
		}

		/// <summary>
		/// Fetches the next serial from the server and places it in the current field. A null
		/// response, an error or an empty value clears the input after a message. A null
		/// StringValue throws at Equals and is only logged by the catch. On success the value goes
		/// into the input and into both Value and Text, and then StartSerialProceedAsync runs.
		/// </summary>
		public virtual async void ShowNextSerial()
		{
			try
			{
				var oResponse = await GetNextSerialNoAsync();
				if (oResponse == null)
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while getting next serial.");
					DesktopClient.SetInputText(string.Empty);
					return;
				}
				if (oResponse.ErrorDescription != null && !string.IsNullOrEmpty(oResponse.ErrorDescription))
				{
					await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription);
					DesktopClient.SetInputText(string.Empty);
					return;
				}
				if (oResponse.StringValue.Equals(string.Empty))
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Next serial number is not defined. Please ask your system administrator");
					DesktopClient.SetInputText(string.Empty);
					return;
				}

				DesktopClient.ActivateInputFor(CurrentField);
				DesktopClient.SetInputText(oResponse.StringValue);
				CurrentField.Value = CurrentField.Text = oResponse.StringValue;

				await StartSerialProceedAsync();
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteLog("EvtetroApplication - ShowNextSerial", $"Error raised: {ex.Message}");
			}
		}

		/// <summary>
		/// Uses the current user's ERP code rather than the company's. If the call throws, the
		/// empty ResponseSet created above is returned, which is not null and has no error
		/// description.
		/// </summary>
		protected async Task<ResponseSet> GetNextSerialNoAsync()
		{
			var oResponse = new ResponseSet();

			try
			{
				oResponse = await DesktopClient.GetJsonAsync<ResponseSet>($"POOrder/GetNextSerial?companyCode={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}","Please wait. Getting next serial...");
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteLog("EvtetroApplication - GetNextSerialNoAsync", $"Error raised: {ex.Message}");
			}

			return oResponse;
		}

		/// <summary>
		/// Marks the key as handled, then clears and refocuses the given prompt, which is Item by
		/// default.
		/// </summary>
		public virtual void ReturnToItemPrompt(string prompt = "Item")
		{
			DesktopClient.activeTextBox.Handled = true;
			CurrentField = GetField(prompt);
			CurrentField.Value = DesktopClient.activeTextBox.Text = "";
			AdjustVisibleFields(prompt);
			DesktopClient.ActivateInputFor(CurrentField);
		}

		/// <summary>
		/// A no-op hook that subclasses override for work after the form loads.
		/// </summary>
		public virtual Task FormLoadedAsync()
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// Returns the server's DecimalValue even after showing its error description. Any
		/// exception, including a null response, makes it return 0.
		/// </summary>
		public async Task<decimal> GetPackUOMFactor()
		{
			var oResponse = new ResponseSet();
			var iUMFactor = 0.0m;
			try
			{
				oResponse =
					await DesktopClient.GetJsonAsync<ResponseSet>(
						$"PCbyItem/GetPackUOMFactor?itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}",
						"Please wait. Retrieving UOM factor..");

				if (!oResponse.ErrorDescription.IsNullOrEmpty())
				{
					await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription);
				}
				iUMFactor = oResponse.DecimalValue;
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteLog("EvtetroApplication - GetPackUOMFactor", $"Error raised: {ex.Message}");
			}

			return iUMFactor;
		}

		public async Task<bool> SEF_ValidateQtyAsync(decimal qty)
		{
			var result = true;
			// This decimal has a value of 99999 at scale 2, which is 999.99. So 999.99 passes and
			// 1000 is rejected.
			if (qty > new decimal(99999, 0, 0, false, 2))
			{
				await DesktopClient.ShowMessageBoxAsync("Invalid Quantity", "Quantity cannot exceed 999.99 per entry.");
				DesktopClient.ActivateInputFor(CurrentField.Name);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Asks the server for the next lot of the order line and returns it, or an empty string on
		/// any failure. A null or error response clears the input and returns early. An exception
		/// leaves the input alone and shows its message after the catch.
		/// </summary>
		public virtual async Task<string> GenerateNextLot(string purchaseOrderNo, string itemCode)
		{
			var strNextLot = string.Empty;
			var bPopMsg = false;
			var strMsg = string.Empty;

			try
			{
				var oResponse = await DesktopClient.GetJsonAsync<ResponseSet>(
						$"POOrder/PacificDim_GetNextLotNumber?purchaseOrderNo={purchaseOrderNo.ToUrlFriendly()}&itemCode={itemCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}","Please wait. Generating Lot number...");

				if (oResponse == null)
				{
					await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while generating Lot number.");
					DesktopClient.SetInputText(string.Empty);
					return strNextLot;
				}
				if (oResponse.ErrorDescription != null && !string.IsNullOrEmpty(oResponse.ErrorDescription))
				{
					await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription);
					DesktopClient.SetInputText(string.Empty);
					return strNextLot;
				}

				strNextLot = oResponse.StringValue;
			}
			catch (Exception ex)
			{
				bPopMsg = true;
				strMsg = ex.Message;
			}

			if (bPopMsg)
			{
				await DesktopClient.ShowMessageBoxAsync("Error", strMsg);
			}

			return strNextLot;
		}


		/// <summary>
		/// Opens the tracking-number sub-application, starting from the current TrackingNo. The -=
		/// before += leaves exactly one subscription of the closing handler. The current field and
		/// input are cleared before the app runs. In this class the closing handler only reports
		/// "Not Implemented".
		/// </summary>
		public virtual void GetTrackingNo()
		{
			if (DesktopClient.activeTextBox != null)
			{
				DesktopClient.activeTextBox.Handled = true;
			}
			var trackingNumberApp = new TrackingNumberApplication();
			trackingNumberApp.OnEvtetroApplicationClosing -= TrackingNoOnEvtetroApplicationClosing;
			trackingNumberApp.OnEvtetroApplicationClosing += TrackingNoOnEvtetroApplicationClosing;
			trackingNumberApp.TrackingNo = TrackingNo;
			DesktopClient.RegisterApp("TrackingNumber");
			if (CurrentField != null && DesktopClient.activeTextBox != null)
			{
				CurrentField.Value = DesktopClient.activeTextBox.Text = "";
			}
			DesktopClient.RunApplication(trackingNumberApp);
		}

		public virtual async void TrackingNoOnEvtetroApplicationClosing(object sender, CancelEventArgs cancelEventArgs)
		{
			await DesktopClient.ShowMessageBoxAsync("Error", "Not Implemented");
		}

		/// <summary>
		/// The awaitable form of GetTrackingNo. Each call replaces tcsTrackingNo, so the close
		/// handler completes only the most recent call's task.
		/// </summary>
		public virtual Task<string> GetTrackingNoAsync()
		{
			tcsTrackingNo = new TaskCompletionSource<string>();
			if (DesktopClient.activeTextBox != null)
			{
				DesktopClient.activeTextBox.Handled = true;
			}
			var trackingNumberApp = new TrackingNumberApplication();
			trackingNumberApp.OnEvtetroApplicationClosing -= TrackingNumberTaskOnEvtetroApplicationClosing;
			trackingNumberApp.OnEvtetroApplicationClosing += TrackingNumberTaskOnEvtetroApplicationClosing;
			trackingNumberApp.TrackingNo = TrackingNo;
			DesktopClient.RegisterApp("TrackingNumber");
			if (CurrentField != null && DesktopClient.activeTextBox != null)
			{
				CurrentField.Value = DesktopClient.activeTextBox.Text = "";
			}
			DesktopClient.RunApplication(trackingNumberApp);

			return tcsTrackingNo.Task;
		}

		public void TrackingNumberTaskOnEvtetroApplicationClosing(object sender, CancelEventArgs cancelEventArgs)
		{
			TrackingNumberTaskOnEvtetroApplicationClosingAsync(sender, cancelEventArgs);
		}

		/// <summary>
		/// A sender that is not a TrackingNumberApplication completes the task with null. Otherwise
		/// the handler detaches itself and polls every 100 ms until the active application key is
		/// no longer "TrackingNumber". Only then does it complete the task with the app's tracking
		/// number.
		/// </summary>
		public virtual async Task TrackingNumberTaskOnEvtetroApplicationClosingAsync(object sender, CancelEventArgs cancelEventArgs)
		{
			var app = sender as TrackingNumberApplication;
			if (app == null)
			{
				DesktopClient.ActivateInputFor(CurrentField);
				tcsTrackingNo.SetResult(null);
				return;
			}

			app.OnEvtetroApplicationClosing -= TrackingNumberTaskOnEvtetroApplicationClosing;
			while (DesktopClient.CurrentApplication.Key == "TrackingNumber")
			{
				await Task.Delay(100);
			}

			tcsTrackingNo.SetResult(app.TrackingNo);
		}

		/// <summary>
		/// ContextActions must already be non-null here, since it is cleared first. Only a
		/// date-selector field with allowskip gets the Skip Date action and accepts a null date.
		/// With allowskip false, IsNullDateAllowed is left unchanged.
		/// </summary>
		public virtual void SetupForSkipExpirationDate(Field field, bool allowskip)
		{
			field.ContextActions.Clear();
			if (allowskip && field.IsDateSelector)
			{
				field.IsNullDateAllowed = allowskip;
				field.ContextActions = new List<FieldAction>
				{
					new FieldAction("Skip Date", Desktop.Properties.Resources.DelItem_btn, SkipExpirationDate)
				};
			}
		}

		public virtual void SkipExpirationDate()
		{
			// The proceed step receives DateTime.MinValue as text, in the current culture's
			// format, rather than an empty value. SkipBillExpirationDate below uses an empty
			// string instead.
			CurrentField.Text = DateTime.MinValue.Date.ToString();
			ExpDateProceed();
		}

		public virtual void SkipBillExpirationDate()
		{
			CurrentField.Text = DesktopClient.activeTextBox.Text = String.Empty;
			BillExpDateProceed();
		}

		/// <summary>
		/// Returns false when there is no current item. When IsSage2020OrNewer is true, the item's
		/// TrackLotSerialExpirationDates must be exactly "Y". Otherwise the profile setting
		/// decides.
		/// </summary>
		public virtual bool AllowPurchaseOrderReceivingCollectExpirationDate
		{
			get
			{
				if (CurrentItem == null)
				{
					return false;
				}
				if (DeviceSettings.IsSage2020OrNewer)
				{
					return CurrentItem.TrackLotSerialExpirationDates.NullToEmptyString() == "Y";
				}
				return DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingCollectExpirationDate;
			}
		}

		public virtual void VendorLotProceed()
		{
			VendorLotProceedAsync();
		}

		/// <summary>
		/// Not async, so the exception is thrown synchronously and VendorLotProceed throws directly
		/// unless this is overridden.
		/// </summary>
		public virtual Task VendorLotProceedAsync()
		{
			throw new Exception("Override not implemented");
		}

		/// <summary>
		/// Lets the server narrow the profile's receiving options, but never switch them on. If
		/// either flag is set, expiration-date collection stays on only when ByteValue is exactly
		/// 1, and vendor-lot collection stays on only when BooleanValue is true. For example,
		/// ByteValue 2 with BooleanValue true turns expiration collection off and keeps vendor lot.
		/// When both flags are unset, nothing changes.
		/// </summary>
		public async Task CheckForVendorLotExpDateFields()
		{
			var rs =
				await
					DesktopClient.GetJsonResponseAsync(
						"Utilities/CheckForVendorLotExpDateFields?companyCode3=" + DeviceSettings.CurrentCompanyCode, "", false, 60, CompressionRequestMode.IncommingPackages);

			if (rs.BooleanValue || rs.ByteValue > 0)
			{
				if (DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingCollectExpirationDate)
				{
					DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingCollectExpirationDate = rs.ByteValue == 1;
				}

				if (DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingCollectVendorLot)
				{
					DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingCollectVendorLot = rs.BooleanValue;
				}
			}

			DesktopClient.ActivateInputFor(CurrentField);

		}
	}
}
