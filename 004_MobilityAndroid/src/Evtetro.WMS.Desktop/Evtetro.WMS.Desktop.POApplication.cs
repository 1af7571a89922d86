/*
 * Drives the pallet steps of purchase-order receiving on the desktop client: picking a pallet
 * type, validating a typed or chosen pallet ID, generating the next pallet number and capturing a
 * pallet description before focus moves to the Item field. Each lookup writes its choice into the
 * input box and then calls the matching proceed method, so type lookup leads to
 * PalletTypeProceedAsync and pallet lookup leads to PalletProceedAsync. The methods share
 * CurrentPallet, CurrentField, CurrentBinCode, RememberCurrentItem and the bIsValidating flag. A
 * remembered item sends the flow straight into ItemProceedAsync with LineKey, skipping the usual
 * focus change.
 */
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop
{
    public partial class PurchaseOrderApplication : EvtetroApplication
    {
		/// <summary>
		/// Shows the pallet-type list filtered by the current input and, on a pick, runs the
		/// pallet-type step with the chosen type in the input box.
		/// </summary>
		public override async Task PalletTypeLookupAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;
            try
            {
                string strFilter = DesktopClient.GetInputText().Trim();

                // The repository is loaded only when it is missing or empty, so a filled list is
                // reused across calls instead of fetched again.
                if (_PalletTypeRepository == null || _PalletTypeRepository.RecordList.Count == 0)
                {
                    await GetPalletTypeLookupAsync();
                }

                // string.Format turns a null description into an empty string, so the lookup grid
                // never gets a null description cell.
                var query = from s in _PalletTypeRepository.RecordList
                            select new
                            {
                                PalletType = s.PalletType,
                                PalletTypeDesc = string.Format("{0}", s.PalletTypeDesc)
                            };

                var query1 = query.Where(i =>i.PalletType.ContainsOrStartsWith(strFilter));
                var dataSource = query1.ToSortedBindingList();

                // When nothing is returned, the input keeps its text and no proceed step runs.
                var selected = await DesktopClient.ShowLookupAsync("PalletTypeLookup", "Choose Pallet ID Type", dataSource);
                if (selected != null)
                {
                    DesktopClient.SetInputText(selected.PalletType);
                    await PalletTypeProceedAsync();
                }
            }
            catch (Exception e)
            {
                // The error is only recorded here; the message box is shown after the try/catch
                // from the saved text, so it appears once for any failure in the lookup or in the
                // proceed step it calls.
                LogWriterClass.WriteLog("PurchaseOrderApplication - PalletTypeLookup", String.Format("Error raised: {0}", e.Message), "");
                bPopMsg = true;
                strMsg = e.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", String.Format("Error raised: {0}", strMsg));
            }

        }

        /// <summary>
        /// Validates the pallet ID in the input box, then either loads the existing pallet or
        /// starts a new one, and moves focus to the description or Item field.
        /// </summary>
        public override async Task PalletProceedAsync()
        {
            try
            {
                // A second call waits in 500 ms steps until the running validation clears
                // bIsValidating, then takes the flag itself.
                if (bIsValidating)
                {
                    while (bIsValidating)
                    {
                        await Task.Delay(500);
                    }
                }

                // Each early return below clears the flag again, and so does the catch, so a
                // failed check never leaves later calls waiting.
                bIsValidating = true;
                // Blank input and input made only of zeros are refused, e.g. "000" becomes empty
                // after Replace and fails, while "0100" becomes "1" and passes.
                if (DesktopClient.activeTextBox.Text.Trim().IsNullOrEmpty() || DesktopClient.activeTextBox.Text.Trim().Replace("0", "").IsNullOrEmpty())
                {
                    await DesktopClient.ShowMessageBoxAsync("Invalid Pallet ID", "The pallet cannot be blank");
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    bIsValidating = false;
                    return;
                }
                // The checks below use the value returned by AddType2PalletID, not the raw text
                // from the box.
                string strInputValue = DesktopClient.GetInputText().AddType2PalletID(CurrentPallet);

                // An ID equal to the type alone is refused, e.g. type "PL" with value "PL".
                if (strInputValue == CurrentPallet.PalletType)
                {
                    await DesktopClient.ShowMessageBoxAsync("Invalid Pallet ID", "The pallet id must consist of more than just the pallet type.");
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    bIsValidating = false;
                    return;
                }

                Boolean bPalletTypeChanged = false;
                _IsNextPallet = false;

                // The ID must begin with the current pallet type, e.g. with type "PL", "PL123"
                // passes and "XY123" is refused with the input reset to "PL".
                if (!strInputValue.StartsWith(CurrentPallet.PalletType))
                {
                    await DesktopClient.ShowMessageBoxAsync("", "This pallet is does not match the current pallet type. Please change the pallet type and try again.");
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    bIsValidating = false;
                    return;
                }

                #region 2. Validate Pallet ID
                var PalletLookup = await ValidatePalletAsync(strInputValue, (short)TranCode);

                // A null response and a response carrying ErrorDescription are both treated as
                // failures, with the input reset to the current type.
                if (PalletLookup == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating pallet.");
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    bIsValidating = false;
                    return;
                }

                if (PalletLookup.ErrorDescription != null && PalletLookup.ErrorDescription != string.Empty)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", PalletLookup.ErrorDescription);
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    bIsValidating = false;
                    return;
                }
                #endregion

                //Completed validation, reset the validation bool...
                bIsValidating = false;
                // The flag is cleared once validation passes, so later returns in this method,
                // such as the one after the pallet-type warning, do not need to clear it.
                DesktopClient.PlaySuccess();

                #region Send Pallet Photo
                if (DeviceSettings.CurrentProfile.AllowReceivingItemPhoto == true)
                {
                    DesktopClient.SendPicture(CurrentField);
                }
                #endregion
                // Records coming back mean the pallet already exists; an empty or null list means
                // a new pallet is being created.
                if (PalletLookup.RecordList != null && PalletLookup.RecordList.Count > 0)
                {
                    if (AllowPurchaseOrderBinFirst)
                    {
						// In bin-first mode only records stored in the bin already entered in the
						// Bin field are kept.
						PalletLookup.RecordList.RemoveAll(r => r.BinLocation.NullToEmptyString() != GetField("Bin").Value);
					}
                    else
                    {
                        CurrentBinCode = PalletLookup.RecordList[0].BinLocation;
                    }

                    // The first remaining record becomes the current pallet, and its bin is copied
                    // into CurrentBinCode and the Bin field.
                    CurrentPallet = PalletLookup.RecordList[0];
                    CurrentBinCode = PalletLookup.RecordList[0].BinLocation;
                    GetField("Bin").Value = CurrentBinCode;

                    CurrentField.Value = CurrentPallet.PalletID;
                    //If the pallet isn't the same type confirm
                    if (!strInputValue.StartsWith(CurrentPallet.PalletType.NullToEmptyString()))
                    {
                        // CurrentPallet now holds the stored pallet, so this compares the entered
                        // ID with that pallet's own type; No puts the stored type back in the
                        // input and stops.
                        if (await DesktopClient.ShowMessageBoxAsync("Warning", "This Pallet Type is different from the one chosen! Continue?", true) == DialogResult.No )
                        {
                            //Reset the field, load in the previous pallet type and return
                            DesktopClient.SetInputText(CurrentPallet.PalletType.NullToEmptyString());
                            return;
                        }
                        else //User said to go with the change
                        {
                            bPalletTypeChanged = true;
                        }
                    }

					//Changes are made, so update the field for saving.
					if (bPalletTypeChanged)
                    {
                        // The PalletType field is changed only after the user has accepted the
                        // different type.
                        GetField("PalletType").Text= CurrentPallet.PalletType;
                    }

					// The warehouse of the found pallet becomes the device's current warehouse.
					DeviceSettings.CurrentWarehouseCode = CurrentPallet.WarehouseCode;
                    if (DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderCollectPalletDescription
                        || DeviceSettings.HasPalletDescriptions)
                    {
                        CurrentField = GetField("PalletDesc");
                        CurrentField.Value = CurrentPallet.PalletDesc.NullToEmptyString();
                        // An existing description is shown read-only; an empty one stays editable.
                        CurrentField.ReadOnly = !CurrentPallet.PalletDesc.IsNullOrEmpty();
                        CurrentField.Visible = true;
                        // Focus stops on the description when descriptions are required or the
                        // pallet has none; otherwise the flow moves on to Item with the
                        // description still visible.
                        if (DeviceSettings.HasPalletDescriptions
                            || CurrentPallet.PalletDesc.IsNullOrEmpty())
                        {
                            CurrentField.ReadOnly = false;
                            DesktopClient.ActivateInputFor(CurrentField);
                            return;
                        }
                    }
                    CurrentField = GetField("Item");
                    // The remembered item is used once: the flag is cleared, the item code is
                    // placed in the Item field and input box, and the item step runs at once.
                    if (RememberCurrentItem && CurrentItem != null)
                    {
                        RememberCurrentItem = false;
                        CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentItem.ItemCode;
                        await ItemProceedAsync(LineKey);
                        return;
                    }
                    else
                        RememberCurrentItem = false;
                }
                else
                {
                    // New Pallet
                    CurrentPallet = new PalletInfoSet
                    {
                        PalletID = strInputValue,
                        PalletType = GetField("PalletType").Text,
                        PalletDesc = string.Empty
                    };
                    // For a new pallet the type comes from the PalletType field text, and the
                    // entered ID is written back into the pallet field.
                    CurrentField.Value = CurrentPallet.PalletID;
                    if (DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderCollectPalletDescription
                        || DeviceSettings.HasPalletDescriptions)
                    {
                        CurrentField = GetField("PalletDesc");
                        CurrentField.ReadOnly = false;
                        CurrentField.Visible = true;
                    }
                    else
                    {
                        // With no description to collect, the pallet is saved at once through the
                        // base class, and the flow moves to Item.
                        GetField("PalletDesc").Visible = false;
                        //Since the user isn't entering a description create the new pallet record.
                        await base.CreateUpdatePallet();
                        CurrentField = GetField("Item");
                        if (RememberCurrentItem && CurrentItem != null)
                        {
                            RememberCurrentItem = false;
                            CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentItem.ItemCode;
                            await ItemProceedAsync(LineKey);
                            return;
                        }
                        else
                            RememberCurrentItem = false;
                    }
                }
                // Reached when no branch returned early; focus goes to whichever field
                // CurrentField now holds.
                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            catch (Exception e)
            {
                // Clearing the flag here keeps a later call from waiting forever after an
                // exception.
                LogWriterClass.WriteLog("PurchaseOrderApplication - PalletProceed", String.Format("Error raised: {0}", e.Message), "");
                bIsValidating = false;
            }
        }
        /// <summary>
        /// Lists pallets whose ID starts with the input (or the current type when the input is
        /// empty) and validates the one picked.
        /// </summary>
        public override async Task PalletLookupAsync()
        {
            try
            {
                string strFilter = DesktopClient.activeTextBox.Text.Trim();
                // An empty filter falls back to the current pallet type, e.g. with type "PL" the
                // list shows only IDs starting with "PL".
                if (strFilter.Equals(string.Empty) && CurrentPallet != null)
                {
                    strFilter = CurrentPallet.PalletType.NullToEmptyString();
                }

				var PalletLookup = await GetPalletLookupAsync();
                if (PalletLookup == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while loading pallets.");
                    bIsValidating = false;
                    return;
                }
                if (PalletLookup.ErrorDescription != null && PalletLookup.ErrorDescription != string.Empty)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", PalletLookup.ErrorDescription);
                    bIsValidating = false;
                    return;
                }

				// In bin-first mode the list is cut to pallets in the bin already entered, as in
				// PalletProceedAsync.
				if (AllowPurchaseOrderBinFirst)
				{
					PalletLookup.RecordList.RemoveAll(r => r.BinLocation.NullToEmptyString() != GetField("Bin").Value);
				}

				//Get records that match the filter.
				var query = from s in PalletLookup.RecordList
							select new
							{
								// The second column shows warehouse and bin on two lines, with
								// empty text for missing values.
								PalletID = s.PalletID,
								PalletDesc = string.Format(" Whse: {0}\n Bin: {1}", s.WarehouseCode.NullToEmptyString(), s.BinLocation.NullToEmptyString())
							};

				// Only a prefix match on the pallet ID is applied here.
				var query1 = query.Where(i => i.PalletID.StartsWith(strFilter));
                var dataSource = query1.ToSortedBindingList();
                var selected = await DesktopClient.ShowLookupAsync("Pallet Lookup", null, dataSource);
                if (selected != null)
                {
                    // The chosen ID goes into the input box and runs through the full validation
                    // in PalletProceedAsync.
                    DesktopClient.SetInputText(selected.PalletID);
                    await PalletProceedAsync();
                }
            }
            catch (Exception e)
            {
                bIsValidating = false;
                LogWriterClass.WriteLog("PurchaseOrderApplication - PalletLookup", String.Format("Error raised: {0}", e.Message), "");
            }
        }

        /// <summary>
        /// Asks the server for the next pallet number, builds a new ID from the current type and
        /// the number, and moves on to the description or Item field.
        /// </summary>
        public override async Task NextPalletAsync()
        {
            try
            {
                var Response = await GetNextPalletAsync();
                //If we're here we're creating a new pallet, so clear out the bin/whse code for a fresh start.
                if (CurrentPallet != null)
                {
                    // The old pallet's warehouse and description are cleared before the response
                    // is checked, so they are cleared even if generation then fails; the bin is
                    // kept only in bin-first mode.
                    CurrentPallet.WarehouseCode = string.Empty;
                    CurrentPallet.PalletDesc = string.Empty;
					if (!AllowPurchaseOrderBinFirst)
					{
						CurrentBinCode = null;
					}
					CurrentPallet.BinLocation = CurrentBinCode.NullToEmptyString();

                }

                if (Response == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while generating next pallet.");
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }
                if (Response.ErrorDescription != null && Response.ErrorDescription != string.Empty)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", Response.ErrorDescription);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                // A response with no error but an empty number is still refused.
                if (Response.StringValue.Equals(string.Empty))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Unable to generate next Pallet number.");
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }

                // Keeps only the last (PalletLength minus type length) characters, e.g. length 10
                // and type "PL" keep 8; from "000000001234" (12 chars) the start is 4, giving
                // "PL00001234".
                int targetposition = Response.StringValue.Length - (DeviceSettings.CurrentCompany.PalletSetup.PalletLength - CurrentPallet.PalletType.Length);

                // A number shorter than the room left gives a negative start, which is raised to 0
                // so the whole number is used, e.g. "12345" gives "PL12345".
                if (targetposition < 0)
                {
                    targetposition = 0;
                }


                // When focus was on Item, the new ID goes into the PalletNo field; otherwise it
                // goes into the field being edited, which is taken to be the pallet field.
                if (CurrentField.Name.Equals("Item"))
                {
                    CurrentPallet.PalletID = GetField("PalletNo").Value = string.Format("{0}{1}", CurrentPallet.PalletType, Response.StringValue.Substring(targetposition));

                    _IsNextPallet = true;
                    // This branch checks the purchase-order description setting, while the other
                    // branch checks AllowPalletCollectDescription.
                    if (DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderCollectPalletDescription || DeviceSettings.HasPalletDescriptions)
                    {
                        CurrentField = GetField("PalletDesc");
                        CurrentField.ReadOnly = false;
                        CurrentField.Value = string.Empty;
                        AdjustVisibleFields(CurrentField);
                    }
                    else
                    {
                        CurrentField.Value = string.Empty;
                        // With no description to collect, the Item field is cleared and refilled
                        // with the remembered item, if any, and the item step runs at once.
                        if (RememberCurrentItem && CurrentItem != null)
                        {
                            CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentItem.ItemCode;
                            await ItemProceedAsync(LineKey);
                            return;
                        }
                    }
                }
                else
                {
                    //Set the value of the pallet, then see if we're collecting descriptions.
                    CurrentPallet.PalletID = CurrentField.Value = string.Format("{0}{1}", CurrentPallet.PalletType, Response.StringValue.Substring(targetposition));

                    _IsNextPallet = true;
                    if (DeviceSettings.CurrentUser.WMSProfile.AllowPalletCollectDescription ||
                        DeviceSettings.HasPalletDescriptions)
                    {
                        CurrentField = GetField("PalletDesc");
                        CurrentField.ReadOnly = false;
                    }
                    else
                    {
                        //We're not collecting descriptions, so if it's the same item, bring up its info.
                        CurrentField = GetField("Item");
                        if (RememberCurrentItem && CurrentItem != null)
                        {
                            CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentItem.ItemCode;
                            await ItemProceedAsync(LineKey);
                            return;
                        }
                    }

                }
                // Focus goes to the description field or the Item field chosen above.
                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            catch (Exception e)
            {
                LogWriterClass.WriteLog("PurchaseOrderApplication - NextPallet", String.Format("Error raised: {0}", e.Message), "");
            }
        }

        /// <summary>
        /// Stores the entered description on the pallet, saves the pallet and moves on to the Item
        /// field.
        /// </summary>
        public override async Task PalletDescProceedAsync()
        {
            try
            {
                // The trimmed input is written both to the pallet and to the field, so the saved
                // description matches what is shown.
                CurrentPallet.PalletDesc = CurrentField.Value = DesktopClient.GetInputText().Trim();
                // An empty description is accepted unless pallet descriptions are required, in
                // which case focus stays on the field.
                if (CurrentPallet.PalletDesc.IsNullOrEmpty() && DeviceSettings.HasPalletDescriptions)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "You must enter a pallet description before proceeeding.");
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }

                // Saving happens before the Item step, so a remembered item is processed against a
                // pallet that is already stored.
                await CreateUpdatePallet();

                CurrentField = GetField("Item");
                DesktopClient.ActivateInputFor(CurrentField.Name);

                if (RememberCurrentItem && CurrentItem != null)
                {
                    CurrentField.Value = DesktopClient.activeTextBox.Text = CurrentItem.ItemCode;
                    await ItemProceedAsync(LineKey);
                    return;
                }
                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Runs the item step with an empty line key, unlike the pallet steps above, which pass
        /// LineKey.
        /// </summary>
        public override async Task ItemProceedAsync()
        {
            await ItemProceedAsync(string.Empty);
        }
    }
}
