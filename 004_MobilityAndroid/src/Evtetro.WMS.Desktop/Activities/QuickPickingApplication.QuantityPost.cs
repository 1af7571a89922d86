/*
 * Runs the quantity and serial steps of quick picking against one sales order, and submits the
 * picks to the server. Serial and quantity entry both wait on the shared bIsValidating flag so
 * only one validation runs at a time. Each checks for over-picking against ordered minus shipped
 * minus backordered, then builds a PopulateWavePickItem from the current item, bin, pallet and GS1
 * barcode data and posts it. The server's shipped total is stored on CurrentItem before control
 * passes to QuantitySerialProceedAsync. SetInputAfterBinAsync chooses the next field from the
 * item's Valuation text and can chain straight into lot, serial or quantity processing. PostAsync
 * confirms with the user, can offer short orders to resume, and then asks the server to process
 * the collected picks.
 */
using Android.Content.PM;
using System;
using System.Linq;
using ArrayList = System.Collections.ArrayList;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Graphics;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.Barcode;
using Xamarin.Forms;

using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop.Activities
{
	public partial class QuickPickingApplication : EvtetroApplication
	{
    /// <summary>
    /// Validates the scanned serial with the server, posts it as a pick of one unit and then moves
    /// on to the next step. Every exit path must set bIsValidating back to false, or later proceed
    /// calls wait on it with no end.
    /// </summary>
    public override async Task SerialProceedAsync()
    {
        // Polls every 500 ms until another proceed call clears the flag. There is no timeout, so
        // the wait ends only when that flag is reset.
        if (bIsValidating)
        {
            while (bIsValidating)
            {
                await Task.Delay(500);
            }
        }

        bIsValidating = true;
        CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

        // Remaining quantity is ordered minus shipped minus backordered, and one more serial goes
        // over it when this is zero or less. For example, ordered 5, shipped 4 and backordered 1
        // gives 0, so the warning applies.
        if ((CurrentItem.QuantityOrdered - CurrentItem.QuantityShipped - CurrentItem.QuantityBackOrdered) <= 0)
        {
            // Orders with a zero ordered quantity skip the warning when HasNem is set.
            if (!(CurrentItem.QuantityOrdered == 0 && DeviceSettings.HasNem ))
            {
                // When the profile allows over-picks, the scan continues without asking.
                if (!DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPickingOverPicks)
                {
                    var iRes = await DesktopClient.ShowMessageBoxAsync("Warning", "The quantity collected is greater than the quantity on the order! Are you sure?", true);
                    if (iRes == DialogResult.No)
                    {
                        SendDeviceLogToServer(DesktopClient.LogLevel.Minimum,"QuickPicking.SerialProceedAsync", "The quantity collected is greater than the quantity on the order!  User did not continue.");
                        // Clears the entry and refocuses the same field so the user can scan
                        // again.
                        CurrentField.Text = CurrentField.Value = string.Empty;
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        bIsValidating = false;
                        return;
                    }
                    else
                    {
                        SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.SerialProceedAsync", "The quantity collected is greater than the quantity on the order!  User chose to continue.");
                    }
                }
            }
        }
        // The serial is kept in CurrentSerial so the validation URL, the messages and the posted
        // line all use the same value.
        CurrentSerial = CurrentField.Value;

        // Asks the server whether this lot/serial is valid for the warehouse, item and bin. Each
        // query value goes through ToUrlFriendly, and a null company code is sent as empty.
        var res = await DesktopClient.GetJsonAsync<ResponseSet>($"WavePick/ValidateLotSerial?warehouseCode={(UseMultiBin?DeviceSettings.CurrentWarehouseCode:DeviceSettings.CurrentWarehouseCode).ToUrlFriendly()}&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&binCode={CurrentBinCode.ToUrlFriendly()}&lotSerialNo={CurrentSerial.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}", "Validating Serial number..", true, 60, CompressionRequestMode.Standard); 

        // Any ErrorDescription rejects the serial. When its text contains "duplicated", the user
        // sees a message naming the serial instead of the raw server text.
        if (!string.IsNullOrEmpty( res.ErrorDescription))
        {
            if (res.ErrorDescription.Contains("duplicated"))
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Minimum,"QuickPicking.SerialProceedAsync", string.Format("Serial number {0} has already been scanned.",CurrentSerial));
                await DesktopClient.ShowMessageBoxAsync(Title, string.Format("Serial number {0} has already been scanned.",CurrentSerial));
            }
            else
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.SerialProceedAsync", res.ErrorDescription);
                await DesktopClient.ShowMessageBoxAsync(Title, res.ErrorDescription);
            }

            // Drops the rejected value so the next scan starts fresh.
            CurrentField.Value = string.Empty;
            bIsValidating = false;
            return;
        }
        // BooleanValue true means the serial passed. False falls through to the "not valid"
        // message at the end.
        if (res.BooleanValue)
        {
            // Shows Fixed Asset Input
            if (DeviceSettings.HasMibetro && !res.StringValue.IsNullOrEmpty())
            {
                // When HasMibetro is set and the server returned a StringValue, the user must
                // confirm that asset number. Declining clears the text box and the input and
                // stops.
                if (!await DesktopClient.ConfirmAssetNumber(res.StringValue))
                {
                    CurrentField.Value = DesktopClient.activeTextBox.Text=string.Empty;
                    DesktopClient.SetInputText(string.Empty);
                    bIsValidating = false;
                    return;
                }
            }

            // The flag is released before the sell-by date check, which can prompt the user.
            bIsValidating = false;
            // The server's date is stored both in _ExpirationDate and on the item. After a
            // successful check, the item is reassigned from _ExpirationDate, so whatever that
            // field holds then is what gets posted.
            _ExpirationDate = CurrentItem.ExpirationDate = res.DateTimeNullable;

            // When the check returns false, the input is cleared and refocused and nothing is
            // posted.
            if (await CheckForMissingSellByDateAsync())
            {
                CurrentItem.ExpirationDate = _ExpirationDate;
            }
            else
            {
                DesktopClient.SetInputText(string.Empty);
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }

            var stagingBin = GetCurrentStaginBinOrLocation();
                
            // A serial is always posted as quantity 1 in the current UOM. With no pallet, the
            // pallet fields go as empty strings, and a missing expiration date is sent as an empty
            // string.
            var populateLine = new PopulateWavePickItem()
            {
                MasUserID = DeviceSettings.CurrentUser.ERPCode,
                DeviceID = DeviceSettings.DeviceId,
                WarehouseCode = DeviceSettings.CurrentWarehouseCode,
                OrderNo = SONumber,
                ItemCode = CurrentItem.ItemCode,
                UOM = CurrentUOM,
                Qty = 1,
                AccumulateQty = ScanEach,
                AllowOverShip = DeviceSettings.CurrentProfile.AllowSalesOrderPickingOverPicks,
                AllowExceedQtyOnhand = ExceedQOH,
                LineKey = LineKey,
                BinLocation = CurrentBinCode,
                Lotsn = CurrentSerial,
                StageLocation = stagingBin,
                PalletID =CurrentPallet == null ? "" : CurrentPallet.PalletID,
                PalletType = CurrentPallet == null ? "" : CurrentPallet.PalletType,
                CompanyCode = DeviceSettings.CurrentCompanyCode,
                BatchNo = string.Empty,
                ExpirationDate = _ExpirationDate.HasValue ? _ExpirationDate.Value.ToShortDateString() : ""
            };

                // GS1 additional id, expiry and production date travel in the MD_Dist fields.
                if (this.GS1Barcode != null)
                {
                    populateLine.MD_Dist_S1 = this.GS1Barcode.AdditionalId;
                    populateLine.MD_Dist_S2 = this.GS1Barcode.ExpDate;
                    populateLine.MD_Dist_S3 = this.GS1Barcode.ProdDate;
                }

            var resPostRes = await DesktopClient.PostJsonResponseSetAsync($"Populate/PostPopulateWavePickTransaction?companyCode={DeviceSettings.CurrentCompanyCode}", populateLine, localOnlyIndicatorMessage: string.Empty);
            // Reset before any popup so a dialog left open does not block the next scan.
            bIsValidating = false;//reset before anypopup

            // A null response means the post itself failed.
            if (resPostRes == null)
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Minimum,"QuickPicking.SerialProceedAsync", "Error has occured while collecting data");
                await DesktopClient.ShowMessageBoxAsync("Error", "Error has occured while collecting data.");
                return;
            }

            // An empty ErrorDescription means the server accepted the line. Any text is logged,
            // shown, and stops the step.
            if (!resPostRes.ErrorDescription.Equals(string.Empty))
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Minimum,"QuickPicking.SerialProceedAsync", resPostRes.ErrorDescription);
                await DesktopClient.ShowMessageBoxAsync("Error", resPostRes.ErrorDescription);
                return;
            }

            // The server's DecimalValue replaces QuantityShipped rather than being added to it.
            // When BooleanValue is false, a non-empty StringValue is shown as the error. When both
            // are empty, processing carries on.
            if (resPostRes.BooleanValue)
            {
                CurrentItem.QuantityShipped = resPostRes.DecimalValue;
            }
            else if (resPostRes.StringValue != string.Empty)
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Minimum,"QuickPicking.SerialProceedAsync", resPostRes.StringValue);
                await DesktopClient.ShowMessageBoxAsync("Error", resPostRes.StringValue);
                return;
            }

            // With the WH_SHOW_SERIALS mod key, the accepted serial is pushed with PushNewSerial.
            if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
                this.PushNewSerial(this.CurrentSerial);

            DesktopClient.PlaySuccess();
            // Passes the updated item on to the shared step that follows a quantity or serial
            // entry.
            await QuantitySerialProceedAsync(CurrentItem);
        }
        else
        {
            // Invalid serial: the flag is released and the error shown, and the field value is
            // left as entered.
            bIsValidating = false;
            SendDeviceLogToServer(DesktopClient.LogLevel.Verbose,"QuickPicking.SerialProceedAsync", "Serial " + CurrentSerial + " not valid!");
            await DesktopClient.ShowMessageBoxAsync("Error", "Serial " + CurrentSerial + " not valid!");
        }
    }

    /// <summary>
    /// Converts the entered or implied quantity to the sales unit and checks it for over-picking.
    /// It then posts the line once per populate call and stores the server's shipped total.
    /// Exceptions are caught, and their message is shown after the try block.
    /// </summary>
    public override async Task QuantityProceedAsync()
    {
        if (bIsValidating)
        {
            while (bIsValidating)
            {
                await Task.Delay(500);
            }
        }

        bIsValidating = true;
        // An exception only records its message here. It is logged and shown once the try block
        // has ended.
        bool bPopMsg = false;
        string strMsg = string.Empty;
        try
        {
            // Acts only when the Quantity field is current, and otherwise just releases the flag.
            if (CurrentField.Name != FieldNames.Quantity)
            {
                bIsValidating = false;
                return;
            }

            CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

            // This count multiplies the checked quantity below, and it is also how many times the
            // line is posted.
            int iNumOfCalls = GetNumberOfPopulateCalls();
            
            // QtyProceed validates first, and a false result ends the step with nothing posted.
            var validate1 = await QtyProceed(CurrentItem, ShowsScanEach);

            if(!validate1)
            {
                bIsValidating = false;
                return;
            }

            // The starting value is 1 for a scan-each pick, and a GS1 barcode quantity overrides
            // it. When ScanEach is off, the typed value replaces both.
            decimal iValQty = 1;

            if (this.GS1Barcode != null)
                iValQty = GS1Barcode.Quantity;

            if (!ScanEach)
            {
                // Formats the text to the company's quantity decimal places before it is parsed.
                CurrentField.FormatText(DeviceSettings.CurrentCompany.NumberOfDecimalPlacesInQty);

                if (!decimal.TryParse(CurrentField.Value.ToString(), out iValQty))
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.QuantityProceedAsync", "Not a valid quantity");
                    await DesktopClient.ShowMessageBoxAsync("Error", "Not a valid quantity.");
                    DesktopClient.ActivateInputFor(FieldNames.Quantity);
                    bIsValidating = false;
                    return;
                }
            }

            DialogResult popRes;

            // Converts to the sales unit and multiplies by the call count. For example, 2 entered
            // with ConversionFactor 12, SalesUMConvFctr 1 and 3 calls gives 2 × 12 / 1 × 3 = 72.
            iValQty = (iValQty * _CurrentUOM.ConversionFactor / CurrentItem.SalesUMConvFctr) * iNumOfCalls;

            // The prompt appears only when the profile forbids over-picks and the converted
            // quantity exceeds what remains. For example, 72 against 10 remaining triggers it.
            if
            (
                    (
                        ( iValQty >
                                (CurrentItem.QuantityOrdered - CurrentItem.QuantityShipped -
                                 CurrentItem.QuantityBackOrdered) )
                        && (!DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPickingOverPicks)
                    )
            )
            {
                // The same HasNem exemption for zero-ordered lines as in the serial path.
                if (!(CurrentItem.QuantityOrdered == 0 && DeviceSettings.HasNem ))
                {
                    popRes = await DesktopClient.ShowMessageBoxAsync("Warning", "The quantity collected is greater than the quantity on the order! Are you sure?", true);
                    if (popRes == DialogResult.No)
                    {
                        SendDeviceLogToServer(DesktopClient.LogLevel.Verbose,"QuickPicking.QuantityProceedAsync", "The quantity collected is greater than the quantity on the order.  User did NOT continue");
                        CurrentField.Text = CurrentField.Value = string.Empty;
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        bIsValidating = false;
                        return;
                    }
                    else
                    {
                        SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.QuantityProceedAsync", "The quantity collected is greater than the quantity on the order.  User chose to continue");
                    }
                }
            }

            var stagingBin = GetCurrentStaginBinOrLocation();

            // For ScanEach, one unit is posted, or the GS1 quantity when a barcode is present,
            // converted by ConversionFactor / SalesUMConvFctr. For example, factor 12 over 1 with
            // no GS1 gives 12. Otherwise it is iValQty, which already includes the iNumOfCalls
            // multiplier.
            var qtyToDisplay = ScanEach ? ( GS1Barcode == null ? (_CurrentUOM.ConversionFactor / CurrentItem.SalesUMConvFctr) :  GS1Barcode.Quantity * (_CurrentUOM.ConversionFactor / CurrentItem.SalesUMConvFctr ) ) : iValQty;

            // The same quantity is kept as QtyToPrint.
            CurrentItem.QtyToPrint = qtyToDisplay;

            // Lotsn joins the serial and lot code, and a null in either counts as empty.
            var populateLine = new PopulateWavePickItem()
            {
                MasUserID = DeviceSettings.CurrentUser.ERPCode,
                DeviceID = DeviceSettings.DeviceId,
                WarehouseCode = DeviceSettings.CurrentWarehouseCode,
                OrderNo = SONumber,
                ItemCode = CurrentItem.ItemCode,
                UOM = CurrentUOM,
                Qty = qtyToDisplay,
                AccumulateQty = ScanEach,
                AllowOverShip = DeviceSettings.CurrentProfile.AllowSalesOrderPickingOverPicks,
                AllowExceedQtyOnhand = ExceedQOH,
                LineKey = LineKey,
                BinLocation = CurrentBinCode,
                Lotsn = CurrentSerial.NullToEmptyString() + CurrentLotCode.NullToEmptyString(),
                StageLocation = stagingBin,
                PalletID = CurrentPallet == null ? "" : CurrentPallet.PalletID,
                PalletType = CurrentPallet == null ? "" : CurrentPallet.PalletType,
                CompanyCode = DeviceSettings.CurrentCompanyCode,
                BatchNo = string.Empty,
                ExpirationDate = _ExpirationDate.HasValue ? _ExpirationDate.Value.ToShortDateString() : ""
            };




                if(GS1Barcode != null)
                {
                    populateLine.MD_Dist_S1 = GS1Barcode.AdditionalId;
                    populateLine.MD_Dist_S2 = GS1Barcode.ExpDate;
                    populateLine.MD_Dist_S3 = GS1Barcode.ProdDate;
                }

            var callPostUrl = $"Populate/PostPopulateWavePickTransaction?companyCode={DeviceSettings.CurrentCompanyCode}";
            // With HasTalsatra, the route is changed to the Populate/TALSATRA_Post endpoint,
            // keeping the same query string.
            if (DeviceSettings.HasTalsatra)
                callPostUrl = callPostUrl.Replace("Populate/Post", "Populate/TALSATRA_Post");

            // Starts as a new object so the checks below still have one when the loop does not
            // run.
            ResponseSet resPostRes = new ResponseSet();
            
            // Posts the same line iNumOfCalls times and stops at the first null or false response.
            // The last response received decides the outcome.
            for (int i = 0; i < iNumOfCalls; i++)
            {
                resPostRes = await DesktopClient.PostJsonResponseSetAsync(callPostUrl,populateLine, "writing collected data...");
                if (resPostRes == null || resPostRes.BooleanValue == false)
                    break;
            }

            // Each exit after posting unlocks the screen and releases the flag.
            if (resPostRes == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while populating data.");
                DesktopClient.UnlockScreen();
                bIsValidating = false;
                return;
            }

            // A rejected post shows StringValue when the server filled it, and ErrorDescription
            // otherwise.
            if (resPostRes.BooleanValue == false)
            {
                if (resPostRes.StringValue != string.Empty)
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Verbose,"QuickPicking.QuantityProceedAsync", resPostRes.StringValue);
                    await DesktopClient.ShowMessageBoxAsync("Error", resPostRes.StringValue);
                }
                else
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Verbose,"QuickPicking.QuantityProceedAsync", resPostRes.ErrorDescription);
                    await DesktopClient.ShowMessageBoxAsync("Error", resPostRes.ErrorDescription);
                }

                DesktopClient.UnlockScreen();
                bIsValidating = false;
                return;
            }

            DesktopClient.UnlockScreen();
            // As in the serial path, the server's total replaces the local shipped quantity.
            CurrentItem.QuantityShipped = resPostRes.DecimalValue;

            DesktopClient.PlaySuccess();
    
            // Cleared before chaining, because a proceed method reached from the next step would
            // otherwise wait on the flag forever.
            bIsValidating = false;
            await QuantitySerialProceedAsync(CurrentItem);
        }
        catch(Exception ex)
        {
            bPopMsg = true;
            strMsg = ex.Message;
        }



        if (bPopMsg)
        {
            SendDeviceLogToServer(DesktopClient.LogLevel.Verbose,"QuickPicking.QuantityProceedAsync", strMsg);
            await DesktopClient.ShowMessageBoxAsync(Title, strMsg);
        }
        // This final reset also covers the exception path.
        bIsValidating = false;

    }


    /// <summary>
    /// Submits everything collected on this device. It can first divert the user back into an order
    /// that still has unresolved lines, in which case nothing is submitted.
    /// </summary>
    public override async Task PostAsync()
    {


        // Answering No leaves all collected data untouched.
        if (await DesktopClient.ShowMessageBoxAsync("Confirmation", "You are about to apply the data collected to your server.  Is it OK to proceed?", true) == DialogResult.No)
        {
            return;
        }


        SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.PostAsync", "User is posting data");

        // The short-order check runs only when the user's WMS profile asks for unresolved lines to
        // be prompted.
        if (DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPickingPromptUnresolvedLines)
        {
            DesktopClient.LockScreen("Please wait. Looking for short orders...");

            string sTempFilter = "";

            // The forPicking=true filter is appended only when ConnectItVersion reports a value
            // above 17.0213.
            if (DesktopClient.ConnectItVersion() > 17.0213)
            {
                sTempFilter = "&forPicking=true";
            }

            // Sends the Picking transaction code as its integer value, with the company code
            // passed as companyCode1.
            var shortOrders = await DesktopClient.GetJsonAsync<Lookup<SOLookup>>($"Invoicing/ShortSOLookup?userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&tranCode={(Int32)ExtensionMethod.TransactionCode.Picking}&companyCode1={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}{sTempFilter}", string.Empty, true, 60, CompressionRequestMode.Standard);
            // Unlocked before any result is shown so message boxes are not hidden behind the lock.
            DesktopClient.UnlockScreen();

            if (shortOrders == null)
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.PostAsync", "There was a communication error to the server.");
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                return;
            }

            if (!string.IsNullOrEmpty(shortOrders.ErrorDescription))
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.PostAsync", shortOrders.ErrorDescription);
                await DesktopClient.ShowMessageBoxAsync("Error", shortOrders.ErrorDescription);
                return;
            }

            // Lists the short orders by number. Picking one loads it into the SONumber field and
            // runs SOProceedAsync instead of posting. Choosing No continues to the submission.
            if (shortOrders.RecordList.Count > 0)
            {

                var shortSoOrders = shortOrders.RecordList.Select(shortOrd => new { OrderNo = shortOrd.SalesOrderNo });
                var selectedSo = await DesktopClient.ShowLookupAsync("Short Sales Orders", "These Sales Orders are short because they have unresolved lines. Do you want to continue collect data for these orders ?", shortSoOrders.ToSortedBindingList(), null, null, new LookupButtons(LookupButtons.Config.YesNo));
                if (selectedSo != null)
                {
                    CurrentField = GetField(FieldNames.SONumber);
                    DesktopClient.ActivateInputFor(CurrentField);
                    CurrentField.Value = CurrentField.Text = selectedSo.OrderNo;
                    await SOProceedAsync();
                    return;
                }

            }
        }
    
        // The user id comes from the stored setting, not from CurrentUser.ERPCode.
        var username = DesktopClient.GetStringSetting(Constants.SettingName.UserId);
        var postResult = await DesktopClient.GetJsonAsync<ResponseSet>($"WavePick/ProceedQuickPickingTransaction?userID={username.ToUrlFriendly()}&deviceID={DeviceSettings.DeviceId.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}");
        if (postResult == null)
        {
            SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.PostAsync", "Error has occured while submitting collected data.");
            await DesktopClient.ShowMessageBoxAsync("Error", "Error has occured while submitting collected data.");
            return;
        }
        if (postResult != null)
        {
            // A false BooleanValue shows the server's ErrorDescription and stops.
            if (!postResult.BooleanValue)
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Verbose,"QuickPicking.PostAsync", postResult.ErrorDescription);
                await DesktopClient.ShowMessageBoxAsync("Server Error", $"The server returned this message while trying to submit your collected data:\n{postResult.ErrorDescription}");
                return;
            }
            else
            {
                // Int32Value greater than zero means something was submitted, and CheckTranStatus
                // then offers the order status. Zero means nothing had been picked.
                if (postResult.Int32Value > 0)
                {
                    await CheckTranStatus(ExtensionMethod.TransactionCode.Picking, "Collected data was sent to be imported. Press OK to continue or Results to see order status.");
                }
                else
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Verbose,"QuickPicking.PostAsync", "You must specify picked items before submitting to the server.");
                    await DesktopClient.ShowMessageBoxAsync("No Data", "You must specify picked items before submitting to the server.");
                    return;
                }
            }
        }
            

        // After a successful submission, the pallet is cleared and the screen is reset for a new
        // sales order.
        await TogglePalletItemAsync(true);//clear it
        AdjustVisibleFields(FieldNames.SONumber);
        DesktopClient.ActivateInputFor(FieldNames.SONumber);
        DesktopClient.SetInputText("");
        GetField(FieldNames.PalletNo).Value = string.Empty;
    }

    /// <summary>
    /// Starts UnresolvedLookupAsync without awaiting it, so this call returns before the lookup
    /// finishes.
    /// </summary>
    public void UnresolvedLookup()
    {
        UnresolvedLookupAsync();
    }

    public virtual async Task UnresolvedLookupAsync()
    {
        // The text in the active box filters the lookup by item code.
        string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

        // Fetches the order's unresolved lines, passing the profile's over-pick setting as
        // allowOverPick.
        var unresolvedLines = await DesktopClient.GetJsonAsync<Lookup<UnresolvedLine>>($"WavePick/GetQuickPickUnresolvedLines?salesOrderNo={SONumber.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}&warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&allowOverPick={DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPickingOverPicks}");
        if (unresolvedLines == null)
        {
            SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.UnresolvedLookupAsync", "There was a communication error to the server.");
            await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
            return;
        }

        if (!string.IsNullOrEmpty(unresolvedLines.ErrorDescription))
        {
            SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.UnresolvedLookupAsync", unresolvedLines.ErrorDescription);
            await DesktopClient.ShowMessageBoxAsync("Error",unresolvedLines.ErrorDescription);
            return;
        }

        // Shows ordered as QtyOrdered minus QtyBackordered, so 10 ordered with 2 backordered shows
        // 8. The line key rides along in HIDEME_LineKey, and rows are kept when ItemCode
        // ContainsOrStartsWith the filter.
        var unresolvedItems = unresolvedLines.RecordList.Select(s => new { ItemCode = s.ItemCode, HIDEME_LineKey=s.LineKey, Detail = $"{s.ItemDescription}\n   Ordered:    {(s.QtyOrdered - s.QtyBackordered).ToString(DeviceSettings.DigitPattern)}\n   Picked:       {s.QtyShipped.ToString(DeviceSettings.DigitPattern)}\n   Not Pck'd:  {(s.QtyLeft2Ship).ToString(DeviceSettings.DigitPattern)}" }).Where(i => (i.ItemCode.ContainsOrStartsWith(strFilter)));


        // No matches after filtering, including an empty server list, gives a message instead of
        // an empty lookup.
        if (unresolvedItems.ToList().Count == 0)
        {
            SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.UnresolvedLookupAsync", "There are no unresolved items left on this sales order.");
            await DesktopClient.ShowMessageBoxAsync("No Unresolved Items", "There are no unresolved items left on this sales order.");
            return;
        }


        var value = await DesktopClient.ShowLookupAsync("Unresolved Items Lookup", null, unresolvedItems.ToSortedBindingList());

        // A chosen row puts its item code in the input and proceeds on that exact order line.
        if (value != null)
        {
            DesktopClient.SetInputText(value.ItemCode);
            await ItemProceedAsync(value.HIDEME_LineKey);
        }
    }

    /// <summary>
    /// With ScanEach on the Quantity field, this sets the quantity to 1 and proceeds at once.
    /// Otherwise it only reactivates the current field.
    /// </summary>
    public override async Task SetQuantityForScanEachItemAsync()
    {
        if (ScanEach & CurrentField.Name.Equals(FieldNames.Quantity))
        {
            CurrentField.Value = "1";
            await QuantityProceedAsync();
        }
        else
        {
            DesktopClient.ActivateInputFor(CurrentField.Name);
        }
    }



        /// <summary>
        /// Picks the field that follows the bin from the item's Valuation text. Text with neither
        /// "5" nor "6", or none at all, goes to quantity; "5" goes to lot and "6" to serial. Where
        /// GS1 data already supplies the value, it proceeds without waiting for input.
        /// </summary>
        public virtual async Task SetInputAfterBinAsync()
        {

            if (CurrentItem.Valuation == null || (!CurrentItem.Valuation.Contains("5") && !CurrentItem.Valuation.Contains("6")))
            {
                GetField("QtyOrdShp").Visible = true;
                CurrentField = GetField(FieldNames.Quantity);
                DisplayQuantities("SetInputAfterBinAsync");

                // For ScanEach, the GS1 quantity is proceeded with at once. Otherwise GS1QtyPrompt
                // decides: DontPrompOrStop proceeds, PrefillPromptAndStop pre-fills and waits, and
                // DoNotUse clears the field.
                if (GS1Barcode != null)
                {
                    CurrentField.ValueAsDecimal = GS1Barcode.Quantity;

                    if (ScanEach)
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                        await QuantityProceedAsync();
                    }
                    else
                    {
                        if (GS1QtyPrompt == GS1QtyPromptType.DontPrompOrStop)
                        {
                            DesktopClient.ActivateInputFor(CurrentField.Name);
                            DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                            await QuantityProceedAsync();
                            return;
                        }

                        if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
                            CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                        else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
                            CurrentField.Value = string.Empty;

                        DesktopClient.ActivateInputFor(CurrentField.Name);
                    }

                    // Every GS1 case returns here, so the scan-each handling at the end is not run
                    // a second time.
                    return;
                }

            }
            else if (CurrentItem.Valuation.Contains("5"))
            {
                CurrentField = GetField(FieldNames.Lot);
                // A non-empty GS1 lot code is auto-filled and processed at once.
                if (GS1Barcode != null && !GS1Barcode.LotCode.Equals(string.Empty))
                {
                    AutoFillLot();
                    await LotProceedAsync();
                    return;
                }
            }
            else if (CurrentItem.Valuation.Contains("6"))
            {
                DisplayQuantities("SetInputAfterBinAsync");
                GetField("QtyOrdShp").Visible = true;


                GetField(FieldNames.QtyScanned).Visible = true;
                // Shows the running scanned count using the device's digit pattern.
                GetField(FieldNames.QtyScanned).Value = $"{QtyScanned.ToString(DeviceSettings.DigitPattern)}";

                CurrentField = GetField(FieldNames.Serial);

                // A non-empty GS1 serial is auto-filled and validated at once through
                // SerialProceedAsync.
                if (GS1Barcode != null && !GS1Barcode.SerialNo.Equals(string.Empty))
                {
                    AutoFillSerial();
                    await SerialProceedAsync();
                    return;
                }
            }

            // Input is activated here unless ScanEachItem is set or the Quantity field is current.
            // In those cases the call below decides.
            if (!ScanEachItem && !(CurrentField.Name.Equals(FieldNames.Quantity, System.StringComparison.InvariantCultureIgnoreCase)))
                DesktopClient.ActivateInputFor(CurrentField.Name);



            await SetQuantityForScanEachItemAsync();


        }


    public override async Task TakePictureAsync()
    {
        // Names the picture from the sales order number and the current local time. In
        // yyyyMMddhhmmss the hh is a 12-hour clock, so a morning and an evening shot at the same
        // clock time get the same name.
        await DesktopClient.TakeAPictureAsync($"SO{CurrentSalesOrder.SalesOrderNo}_ITEM_{DateTime.Now.ToString("yyyyMMddhhmmss")}.jpg");
    }

    }
}
