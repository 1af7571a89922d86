/*
 * Runs the sales order, pallet type, pallet, pallet description and next pallet steps of quick
 * picking. Each step reads the active input box, checks it through an async service call, then
 * moves CurrentField on to the next field. Lookup methods show a filtered list; when the user
 * picks a row, they write it into the input and call the matching Proceed method, so picked and
 * typed values go through the same checks. CurrentPallet is shared state: the pallet type step
 * sets it, the pallet and next pallet steps build pallet IDs from its PalletType, and the
 * description step writes to it. The pallet steps therefore rely on a pallet type having been set
 * first. Service failures are logged to the server and shown in a message box, and exceptions go
 * to the local error log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataCapture;
using Xamarin.Forms;
using Evtetro.WMS.Desktop.Drawing;

namespace Evtetro.WMS.Desktop.Activities
{
    public partial class QuickPickingApplication : EvtetroApplication
    {
        #region Sales Order

        /// <summary>
        /// Shows a lookup of sales orders, sorted with assigned orders first and then by latest
        /// ship date, and narrowed by the typed text when there is any. A chosen order is written
        /// to the input and checked by SOProceedAsync.
        /// </summary>
        public override async Task SOLookupAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;
            try
            {
                Lookup<SOLookup> oLookUp = new Lookup<SOLookup>
                {
                    RecordList = new List<SOLookup>()
                };
                // The service is called only when the cached repository is null or empty;
                // otherwise the cached orders are reused. The returned lookup is only checked for
                // errors, and the rows shown are always built from _SalesOrderRepository.
                if (_SalesOrderRepository == null || _SalesOrderRepository.Count == 0)
                {
                    oLookUp = await GetSalesOrderLookupAsync();
                    if (oLookUp == null)
                    {
                        SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.SOProceedLookup", "Internal error has occured while loading Sales Orders.");
                        await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while loading Sales Orders.", false);
                        return;
                    }
                    else if (oLookUp.ErrorDescription != null && !string.IsNullOrEmpty(oLookUp.ErrorDescription))
                    {
                        SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.SOProceedLookup", oLookUp.ErrorDescription);
                        await DesktopClient.ShowMessageBoxAsync("Error", oLookUp.ErrorDescription, false);
                        return;
                    }
                }

                // RemoveAll changes the cached repository itself, so unassigned orders stay
                // removed for later lookups as well, not just for this one.
                if (DeviceSettings.CurrentProfile.HasOnlyAssignedOrders)
                {
                    _SalesOrderRepository.RemoveAll(o => !o.IsAssignedToUser);
                }

                // Ship_Date is formatted twice. The month-first text is for display. The
                // year-first text is for sorting, because text order then matches date order: a
                // December date sorts above a January date of the next year in month-first text,
                // but below it in year-first text.
                var lSalesOrders =
                    from so in _SalesOrderRepository
                    select new
                    {
                        SalesOrderNo = so.SalesOrderNo,
                        Customer = so.Customer,
                        ShipExpDate = Convert.ToDateTime(so.Ship_Date).ToString("MM/dd/yyyy"),
                        ShipExpDateSorted = Convert.ToDateTime(so.Ship_Date).ToString("yyyy/MM/dd"),
                        Assigned = so.IsAssignedToUser,
                        Color = so.IsAssignedToUser ? "Green" : null
                    };


                // Sorting descending on a bool puts true first, so assigned orders lead. Within
                // each group, the newest ship date comes first.
                var sortedSalesOrders = lSalesOrders.OrderByDescending(o => o.Assigned).ThenByDescending(o => o.ShipExpDateSorted);

                //if input not empty filter data
                if (!DesktopClient.activeTextBox.Text.Trim().Equals(string.Empty))
                {
                    // When text is typed, rows are filtered by order number and then sorted again
                    // with the same two keys, so the filtered list keeps the order of the
                    // unfiltered one.
                    sortedSalesOrders = lSalesOrders.ToList().Where(i => i.SalesOrderNo.ContainsOrStartsWith(DesktopClient.activeTextBox.Text.Trim())).OrderByDescending(o => o.Assigned).ThenByDescending(o => o.ShipExpDateSorted);
                }

                // ShowLookupAsync returns the chosen row, or null when the lookup is closed
                // without a choice.
                var oLookUpResult = await DesktopClient.ShowLookupAsync("Order Lookup", null, sortedSalesOrders.ToSortedBindingList());
                if (oLookUpResult != null)
                {
                    DesktopClient.SetInputText(oLookUpResult.SalesOrderNo);
                    await SOProceedAsync();
                }
                else
                {
                    // On cancel, focus returns to the current field and its value is cleared. Both
                    // steps are run on the main thread because they touch the UI.
                    Device.BeginInvokeOnMainThread(
                        () =>
                        {
                            DesktopClient.ActivateInputFor(CurrentField.Name);
                            CurrentField.Value = string.Empty;
                        }
                        );
                }
            }
            catch (Exception oException)
            {
                // The message is shown after the catch block rather than inside it, so the error
                // is logged before the message box is awaited.
                LogWriterClass.WriteErrorLog("QuickPicking.SOLookup", oException);
                bPopMsg = true;
                strMsg = oException.Message;
            }
            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync(this.Title, strMsg, false);
            }
        }
        #endregion



        #region Pallet Type

        /// <summary>
        /// Checks the typed pallet type and makes the first returned record the CurrentPallet. It
        /// then moves to PalletNo with that type already filled in, so the user only adds the rest
        /// of the pallet ID. A null response, an error description, or an empty record list each
        /// clear the input and leave focus on the pallet type field.
        /// </summary>
        public override async Task PalletTypeProceedAsync()
        {
            try
            {
                string strInputValue = DesktopClient.activeTextBox.Text.Trim();
                var oResponseSet = await ValidatePalletTypeAsync(strInputValue);
                if (oResponseSet == null)
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.PalletTypeProceedAsync", "Internal error has occured while validating pallet type.");
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating pallet type.", false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }
                else if (oResponseSet.ErrorDescription != null && !string.IsNullOrEmpty(oResponseSet.ErrorDescription))
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.PalletTypeProceeedAsync", oResponseSet.ErrorDescription);
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponseSet.ErrorDescription, false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }


                if (oResponseSet.RecordList != null && oResponseSet.RecordList.Count > 0)
                {
                    // The PalletType of this record becomes the prefix that PalletProceedAsync
                    // requires on every pallet ID.
                    CurrentPallet = oResponseSet.RecordList[0];
                    CurrentField.Value = CurrentField.Text = strInputValue;
                    DesktopClient.PlaySuccess();

                    CurrentField = GetField("PalletNo");
                    CurrentField.Value = strInputValue;
                }
                else
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Invalid pallet type.", false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }
                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            catch (Exception oException)
            {
                // Exceptions here are only logged and no message box is shown, unlike in the
                // lookup methods.
                LogWriterClass.WriteErrorLog("QuickPicking.PalletTypeProceed", oException);
            }

        }

        /// <summary>
        /// Shows pallet types whose code matches the typed filter. The first call loads the cached
        /// repository, and later calls reuse it. A chosen type is checked through
        /// PalletTypeProceedAsync.
        /// </summary>
        public override async Task PalletTypeLookupAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;
            try
            {
                var strFilter = DesktopClient.GetInputText().Trim();
                if (_PalletTypeRepository == null || _PalletTypeRepository.RecordList.Count == 0)
                {
                    // The load result is not checked. If the repository is still null afterwards,
                    // reading RecordList throws, and the catch block shows the exception message.
                    await GetPalletTypeLookupAsync();
                }
                var lstPalletTypes =
                    from s in _PalletTypeRepository.RecordList
                    select new
                    {
                        s.PalletType,
                        PalletTypeDesc = string.Format("{0}", s.PalletTypeDesc)
                    };

                var lFilteredPalletTypes = lstPalletTypes.Where(i => i.PalletType.ContainsOrStartsWith(strFilter));
                var oLookupResult = await DesktopClient.ShowLookupAsync("PalletTypeLookup", "Choose Pallet ID Type", lFilteredPalletTypes.ToSortedBindingList());
                if (oLookupResult != null)
                {
                    DesktopClient.SetInputText(oLookupResult.PalletType);
                    await PalletTypeProceedAsync();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.PalletTypeLookup", ex);
                bPopMsg = true;
                strMsg = ex.Message;
            }
            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Error raised: {0}", strMsg), false);
            }
        }

        #endregion

        #region Pallet

        /// <summary>
        /// Checks a pallet ID against the current pallet type. A known pallet becomes the
        /// CurrentPallet; an unknown ID starts a new pallet that keeps the previous type. Focus
        /// then moves to PalletDesc when pallet descriptions are enabled, or to Item when they are
        /// not. bIsValidating makes a second call wait until the first one finishes, including any
        /// message box it is awaiting, so every exit path resets it to false. Without that, later
        /// calls would loop forever.
        /// </summary>
        public override async Task PalletProceedAsync()
        {
            if (bIsValidating)
            {
                // Polls every 500 ms instead of blocking, so the UI thread stays free while it
                // waits.
                while (bIsValidating)
                {
                    await Task.Delay(500);
                    //synchronous waiting process
                }
            }
            bIsValidating = true;
            try
            {
                // The input passes through AddType2PalletID together with CurrentPallet before it
                // is compared. If CurrentPallet is null, this throws, and the catch block logs the
                // exception and releases the flag.
                string strInputValue = DesktopClient.GetInputText().AddType2PalletID(CurrentPallet);

                // An ID equal to the type alone has no number part; for example, type PT with
                // result PT is rejected, and the input is reset to PT.
                if (strInputValue == CurrentPallet.PalletType)
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.PalletProceedAsync", "The pallet id must consist of more than just the pallet type.");
                    await DesktopClient.ShowMessageBoxAsync("Invalid Pallet ID", "The pallet id must consist of more than just the pallet type.", false);
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    bIsValidating = false;
                    return;
                }

                //changing pallet Type?
                var bPalletTypeChanged = false;
                // Cleared here so that a typed or scanned pallet is treated differently from one
                // generated by NextPalletAsync, which sets the flag to true.
                _IsNextPallet = false;
                // The ID must begin with the chosen type: with type PT, PT100 passes and XY100 is
                // rejected. To use another prefix, the user must first change the pallet type.
                if (!strInputValue.StartsWith(CurrentPallet.PalletType))
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.PalletProceedAsync", "This pallet is does not match the current pallet type. Please change the pallet type and try again.");
                    await DesktopClient.ShowMessageBoxAsync("", "This pallet is does not match the current pallet type. Please change the pallet type and try again.", false);
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    bIsValidating = false;
                    return;
                }
                var oResponseSet = await ValidatePalletAsync(strInputValue, CurrentPallet.PalletType);
                if (oResponseSet == null)
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.PalletProceedAsync", "Internal error has occured while validating pallet.");
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating pallet.", false);
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    bIsValidating = false;
                    return;
                }
                else if (oResponseSet.ErrorDescription != null && !string.IsNullOrEmpty(oResponseSet.ErrorDescription))
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.PalletProceedAsync", oResponseSet.ErrorDescription);
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponseSet.ErrorDescription, false);
                    DesktopClient.SetInputText(CurrentPallet.PalletType);
                    bIsValidating = false;
                    return;
                }
                if (oResponseSet.RecordList != null && oResponseSet.RecordList.Count > 0)
                {
                    // A returned record means the pallet already exists, so the server's record
                    // replaces CurrentPallet and its PalletID is shown in the field.
                    CurrentPallet = oResponseSet.RecordList[0];
                    CurrentField.Value = CurrentField.Text = CurrentPallet.PalletID;

                    //if the pallet changed, show a confirm
                    if (!strInputValue.StartsWith(CurrentPallet.PalletType))
                    {
                        SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.PalletProceedAsync", "This Pallet Type is different from the one chosen! Continue?");
                        // If the user answers No, the input is reset to the returned record's
                        // type. CurrentPallet already holds that record at this point.
                        if (await DesktopClient.ShowMessageBoxAsync("", "This Pallet Type is different from the one chosen! Continue?", true) == DialogResult.No)
                        {
                            SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.PalletProceedAsync", "This Pallet Type is different from the one chosen! User chose NOT to continue");
                            DesktopClient.SetInputText(CurrentPallet.PalletType);
                            bIsValidating = false;
                            return;
                        }
                        else
                        {
                            SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.PalletProceedAsync", "This Pallet Type is different from the one chosen! User chose to continue");
                            bPalletTypeChanged = true;
                        }
                    }

                    if (DeviceSettings.CurrentProfile.AllowQuickPickingItemPhoto)
                    {
                        DesktopClient.SendPicture(CurrentField);
                    }
                    if (bPalletTypeChanged)
                    {
                        // The PalletType field text is updated only after the user has accepted
                        // the different type.
                        GetField("PalletType").Text = CurrentPallet.PalletType;
                    }
                    if (DeviceSettings.HasPalletDescriptions)
                    {
                        CurrentField = GetField("PalletDesc");
                        CurrentField.ReadOnly = false;
                        CurrentField.Visible = true;
                        CurrentField.Value = CurrentPallet.PalletDesc.NullToEmptyString();
                    }
                    else
                    {
                        CurrentField = GetField("Item");
                    }

                }
                else
                {
                    // No record means a new pallet. A fresh PalletInfoSet keeps the previous type
                    // so that the prefix checks on later pallets still work.
                    var strPreviousPalletType = CurrentPallet.PalletType;
                    CurrentPallet = new PalletInfoSet();
                    CurrentPallet.PalletID = CurrentField.Value = CurrentField.Text = strInputValue;
                    CurrentPallet.PalletType = strPreviousPalletType;
                    if (DeviceSettings.HasPalletDescriptions)
                    {
                        CurrentField = GetField("PalletDesc");
                        CurrentField.ReadOnly = false;
                        CurrentField.Visible = true;
                        CurrentField.Value = CurrentPallet.PalletDesc.NullToEmptyString();
                    }
                    else
                    {
                        CurrentField = GetField("Item");
                    }
                }
                // The flag is released before focus moves on, so the next scan can be checked
                // straight away.
                DesktopClient.PlaySuccess();
                bIsValidating = false;
                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.PalletProceedAsync", ex);
                // The flag is also released here, so that an exception does not leave every later
                // call waiting.
                bIsValidating = false;
            }
        }

        /// <summary>
        /// Lists pallets whose ID starts with the filter. The list is loaded from the service on
        /// every call, with no cache. A chosen pallet is checked through PalletProceedAsync.
        /// </summary>
        public override async Task PalletLookupAsync()
        {
            try
            {
                var strFilter = DesktopClient.activeTextBox.Text.Trim();
                // With an empty input, the filter falls back to the current pallet type. If there
                // is no CurrentPallet, the filter stays empty, and StartsWith with an empty string
                // matches every ID, so every pallet is listed.
                if (strFilter.Equals(string.Empty) && CurrentPallet != null)
                {
                    strFilter = CurrentPallet.PalletType.NullToEmptyString();
                }

                var oLookUp = await GetPalletLookupAsync();
                if (oLookUp == null)
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.PalletLookupAsync", "Internal error has occured while loading pallets.");
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while loading pallets.", false);
                    return;
                }
                else if (oLookUp.ErrorDescription != null && !string.IsNullOrEmpty(oLookUp.ErrorDescription))
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.PalletLookupAsync", oLookUp.ErrorDescription);
                    await DesktopClient.ShowMessageBoxAsync("Error", oLookUp.ErrorDescription, false);
                    return;
                }

                var lPallets =
                    from s in oLookUp.RecordList
                    select new
                    {
                        s.PalletID
                    };

                var oLookupResult = await DesktopClient.ShowLookupAsync("Pallet Lookup", null, lPallets.Where(i => i.PalletID.StartsWith(strFilter)).ToSortedBindingList());
                if (oLookupResult != null)
                {
                    DesktopClient.SetInputText(oLookupResult.PalletID);
                    await PalletProceedAsync();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.PalletLookup", ex);
            }
        }

        #endregion


        #region Pallet Description

        /// <summary>
        /// Saves the entered description on CurrentPallet and on the field. An empty description
        /// shows an error and keeps focus on the field. A failed update clears the field and stays
        /// on it, and a successful one moves to Item.
        /// </summary>
        public override async Task PalletDescProceedAsync()
        {
            try
            {
                CurrentPallet.PalletDesc = CurrentField.Value = DesktopClient.GetInputText().Trim();
                if (CurrentPallet.PalletDesc.IsNullOrEmpty())
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.PalletDescProceedAsync", "You must enter a pallet description before proceeding");
                    await DesktopClient.ShowMessageBoxAsync("Error", "You must enter a pallet description before proceeeding.", false);
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }
                // CurrentBinCode is assigned before the base update is called, so it holds the
                // staging bin or location during that call.
                CurrentBinCode = GetCurrentStaginBinOrLocation();
                var response = await base.UpdatePalletDescription();
                if (!response.BooleanValue)
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.PalletDescProceedAsync", response.ErrorDescription);
                    await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false);
                    CurrentField.Value = string.Empty;
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }
                CurrentField = GetField("Item");
                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.PalletDescProceedAsync", ex);
            }
        }
        #endregion
        #region Next Pallet Sequence
        /// <summary>
        /// Asks the service for the next pallet number and builds the new ID as the pallet type
        /// followed by that number, cut to fit the company pallet length. It then creates the
        /// pallet and moves to PalletDesc or Item. On any failure, the input is cleared and the
        /// method returns.
        /// </summary>
        public override async Task NextPalletAsync()
        {
            try
            {
                var oResponse = await GetNextPalletAsync();

                // BinLocation and WarehouseCode are cleared before the response is checked, so
                // they are cleared even when number generation fails.
                if (CurrentPallet != null)
                {
                    CurrentPallet.BinLocation = string.Empty;
                    CurrentPallet.WarehouseCode = string.Empty;
                }


                if (oResponse == null)
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.NextPalletAsync", "Internal error has occured while generating next pallet");
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while generating next pallet.", false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }
                else if (oResponse.ErrorDescription != null && !string.IsNullOrEmpty(oResponse.ErrorDescription))
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.NextPalletAsync", oResponse.ErrorDescription);
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription, false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }
                else if (oResponse.StringValue.Equals(string.Empty))
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.NextPalletAsync", "Unable to generate next Pallet number.");
                    await DesktopClient.ShowMessageBoxAsync("Error", "Unable to generate next Pallet number.", false);
                    DesktopClient.SetInputText(string.Empty);
                    return;
                }
                CurrentField = GetField("PalletNo");
                // Keeps the rightmost digits so that type plus number fit in PalletLength. For
                // example, with length 10 and type PT, there is room for 8 characters; a returned
                // 0000012345 gives a difference of 2, so the ID is PT00012345. A returned 123
                // gives a negative difference, which is raised to 0, so the ID is PT123.
                var iLenghtDifference = (oResponse.StringValue.Length - (DeviceSettings.CurrentCompany.PalletSetup.PalletLength - CurrentPallet.PalletType.Length));
                if (iLenghtDifference < 0)
                {
                    iLenghtDifference = 0;
                }
                CurrentField.Value = CurrentField.Text = CurrentPallet.PalletID = string.Format("{0}{1}", CurrentPallet.PalletType, oResponse.StringValue.Substring(iLenghtDifference)); ;
                // A generated pallet starts with an empty description, and _IsNextPallet is set to
                // true before CreatPalletAsync runs.
                CurrentPallet.PalletDesc = string.Empty;
                _IsNextPallet = true;
                var response = await CreatPalletAsync();
                // When creation fails, focus stays on PalletNo with the input cleared, and the
                // view is refreshed for that field.
                if (!response.BooleanValue)
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.NextPalletAsync", response.ErrorDescription);
                    await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false);
                    DesktopClient.SetInputText(string.Empty);
                    DesktopClient.ActivateInputFor(CurrentField);
                    DesktopClient.UpdateView(CurrentField.Name);
                    return;
                }
                if (DeviceSettings.HasPalletDescriptions)
                {
                    CurrentField = GetField("PalletDesc");
                    CurrentField.ReadOnly = false;
                    CurrentField.Visible = true;
                    CurrentField.Value = CurrentPallet.PalletDesc.NullToEmptyString();
                    // AdjustVisibleFields is called only on this path, after the description field
                    // has been made visible.
                    AdjustVisibleFields(CurrentField.Name);
                }
                else
                {
                    CurrentField = GetField("Item");
                }
                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.NextPalletAsync", ex);
            }
        }


        #endregion

        #region Item

        /// <summary>
        /// Delegates to the overload with an empty string.
        /// </summary>
        public override async Task ItemProceedAsync()
        {
            await ItemProceedAsync(string.Empty);
        }
        #endregion

    }
}
