/*
 * Handles final posting of a purchase order and the choice of input field after a bin is entered.
 * PostAsync asks for confirmation and may offer server-reported short orders so the user can go
 * back and collect more. It then requests PostUrl and branches on the ResponseSet flags, resetting
 * the screen to PONumber on success. SetInputAfterBinAsync picks the next field from the current
 * item's Valuation codes and any parsed GS1 barcode, calling the matching Proceed method when a
 * value is already known. RearrangeItemBinFields moves Bin relative to Item in Fields by profile
 * setting, and closing releases purchase-order header locks before base closing runs.
 */
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Purchase order application class.
    /// </summary>
    /// <seealso cref="Evtetro.WMS.Desktop.EvtetroApplication" />
    public partial class PurchaseOrderApplication : EvtetroApplication
    {
        /// <summary>
        /// Posts data to server.
        /// </summary>
        /// <returns></returns>
        public override async Task PostAsync()
        {
            // Exceptions from the post response handling are recorded here and reported after the
            // catch block, together with the response itself.
            bool bPopMsg = false;
            string strMsg = string.Empty;

            // Answering No ends the method before anything is sent or any field changes.
            if (await DesktopClient.ShowMessageBoxAsync("Confirmation", "You are about to apply the data collected to your server.  Is it OK to proceed?", true, false) == DialogResult.No)
            {
                return;
            }

            // The short-order check runs only when the user's WMS profile enables it; otherwise
            // posting goes straight to PostUrl.
            if (DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderPromptUnresolvedLines)
            {
                // Get Short Orders
                DesktopClient.LockScreen("Please wait. Looking for short orders...");
                // The query passes the current user's and company's ERP codes in URL-friendly
                // form; the screen stays locked while this request is awaited.
                Lookup<POLookup> poShortLkup = await DesktopClient.GetJsonAsync<Lookup<POLookup>>($"POOrder/ShortPOLookup?masUserID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode4={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}");
                DesktopClient.UnlockScreen();

                // A non-empty ErrorDescription aborts the whole post, so nothing is submitted when
                // the short-order lookup fails.
                if (!string.IsNullOrEmpty(poShortLkup.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", poShortLkup.ErrorDescription);
                    return;
                }

                // POLookup records exist.
                if (poShortLkup.RecordList.Count > 0)
                {
                    // Only the order numbers are shown, projected into an anonymous type whose
                    // OrderNo property is read back from the chosen row below.
                    var records = poShortLkup.RecordList.Select(shortOrd => new { OrderNo = shortOrd.PurchaseOrderNo });
                    string message = $"These Purchase Orders are short because they have unresolved lines. Do you want to continue collect data for these orders?";
                    var config = LookupButtons.Config.YesNo;
                    config = LookupButtons.Config.DelCancel;
                    message = $"These Purchase Orders are short because they have unresolved lines.\n\nSelect an order to collect more data, or Cancel to Send your data as is.";
                    message = message.Replace("Cancel", "Back");

                    // A null result means the user chose the back button, so posting continues
                    // with the data as collected.
                    var result = await DesktopClient.ShowLookupAsync("Short Purchase Orders", message, records.ToSortedBindingList(), null, null, new LookupButtons(config));
                    if (result != null)
                    {
                        // Choosing an order fills PONumber with its number and runs
                        // POProceedAsync, which resumes collection for that order instead of
                        // posting.
                        CurrentField = GetField("PONumber");
                        DesktopClient.ActivateInputFor(CurrentField);
                        CurrentField.Value = CurrentField.Text = result.OrderNo;
                        await POProceedAsync();
                        // Give user a chance to collect remaining lines.
                        return;
                    }
                }
            }

            // The post is a GET of PostUrl; a null response skips all result handling and only the
            // field reset at the end of the method runs.
            ResponseSet res = await DesktopClient.GetJsonAsync<ResponseSet>(PostUrl);
            if (res != null)
            {
                try
                {
                    if (!res.BooleanValue) // Treat any error response as a "regular" error.
                    {
                        await DesktopClient.ShowMessageBoxAsync("Server Error", $"The server returned this message while trying to submit your collected data:\n{res.ErrorDescription}");
                        // The user stays on the current field so the collected data can be
                        // corrected and posted again.
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        return;
                    }

                    else if (res.Int32Value > 0)
                    {
                        // Int32Value above zero is treated as success: the current field is hidden
                        // and the screen returns to PONumber for the next order.
                        CurrentField.Visible = false;
                        CurrentField = GetField("PONumber");

                        DesktopClient.SetInputText(string.Empty);
                        CurrentField.Value = string.Empty; // Must add this everywhere a Post method does.
                        bool bShowImportStatus = false;
                        string strPostResultMessage = string.Empty;
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowInvoicingPackingMultiUseOrder)
                        {
                            // With multi-use orders enabled, a StringValue of MULTI_USER_ORDER
                            // only shows a notice and skips the import status check; any other
                            // value goes to CheckTranStatus.
                            if (res.StringValue.Equals("MULTI_USER_ORDER"))
                            {
                                await DesktopClient.ShowMessageBoxAsync("Success", $"Multiple Users are working on the order(s) you are submitting, no data will be submitted until all users have completed working on the order(s).");
                            }
                            else
                            {
                                bShowImportStatus = true;
                                strPostResultMessage = "Multiple Users data was sent to be imported. Press OK to continue or Results to see order status.";
                            }
                        }
                        else
                        {
                            bShowImportStatus = true;
                            strPostResultMessage = $"Collected data was sent to be imported. Press OK to continue or Results to see order status.";
                        }

                        // CheckTranStatus receives the purchase-order transaction code and the
                        // prompt text that offers OK or Results.
                        if (bShowImportStatus)
                            await CheckTranStatus(ExtensionMethod.TransactionCode.PurchaseOrder, strPostResultMessage);

                    }
                    else
                    {
                        // A zero or negative Int32Value is reported as having nothing to receive.
                        await DesktopClient.ShowMessageBoxAsync("No Data", $"You must specify items to receive before submitting to the server.");
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    LogWriterClass.WriteErrorLog("PurchaseOrder-Post", ex, "None");
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    bPopMsg = true;
                    strMsg = ex.Message;


                }
                if (bPopMsg)
                {
                    // The message includes both the exception text and the response, so the log
                    // entry and the dialog can be matched.
                    await DesktopClient.ShowMessageBoxAsync("Server Error", $"The server returned this message while trying to submit your collected data:\n{strMsg}\nResult: {res}");
                }


            }
            // Reached after a successful post, a null response or a caught exception; the three
            // early returns skip it.
            AdjustVisibleFields(CurrentField);

            DesktopClient.ActivateInputFor(CurrentField.Name);
            DesktopClient.SetInputText("");
        }

        /// <summary>
        /// Starts SetInputAfterBinAsync and returns without waiting for it, so callers cannot tell
        /// when the field change has finished.
        /// </summary>
        public void SetInputAfterBin()
        {
            SetInputAfterBinAsync();
        }

        public virtual async Task SetInputAfterBinAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;
            try
            {

                // The weight field is shown only for catch-weight items, and those items also get
                // the scanned-quantity field.
                GetField("WeightScanned").Visible = CurrentItem.IsCatchWeight;

                if (CurrentItem.IsCatchWeight)
                    GetField("QtyScanned").Visible = true;

                

                // Valuations containing neither "5" nor "6" go straight to Quantity; "5" leads to
                // Lot and "6" to ExpDate or Serial.
                if (!CurrentItem.Valuation.Contains("5") && !CurrentItem.Valuation.Contains("6"))
                {
                    GetField("QtyScanned").Value = CurrentItem.QtyScanned.ToString(DeviceSettings.DigitPattern);
                    DisplayQuantities();
                    GetField("QtyRecTot").Visible = true;

                    CurrentField = GetField("Quantity");
                    // A parsed GS1 barcode pre-fills Quantity; with ScanEach the quantity is typed
                    // in and accepted at once.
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
                            // Without ScanEach, the GS1QtyPrompt setting decides: Disable accepts
                            // the barcode quantity and returns, PrefillPromptAndStop leaves it for
                            // the user to confirm, and DoNotUse clears it.
                            if (GS1QtyPrompt == GS1QtyPromptType.Disable)
                            {
                                DesktopClient.ActivateInputFor(CurrentField.Name);
                                DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                                await QuantityProceedAsync();
                                return;
                            }
                            else if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
                                CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                            else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
                                CurrentField.Value = string.Empty;
                            DesktopClient.ActivateInputFor(CurrentField.Name);
                        }
                    }
                }                    
                else
                {                    
                    // When the valuation also contains "6" and the lot is not auto-filled below,
                    // the "6" block afterwards replaces Lot as the current field.
                    if (CurrentItem.Valuation.Contains("5"))
                    {
                        CurrentField = GetField("Lot");
                        CurrentField.Visible = true;


                        // With auto lot by date, the lot is set to today's local date as eight
                        // digits (yyyyMMdd) and accepted without a prompt.
                        if (DeviceSettings.HasAutoLotByDate)
                        {
                            
                            CurrentField = GetField("Lot");
                            DesktopClient.ActivateInputFor(CurrentField.Name);
                            string dateNow = DateTime.Now.ToString("yyyyMMdd");
                            DesktopClient.activeTextBox.Text = dateNow;
                            CurrentField.Value = dateNow;
                            await SetQuantityForScanEachItemAsync();
                            await LotProceedAsync();
                            return;
                        }

                        // A GS1 lot code fills and accepts the lot; an empty LotCode leaves the
                        // user on the Lot field.
                        if (GS1Barcode != null && !GS1Barcode.LotCode.Equals(string.Empty))
                        {
                            AdjustVisibleFields(CurrentField);
                            await AutoFillLotAsync();
                            await LotProceedAsync(); // Sets Visibility
                            return;
                        }

                    }

                    if (CurrentItem.Valuation.Contains("6"))
                    {
                        // Change field layout if collecting expiration dates
                        if (AllowPurchaseOrderReceivingCollectExpirationDate)
                        {
                            // When expiration dates are collected, a GS1 expiration date is
                            // accepted at once; otherwise the date from CalculateExpireDate is
                            // pre-filled for the user to confirm.
                            CurrentField = GetField("ExpDate");
                            CurrentField.Visible = true;
                            AdjustVisibleFields(CurrentField);

                            if (GS1Barcode != null && !GS1Barcode.ExpDate.IsNullOrEmpty())
                            {
                                
                                CurrentField.Value = DesktopClient.activeTextBox.Text = GS1Barcode.ExpDate;
                                await DesktopClient.SetInputTextAsync(GS1Barcode.ExpDate);
                                await ExpDateProceedAsync();
                                return;
                            }
                            else
                            {
                                string expireDate = CurrentItem.CalculateExpireDate();
                                CurrentField.Value = DesktopClient.activeTextBox.Text = expireDate;
                                DesktopClient.SetInputText(expireDate);
                            }
                            DesktopClient.ActivateInputFor(CurrentField.Name);
                            return;
                        }
                        else
                        {
                            // Without expiration collection the item goes to serial entry; the
                            // scanned-quantity field is hidden in serial range mode.
                            GetField("QtyRecTot").Visible = true;
                            GetField("QtyScanned").Visible = !IsSerialRangeMode;
                            GetField("QtyScanned").Value = CurrentItem.QtyScanned.ToString(DeviceSettings.DigitPattern);
                            DisplayQuantities(nameof(SetInputAfterBinAsync));
                            // A GS1 serial number is filled and accepted at once; otherwise the
                            // user is prompted on the Serial field.
                            if (GS1Barcode != null && !GS1Barcode.SerialNo.Equals(string.Empty)) // GS1 Barcodes can sometimes have lot code but not serial.
                            {
                                AutoFillSerial();
                                await SerialProceedAsync();
                                return;
                            }
                            else CurrentField = GetField("Serial");
                        }
                    }
                }
                // Input is activated here unless items are scanned one at a time or the current
                // field is Quantity (compared case-insensitively).
                if (!ScanEachItem && !CurrentField.Name.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))
                {
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                }
                DesktopClient.PlaySuccess();
                await SetQuantityForScanEachItemAsync();
            }
            catch (Exception ex)
            {
                // The error is logged, then shown in a dialog titled with the page title after the
                // catch block.
                LogWriterClass.WriteLog("PurchaseOrderApplication.SetInputAfterBin", $"Error raised: {ex.Message}");
                bPopMsg = true;
                strMsg = ex.Message;
            }
            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync(((Xamarin.Forms.Page)this).Title + " Error", strMsg);
        }

        public virtual void RearrangeItemBinFields()
        {
            // If Item is not among Fields, the method leaves the order unchanged.
            int itemIndex = Fields.IndexOf(GetField("Item"));
            Field bin = GetField("Bin");

            if (itemIndex < 0)
                return;
            if (DeviceSettings.CurrentProfile.AllowPurchaseOrderBinFirst)
            {
                // With pallets, Bin is reinserted at PalletType's index minus one, counted before
                // Bin is removed. If Bin came before PalletType, removing it shifts PalletType
                // down by one, so Bin lands right before it. Example: Bin at 2 and PalletType at 5
                // gives index 4, and Bin sits just before PalletType.
                if (UsePallet)
                {
                    itemIndex = Fields.IndexOf(GetField("PalletType"));
                    if (itemIndex < 0)
                        return;
                    Fields.Remove(bin);
                    Fields.Insert(itemIndex - 1, bin);
                }
                else
                {
                    // Bin is moved only when it follows Item; it is reinserted at Item's index,
                    // which its removal does not shift, so it lands right before Item.
                    if (itemIndex < Fields.IndexOf(GetField("Bin")))
                    {
                        Fields.Remove(bin);
                        Fields.Insert(itemIndex, bin);
                    }
                }
            }
            else
            {
                // With bin-first off and Bin ahead of Item, Bin is taken out and reinserted right
                // before Primary.
                if (itemIndex > Fields.IndexOf(GetField("Bin")))
                {
                    Fields.Remove(bin);
                    itemIndex = Fields.IndexOf(GetField("Primary"));
                    if (itemIndex < 0)
                        return;
                    Fields.Insert(itemIndex, bin);
                }                    
            }
        }

        public override async Task<bool> EvtetroApplicationClosing()
        {
            // Purchase-order header locks are released first, then the base class's closing result
            // is returned unchanged.
            await UnlockLockHeaderRecords(ExtensionMethod.TransactionCode.PurchaseOrder, false);
            return await base.EvtetroApplicationClosing();
        }
    }
}
