/*
 * Handles the quantity step and the final submission of a sales order shipping session on the
 * handheld client. QuantityProceedAsync checks the entered quantity against what is left to ship
 * and, when allocation features are on, against the bin allocation. It then posts one populate
 * request per call count to a server endpoint chosen by the sales-kit mode, and copies the
 * returned totals into the current line and the cached order lines. PostAsync runs the pre-post
 * steps (confirmation, short orders, bill complete, tracking numbers, box labels). DoPost then
 * asks the server to process the collected transaction and returns the screen to the sales order
 * prompt. GetUnresolvedLines answers from the in-memory pallet list or from one of three server
 * queries, chosen by connector version and profile flags.
 */
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Evtetro.WMS.Desktop.EvtetroApplication;
using Acr.UserDialogs;
using Evtetro.Common;
using Android.Provider;

namespace Evtetro.WMS.Desktop
{
    public partial class ShippingApplication : EvtetroApplication
    {
        /// <summary>
        /// Runs when the quantity prompt is submitted. The flow is: validate the input, check
        /// over-shipment, check the allocation, post to the server, then update the in-memory line.
        /// Most rejection paths put focus back on a prompt so the user can retry. In scan-each
        /// mode, several of them clear the item field and return to the item prompt instead.
        /// </summary>
        public override async Task QuantityProceedAsync()
        {
            // The typed text is copied into the field before any check, so the blank test and the
            // later parse both see exactly what the user entered.
            CurrentField.Value = DesktopClient.activeTextBox.Text;
            if (CurrentField.Value.IsNullOrEmpty())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Quantity prompt cannot be blank.");
                DesktopClient.ActivateInputFor("Quantity");
                return;
            }

            DesktopClient.Announce(true);
            // This is the number of populate requests the loop below sends. The over-ship checks
            // multiply by it, so all of those posts are validated together before any of them is
            // sent.
            int iNumOfCalls = GetNumberOfPopulateCalls();

            // Defaults to the GS1 barcode quantity, or 1 without a barcode. In scan-each mode the
            // typed text is never parsed, so this default is the quantity that gets posted.
            decimal qty = GS1Barcode != null ? GS1Barcode.Quantity : 1;
            if (!ScanEach)
            {
                // Formatting to the company's quantity decimal places comes before QtyProceed and
                // the parse, so both work on the formatted text.
                CurrentField.FormatText(DeviceSettings.CurrentCompany.NumberOfDecimalPlacesInQty);
                // A false result ends the method with no message here; any feedback for that case
                // has to come from QtyProceed itself.
                if (!await QtyProceed(CurrentItem, ShowsScanEach))
                {
                    return;
                }
                if (!decimal.TryParse(CurrentField.Value.ToString(), out qty))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Not a valid quantity.");
                    DesktopClient.ActivateInputFor("Quantity");
                    return;
                }
            }
            else if (!await QtyProceed(CurrentItem, ShowsScanEach))
            {
                return;
            }

            // This is the total quantity for all calls. For example, if GetPopulateQty(qty)
            // returns 3 and iNumOfCalls is 2, then 6 is checked against the order and the
            // allocation, and 6 is later added to the allocation's scanned quantity.
            decimal iValQty = GetPopulateQty(qty) * iNumOfCalls;

            // Catch-weight lines are limited by case count: one case past D140_Cases counts as
            // over. Other lines compare against ordered minus back-ordered. For example, ordered
            // 10, back-ordered 2, shipped 7 and iValQty 2 gives 9 > 8, so it is an over-shipment.
            if ((CurrentItem.IsCatchWeight ? CurrentItem.CasesScanned + 1 > CurrentItem.D140_Cases :
                (CurrentItem.QuantityShipped + iValQty > CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered)))
            {
                // When the profile forbids over-shipment this is a hard stop; otherwise the user
                // is asked to confirm below.
                if (!DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments)
                {
                    await DesktopClient.ShowMessageBoxAsync("Warning", "Shipping quantity cannot be greater than quantity on the order for this line item.");
                    DesktopClient.ActivateInputFor("Quantity");

                    // Reset everything for scan each!
                    if (ScanEach)
                    {
                        // The quantity prompt activated just above is replaced here, so in
                        // scan-each mode focus ends on an emptied item prompt rather than on
                        // quantity.
                        CurrentField = GetField("Item");
                        CurrentField.Value = "";
                        DesktopClient.activeTextBox.Handled = true;
                        AdjustVisibleFields("Item");
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                    }

                    return;
                }
                // Answering Yes skips this block and continues to the allocation check and the
                // posts; No returns without posting.
                if ((await DesktopClient.ShowMessageBoxAsync("Over-Ship Error", "Quantity entered exceeds quantity left to ship.\nAre you sure you want to Over-Ship?", true)) == DialogResult.No)
                {
                    DesktopClient.ActivateInputFor("Quantity");

                    // Reset everything for scan each!
                    if (ScanEach)
                    {
                        CurrentField = GetField("Item");
                        CurrentField.Value = "";
                        DesktopClient.activeTextBox.Handled = true;
                        AdjustVisibleFields("Item");
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                    }

                    return;
                }
            }


            // The allocation limit applies only when ship-allocated or skip-lot is enabled, an
            // allocation is selected, and the profile does not allow over-shipment. For example,
            // allocated 5 and scanned 3 leaves 2, so an iValQty of 3 is rejected.
            if(DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot)
            { 
                if (CurrentShippedAllocation != null && !DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments && iValQty > (CurrentShippedAllocation.QtyAllocated - CurrentShippedAllocation.QtyScanned))
                {
                    await DesktopClient.ShowMessageBoxAsync("Warning", string.Format("The item has quantity {0} allocated but not " +
                        "shipped from this bin and you cannot ship more than allocated.", CurrentItem.QuantityAllocated.ToString(DeviceSettings.DigitPattern)));
                    DesktopClient.ActivateInputFor("Quantity");

                    // Reset everything for scan each!
                    if (ScanEach)
                    {
                        CurrentField = GetField("Item");
                        CurrentField.Value = "";
                        DesktopClient.activeTextBox.Handled = true;
                        AdjustVisibleFields("Item");
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                    }

                    return;
                }
            }

            // The success sound plays before any server post, so it signals that local validation
            // passed, not that the server accepted the data.
            DesktopClient.PlaySuccess();
            // Starts as a non-null empty set. If iNumOfCalls is 0, or the kit mode matches none of
            // the endpoint branches, the checks after the loop see this unposted set.
            ResponseSet responseSet = new ResponseSet();
            // Each pass replaces responseSet, so the error checks and line update after the loop
            // use only the last server response.
            for (int i = 0; i < iNumOfCalls; i++)
            {
                // Qty carries the per-call quantity from GetPopulateQty, while AliasQty carries
                // qty as it was entered or scanned. HasShipAllocated is true only when an
                // allocation feature is on and an allocation is selected.
                PopulateShippingItem populateItem = new PopulateShippingItem
                {
                    CompanyCode = DeviceSettings.CurrentCompanyCode,
                    MasUserID = DeviceSettings.CurrentUser.ERPCode,
                    DeviceID = DeviceSettings.DeviceId,
                    WarehouseCode = DeviceSettings.CurrentWarehouseCode,
                    ItemCode = CurrentItem.ItemCode,
                    ItemCodeDesc = CurrentItem.ItemCodeDesc,
                    Valuation = CurrentItem.Valuation,
                    UOM = CurrentUOM,
                    Qty = GetPopulateQty(qty),
                    AliasQty = qty,
                    BinLocation = CurrentBinCode.NullToEmptyString(),
                    Lotsn = CurrentLotCode.NullToEmptyString(),
                    AccumulateQty = false,
                    BatchNo = BatchNo,
                    LineKey = LineKey,
                    OrderNo = SONumber,
                    PackageNo = PackageNo.NullToEmptyString(),
                    ShipperID = ShipperId,
                    AllowOverShip = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments,
                    PrintLbls = PrintLabels ? "Y" : "N",
                    PalletID = CurrentPallet != null ? CurrentPallet.PalletID.NullToEmptyString() : "",
                    AllowExceedQtyOnhand = UseCheckForExceedQtyOnHand(CurrentItem),
                    AllowMultiUser = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingMultiUseOrder,
                    BatchComment = CurrentBatchComment,
                    HasShipAllocated = (DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot) && CurrentShippedAllocation != null,
                    ExpirationDate = CurrentItem.ExpirationDate?.ToShortDateString() ?? "",
                    IsCatchWeightItem = CurrentItem.IsCatchWeight,
                };

                // De-compose GS1-128 serial data string
                if (GS1Barcode != null)
                {
                    // Values parsed from the GS1-128 barcode travel in the three MD_Dist string
                    // fields.
                    populateItem.MD_Dist_S1 = GS1Barcode.AdditionalId;
                    populateItem.MD_Dist_S2 = GS1Barcode.ExpDate;
                    populateItem.MD_Dist_S3 = GS1Barcode.ProdDate;
                }

                // Ship-via and tracking from the sales order are sent only when the ship-via
                // feature is enabled.
                if (DeviceSettings.HasShipVia)
                {
                    populateItem.ShipVia = CurrentSalesOrder.ShipVia;
                    populateItem.Tracking = CurrentSalesOrder.TrackingNo;
                }
                // Ignore mode, or a line with no sales-kit key, posts to the plain shipping
                // endpoint. Otherwise the kit fields are added, and the kit mode picks either the
                // kit-parent or the all-components endpoint. Any other mode sends no request.
                if (ShipSalesKit == KitProcessMethod.Ignore || CurrentItem.SalesKitLineKey.IsNullOrEmpty())
                {
                    responseSet = await DesktopClient.PostJsonResponseSetAsync(
                        $"Populate/PostPopulateShippingTransaction?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}",
                        populateItem, "", true, 45);
                }
                else
                {
                    populateItem.KitParentItem = CurrentItem.KitParentItem;
                    populateItem.SalesKitLineKey = CurrentItem.SalesKitLineKey;
                    populateItem.QuantityPerBill = CurrentItem.QuantityPerBill;
                    if (ShipSalesKit == KitProcessMethod.ProcessKitParent || ShipSalesKit == KitProcessMethod.ProcessKitParentComplete)
                    {
                        // N1 is the line's shipped total after this post and N2 is the quantity
                        // owed. For example, shipped 4 plus iValQty 6 gives N1 = 10, and ordered
                        // 12 minus back-ordered 2 gives N2 = 10. The full iValQty is used on every
                        // pass of the loop.
                        populateItem.MD_Line_N1 = iValQty + CurrentItem.QuantityShipped;
                        populateItem.MD_Line_N2 = CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered;
                        if (ShipSalesKit == KitProcessMethod.ProcessKitParentComplete)
                        {
                            // Bill complete is flagged only in the ProcessKitParentComplete mode;
                            // ProcessKitParent leaves BillComplete unset.
                            populateItem.BillComplete = "Y";
                        }
                        responseSet = await DesktopClient.PostJsonResponseSetAsync(
                            $"Populate/PostPopulateShippingKitParent?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}",
                            populateItem, "", true, 45);
                    }
                    else if (ShipSalesKit == KitProcessMethod.ProcessAllKitComponents)
                    {
                        responseSet = await DesktopClient.PostJsonResponseSetAsync(
                            $"Populate/PostPopulateShippingAllKitComponents?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}",
                            populateItem, "", true, 45);
                    }
                }
            }
            // The screen is unlocked once, after all posts in the loop have finished and before
            // any result is shown.
            DesktopClient.UnlockScreen();

            // A null response means the post produced no result. Here the reset depends on
            // ScanEachItem, not ScanEach, and goes through ShowPalletItemPrompt rather than
            // AdjustVisibleFields.
            if (responseSet == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while collecting data.");

                if (ScanEachItem)
                {
                    CurrentField = GetField("Item");
                    CurrentField.Value = DesktopClient.activeTextBox.Text = "";
                    DesktopClient.activeTextBox.Handled = true;
                    ShowPalletItemPrompt();
                }

                return;
            }

            // An error description with BooleanValue true is shown as a message, but processing
            // continues and the line is still updated. With BooleanValue false the method stops
            // here.
            if (!responseSet.ErrorDescription.IsNullOrEmpty())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", responseSet.ErrorDescription);

                if (!responseSet.BooleanValue)
                {
                    if (ScanEachItem)
                    {
                        CurrentField = GetField("Item");
                        CurrentField.Value = DesktopClient.activeTextBox.Text = "";
                        DesktopClient.activeTextBox.Handled = true;
                        AdjustVisibleFields("Item");
                        DesktopClient.ActivateInputFor("Item");
                    }
                    else
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                    }

                    return;
                }
            }

            // A false result with no error description can still carry its failure text in
            // StringValue; that also stops before the line is updated.
            if (!responseSet.BooleanValue && !string.IsNullOrEmpty(responseSet.StringValue))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", responseSet.StringValue);

                if (ScanEachItem)
                {
                    CurrentField = GetField("Item");
                    CurrentField.Value = DesktopClient.activeTextBox.Text = "";
                    DesktopClient.activeTextBox.Handled = true;
                    AdjustVisibleFields("Item");
                    DesktopClient.ActivateInputFor("Item");
                }

                return;
            }

            // Update line - in application memory 
            if (CurrentItem.IsCatchWeight)
            {
                // Server totals replace the local counts instead of adding to them, so after each
                // post the line mirrors what the server holds.
                CurrentItem.QtyScanned = CurrentItem.CasesScanned = responseSet.Int32Value; // qty per bill per case
                CurrentItem.QuantityShipped = responseSet.DecimalValue; // full amount
                WeightScanned = responseSet.DecimalValue; // full amount
            }
            else
            {
                // For ordinary lines, QtyScanned and QuantityShipped both take the server's
                // decimal total.
                CurrentItem.QtyScanned = CurrentItem.QuantityShipped = responseSet.DecimalValue;
                WeightScanned = 0; // Reset to 0 for Normal Items
            }


            if (CurrentShippedAllocation != null)
            {
                // The allocation's scanned quantity is advanced locally by the full iValQty rather
                // than taken from the response; the next allocation check in this method reads it.
                CurrentShippedAllocation.QtyScanned += iValQty;
            }

            // The cached order line is matched on both LineKey and ItemCode. If no line matches,
            // only CurrentItem holds the new totals.
            SOItemLines lineItem = _soItems.FirstOrDefault(l => l.LineKey == CurrentItem.LineKey && l.ItemCode == CurrentItem.ItemCode);
            if (lineItem != null)
            {
                lineItem.QuantityShipped = CurrentItem.QuantityShipped;
                lineItem.CasesScanned = CurrentItem.CasesScanned;
            }

            // The serial step runs only when every check and post above has succeeded.
            await QuantitySerialProceedAsync(CurrentItem);
        }

        /// <summary>
        /// Synchronous entry point. PostAsync is called without await, so Post returns at the first
        /// await inside it, and the caller never sees its completion or its exceptions.
        /// </summary>
        public void Post()
        {
            PostAsync(false);
        }

        /// <summary>
        /// skipConfirm skips only the confirmation dialog. postOnly skips confirmation, the
        /// short-order check and bill complete, but the tracking number step, box labels and DoPost
        /// still run.
        /// </summary>
        public virtual async Task PostAsync(bool skipConfirm, bool postOnly = false)
        {
            if (!postOnly)
            {
                if (!skipConfirm)
                {
                    if ((await DesktopClient.ShowMessageBoxAsync("Confirmation", "You are about to apply the data collected to your server.  Is it OK " +
                        "to proceed?", true)) == DialogResult.No)
                    {
                        return;
                    }
                }

                // Check for short orders with shipping flag (Shipping flag --> (22 - Shipping In Warehouse)) - Bug #5471
                if (DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingPromptUnresolvedLines)
                {
                    // The screen is locked only for the duration of the short-order query and is
                    // unlocked right after it, before the result is examined.
                    DesktopClient.LockScreen("Please wait. Looking for short orders...", true);
                    Lookup<SOLookup> shortOrders = await DesktopClient.GetJsonAsync<Lookup<SOLookup>>(
                        $"Shipping/ShortSOLookup?userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&tranCode={(int)ExtensionMethod.TransactionCode.Shipping}&companyCode2={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}",
                        timeout: 60, cmode: CompressionRequestMode.LocalDirAndServer);
                    DesktopClient.UnlockScreen();

                    // A null lookup and a server error description both abort the whole post, so
                    // nothing is submitted while short orders are unknown.
                    if (shortOrders == null)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", "There was an error checking for unresolved lines on the order.\nPlease try again.");
                        return;
                    }
                    if (!string.IsNullOrEmpty(shortOrders.ErrorDescription))
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", shortOrders.ErrorDescription);
                        return;
                    }

                    // Are there any short orders?
                    if (shortOrders.RecordList.Count > 0)
                    {
                        var orderList = shortOrders.RecordList.Select(shortOrd => new
                        {
                            OrderNo = shortOrd.SalesOrderNo,
                        });

                        // Picking an order abandons the post and reopens that order at the sales
                        // order prompt through SOProceedAsync. When the lookup returns no row, the
                        // post goes on.
                        var lookupRow = await DesktopClient.ShowLookupAsync(
                            "Short Sales Orders",
                            "These Sales Orders are short because they have unresolved lines. Do you want to continue to collect data for these orders ?",
                            orderList.ToSortedBindingList(), null, null, new LookupButtons(LookupButtons.Config.YesNo)
                        );
                        if (lookupRow != null)
                        {
                            CurrentField = GetField("SONumber");
                            DesktopClient.ActivateInputFor(CurrentField);
                            AdjustVisibleFields("SONumber");
                            CurrentField.Text = CurrentField.Value = lookupRow.OrderNo;
                            DesktopClient.SetInputText(lookupRow.OrderNo);
                            await SOProceedAsync();
                            return;
                        }
                    }
                }

                // Apply bill complete if appropriate
                await UpdateBillComplete();
            }


            // Cartons need shipping label printed
            if(DeviceSettings.HasModKey("WH_TRACKINGID") || DeviceSettings.HasModKey("WH_TrackingByBox"))
            {
                // These flags are set before the tracking number is requested. _PrevPackageNo
                // keeps the current box, so the number is attached to that box even if PackageNo
                // changes afterwards.
                _AllowUpdateTrackNo = true;
                _DoPostAfterUpdateTrackNo = true;
                _PrevPackageNo = PackageNo;

                TrackingNo = await GetTrackingNoAsync();

                // Update tracking number opn box
                if (!TrackingNo.IsNullOrEmpty())
                {
                    // Only with WH_TrackingByBox is a non-empty tracking number written to the
                    // box. WH_TRACKINGID alone keeps the number for DoPost.
                    if (DeviceSettings.HasModKey("WH_TrackingByBox"))
                    {
                        // Bug #6162 - Calling this async could result in race conditions.  Wait with `await`
                        await SetTrackingNumberForBoxAsync(_PrevPackageNo);
                    }
                }

                // Get tracking number after shipping is complete
                if(DeviceSettings.HasModKey("WH_TRACKINGID") && TrackingNo.IsNullOrEmpty())
                {
                    // Loops until the user chooses. Cancel stops the whole post. No asks for a
                    // tracking number again and repeats the question if it is still empty. Yes, or
                    // any other result, posts without a number.
                    bool bIsFinished = false;
                    while (!bIsFinished)
                    {
                        DialogResult result = await DesktopClient.ShowMessageBoxAsync("Warning", "Do you want to send to invoicing without a Tracking number?\nYes = Invoice without Tracking Number\nNo = Enter a Tracking Number\nCancel = Stop Send data request", true, q: true);
                        if (result == DialogResult.Cancel)
                        {
                            // Bug# 5956 - Reopen window to enable typed entry without scanning.
                            DesktopClient.ActivateInputFor(CurrentField);

                            bIsFinished = true; // This is done only to get out of loop and to keep warning window from overlapping with tracking number window popping up.
                            return;
                        }
                        else if (result == DialogResult.No)
                        {
                            // wait until a tracking number is entered by user before continuing
                            await Task.Delay(800); // Do not know why this delay is needed to prevent next window from opening and being covered up by previous window.
                            // If the user enters a number here, it is sent by DoPost as the
                            // trackingNo parameter.
                            TrackingNo = await GetTrackingNoAsync();
                            if (!TrackingNo.IsNullOrEmpty())
                            {
                                bIsFinished = true;
                            }
                        }
                        else
                        {
                            bIsFinished = true;
                        }
                    }

                }


            }

            // Fix for bug #5490 - Print Box label if it box aware
            if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_BOX_LABEL"))
            {
                await PrintBoxLabelsAsync();
            }

            // Bug #5316 - Force async task to wait and execute...
            await DoPost(postOnly);
        }

        /// <summary>
        /// Sends the collected transaction for processing. With a connector version below 17.0222,
        /// or a profile without multi-user orders, salesOrderNo1 is sent empty; otherwise it is the
        /// current sales order. trackingNo is appended only when WH_TRACKINGID is set and a number
        /// exists.
        /// </summary>
        public virtual async Task DoPost(bool postOnly = false)
        {
            ResponseSet rsResult;

            string strAdditionalParams = string.Empty;
            if (DeviceSettings.HasModKey("WH_TRACKINGID") && !TrackingNo.IsNullOrEmpty())
            {
                strAdditionalParams = $"&trackingNo={TrackingNo.ToUrlFriendly()}";
            }

            if (DesktopClient.ConnectItVersion() < 17.0222 || !DeviceSettings.CurrentProfile.AllowSalesOrderPackingMultiUseOrder)
            {
                rsResult = await DesktopClient.GetJsonAsync<ResponseSet>(
               $"Shipping/ProceedShippingTran?userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}" +
               $"&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}" +
               $"&salesOrderNo1={string.Empty}{strAdditionalParams}",
               timeout: 60, cmode: CompressionRequestMode.LocalDirAndServer);
            }
            else
            {
                rsResult = await DesktopClient.GetJsonAsync<ResponseSet>(
                   $"Shipping/ProceedShippingTran?userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}" +
                   $"&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}" +
                   $"&salesOrderNo1={CurrentSalesOrder.SalesOrderNo.ToUrlFriendly()}{strAdditionalParams}",
                   timeout: 60, cmode: CompressionRequestMode.LocalDirAndServer);
            }

            // With postOnly the method returns right after the request, with no message and no
            // screen reset, so the caller must handle the result.
            if (postOnly)
            {
                return;
            }
            if (rsResult == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was an error submitting your collected data to the server.\nPlease try again.");
                return;
            }
            if (rsResult != null)
            {
                if (!rsResult.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error", $"The server returned this message while trying to submit your collected data:\n{rsResult.ErrorDescription}");
                    return;
                }
                else
                {
                    bool bShowImportStatus = false;
                    string strPostResultMessage = string.Empty;

                    // A positive Int32Value means records were sent for import. Zero or less means
                    // nothing was sent; in that case the user sees either the multi-user message
                    // or "No Data", and the screen is not reset.
                    if (rsResult.Int32Value > 0) // If we are actually sending something to server, start status popup!
                    {
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingMultiUseOrder)
                        {
                            // A MULTI_USER_ORDER marker means the server is holding the data until
                            // the other users finish. Text after the first '|' replaces the
                            // default message. For example, "MULTI_USER_ORDER|Waiting on others"
                            // shows "Waiting on others", and an empty part keeps the default.
                            if (rsResult.StringValue.NullToEmptyString().Contains("MULTI_USER_ORDER"))
                            {
                                string strMultiUserMsg = $"Multiple Users are working on the order(s) you are submitting, no data will be submitted until all users have completed working on the order(s).";
                                if (rsResult.StringValue.Contains("|"))
                                {
                                    strMultiUserMsg = rsResult.StringValue.Split('|')[1].EmptyStringToNull() ?? strMultiUserMsg;
                                }
                                await DesktopClient.ShowMessageBoxAsync("Success", strMultiUserMsg);
                            }
                            else
                            {
                                bShowImportStatus = true;
                                strPostResultMessage = $"Multiple Users data was sent to be imported. Press OK to continue or Results to see order status.";
                            }
                        }
                        else
                        {
                            bShowImportStatus = true;
                            strPostResultMessage = $"Collected data was sent to be imported. Press OK to continue or Results to see order status.";
                        }

                        if (bShowImportStatus)
                        {
                            // The import status prompt is shown only when data was actually queued
                            // for import, not when it is being held for other users.
                            await CheckTranStatus(ExtensionMethod.TransactionCode.Shipping, strPostResultMessage);
                        }
                    }
                    else
                    {
                        // Added guard against null excpetions here...
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingMultiUseOrder && !rsResult.StringValue.IsNullOrEmpty())
                        {
                            await DesktopClient.ShowMessageBoxAsync("Warning", $"{rsResult.StringValue}");
                            return;
                        }


                        await DesktopClient.ShowMessageBoxAsync("No Data", "You must specify items to ship before submitting to the server.");
                        return;
                    }
                }
            }
            // Reached only after a successful post with records sent. It pauses half a second
            // before the prompts are reset.
            await System.Threading.Tasks.Task.Delay(500);


            // Clearing both the field value and the text box returns the screen to an empty sales
            // order prompt, ready for the next order.
            CurrentField = GetField("SONumber");
            CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
            AdjustVisibleFields(CurrentField.Name);

            DesktopClient.ActivateInputFor(CurrentField);
            DesktopClient.SetInputText("");
        }

        /// <summary>
        /// Builds box-label print data from the current user and company and passes a JSON clone of
        /// it to the print factory with the other print data sets. It prints only when the factory
        /// reports automatic approval. Exceptions are logged and not shown, so the caller's post
        /// continues.
        /// </summary>
        public virtual async Task PrintBoxLabelsAsync()
        {
            try
            {
                if (PrintFactory != null)
                {
                    SOPrintData = new SOPrintData()
                    {
                        UserID = DeviceSettings.CurrentUser.ERPCode.Trim(),
                        CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                    };

                    // A true result means the print data was accepted; printing still waits on
                    // AutoApproved below.
                    if (await PrintFactory.SetPrintData(
                        1,
                        /*pData: */this.ITPrintData,
                        /*receiptPrint: */this.POPrintData,
                        /*SOsalesOrderData: */this.SOPrintData.CloneJson<SOPrintData>(),
                        /*pallet: */this.PltPrintData))
                    {
                        if (PrintFactory.AutoApproved) // Bug #5206 - If automatically approved, then print it....
                        {
                            await PrintFactory.PrintExecute(true);
                            this.SOPrintData = null; // Preemptively clear this just in case!
                        }

                    }
                }
                else
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while printing Box labels.");
                }
            }
            catch (Exception e)
            {
                LogWriterClass.WriteLog("Shipping - PrintBoxLabelsAsync", $"Error raised: {e.Message}");
            }
        }
        /// <summary>
        /// Does nothing unless job ops are enabled and the current item's shipping interface is
        /// "A". When the create level is "S", the user is asked about the current order, and
        /// picking the row sets bill complete to "Y", otherwise "N". UpdateBillCompleteAsync runs
        /// for every "A" item. Exceptions are ignored, so the post goes on either way.
        /// </summary>
        public virtual async Task UpdateBillComplete()
        {
            try
            {
                if (!DeviceSettings.HasJobOps)
                {
                    return;
                }

                if (CurrentItem.ShippingInterface.NullToEmptyString().Equals("A"))
                {
                    if (CurrentItem.CreateLevel.NullToEmptyString().Equals("S"))
                    {
                        var salesOrder = new List<SalesOrder>() { CurrentSalesOrder }.Select(ord => new
                        {
                            OrderNo = ord.SalesOrderNo,
                        });
                        var lookupRow = await DesktopClient.ShowLookupAsync(
                            "Sales Orders",
                            "These Sales Order require Bill Complete information. Highlight one order listed and press Yes or No.",
                            salesOrder.ToSortedBindingList(),
                            buttons: new LookupButtons(LookupButtons.Config.YesNo)
                        );
                        this._BillComplete = lookupRow != null ? "Y" : "N";
                    }
                    await UpdateBillCompleteAsync();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// In pallet mode the result comes from memory: the cached unresolved pallet items whose
        /// item code appears on the current pallet with a Valuation above 4. Otherwise one server
        /// query runs. Connectors newer than 20.1119 get a POST request object, older ones a GET
        /// scoped to the bin when bin-first is on, or to the whole order. After an exception,
        /// whatever was last assigned is returned, initially an empty lookup.
        /// </summary>
        public virtual async Task<Lookup<UnresolvedLine>> GetUnresolvedLines()
        {
            Lookup<UnresolvedLine> unresolvedLines = new Lookup<UnresolvedLine>();
            try
            {
                // Resolved from pallet
                if (IsFromPalletMode && CurrentPallet != null && CurrentPallet.PalletItems != null)
                {
                    unresolvedLines.RecordList.AddRange(
                        _unresolvedPalletItems.Where(l => CurrentPallet.PalletItems.Any(r => r.ItemCode == l.ItemCode && r.Valuation.NullToZeroInt() > 4))
                    );
                    return unresolvedLines;
                }


                string strSortColumn = string.Empty;
                // A sort column is sent only when the special shipping sort is enabled; otherwise
                // it stays empty.
                if (DeviceSettings.HasSpecial_Sort_Shipping)
                {
                    strSortColumn = DeviceSettings.SpecialSortColumn;
                }

                if (DesktopClient.ConnectItVersion() > 20.1119)
                {
                    RequestLookupShipping lookupRequest = new RequestLookupShipping
                    {
                        CompanyCode = DeviceSettings.CurrentCompanyCode,
                        OrderNo = SONumber,
                        SortColumn = strSortColumn.NullToEmptyString(),
                        AllowOverShip = DeviceSettings.CurrentProfile.AllowSalesOrderPackingOverShipments,
                        MasUserID = DeviceSettings.CurrentUser.ERPCode,
                        BinLocation = AllowSalesOrderPackingBinFirst ? CurrentBinCode : "",
                        TransactionCode = (int)ExtensionMethod.TransactionCode.Shipping,
                    };

                    // The server result replaces the empty lookup outright, so a null response is
                    // returned to the caller as null.
                    unresolvedLines = await DesktopClient.PostJsonAsync<Lookup<UnresolvedLine>>(
                        $"Shipping/PostGetSOUnresolvedLines?companyCode={lookupRequest.CompanyCode}", lookupRequest);
                }
                else if (AllowSalesOrderPackingBinFirst)
                {
                    unresolvedLines = await DesktopClient.GetJsonAsync<Lookup<UnresolvedLine>>(
                        $"Shipping/GetBinUnresolvedLines?salesOrderNo={SONumber.ToUrlFriendly()}" +
                        $"&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}" +
                        $"&sortColumn={strSortColumn.ToUrlFriendly()}" +
                        $"&binCode={CurrentBinCode.ToUrlFriendly()}" +
                        $"&allowOverShip={DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments}",
                        timeout: 60, cmode: CompressionRequestMode.LocalDirAndServer);
                }
                else
                {
                    unresolvedLines = await DesktopClient.GetJsonAsync<Lookup<UnresolvedLine>>(
                        $"Shipping/GetUnresolvedLines?salesOrderNo={SONumber.ToUrlFriendly()}" +
                        $"&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}" +
                        $"&sortColumn={strSortColumn.ToUrlFriendly()}" +
                        $"&allowOverShip={DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments}",
                        timeout: 60, cmode: CompressionRequestMode.LocalDirAndServer);
                }
            }
            catch (Exception)
            {
            }
            return unresolvedLines;
        }

        /// <summary>
        /// Fire-and-forget wrapper for event-style callers. Being async void, it cannot be awaited,
        /// and its exceptions do not reach the caller.
        /// </summary>
        public async void UnresolvedLookup()
        {
            await UnresolvedLookupAsync();
        }
    }
}
