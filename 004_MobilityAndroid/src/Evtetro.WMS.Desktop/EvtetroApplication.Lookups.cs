/*
 * Backs the prompt-driven warehouse screens with their button and scan actions, each a synchronous
 * entry point that discards the task of a virtual async counterpart; many of those counterparts
 * are empty or throw until a derived page overrides them. Proceed actions first pass
 * CheckForEmptyPrompt, which shows a blank-field error and refocuses input, using the
 * isDisplayingError flag shared with ShowEmptyPromptError. Other members convert scanned
 * quantities through the current unit of measure or a GS1 barcode, and create or update pallets
 * through server GET calls. Others load and save per-transaction Scan Each flags into
 * DeviceSettings.CurrentUser, keep a rolling list of recent serials, and pick a default warehouse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mobility.Android;
using Mobility.Android.Services;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using static Evtetro.WMS.Desktop.DataAccess.BarcodePattern;
using static Evtetro.WMS.Desktop.ExtensionMethod;
using XLabs.Platform.Device;

namespace Evtetro.WMS.Desktop
{
    public partial class EvtetroApplication : MyContentPage
    {
        #region Service_Methods
        /// <summary>
        /// Does nothing unless overridden, so a unit-of-measure proceed has no effect on the base
        /// page.
        /// </summary>
        virtual public async Task UOMProceedAsync()
        {
        }

        /// <summary>
        /// The returned task is discarded, so this returns before the async work finishes and its
        /// exceptions are not observed here.
        /// </summary>
        public void QuantityProceed()
        {
            // Passing an empty prompt makes CheckForEmptyPrompt use the current field's label in
            // any error message.
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = QuantityProceedAsync();
            }
        }
        virtual public async Task QuantityProceedAsync()
        {
        }

        virtual public void OpenReview()
        {
            _ = OpenReviewAsync();
        }

        virtual public async Task OpenReviewAsync()
        {
        }

        public void BillLookup()
        {
            _ = BillLookupAsync();
        }

        virtual public async Task BillLookupAsync()
        {
        }

        public void BillProceed()
        {
            _ = BillProceedAsync();
        }
        virtual public async Task BillProceedAsync()
        {
        }

        public void JobLookup()
        {
            _ = JobLookupAsync();
        }
        virtual public async Task JobLookupAsync()
        {
        }
        public void JobProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = JobProceedAsync();
            }
        }
        virtual public async Task JobProceedAsync()
        {
        }

        public void GLLookup()
        {
            _ = GLLookupAsync();
        }

        virtual public async Task GLLookupAsync()
        {
        }

        public void GLProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = GLProceedAsync();
            }
        }

        virtual public async Task GLProceedAsync()
        {
        }

        public void OrderLookup()
        {
            _ = OrderLookupAsync();
        }

        virtual public async Task OrderLookupAsync()
        {
        }

        public void TrxOrderLookup()
        {
            _ = TrxOrderLookupAsync();
        }

        virtual public async Task TrxOrderLookupAsync()
        {
        }
        public void TrxOrderProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = TrxOrderProceedAsync();
            }
        }
        virtual public async Task TrxOrderProceedAsync()
        {
        }

        public void OrderProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = OrderProceedAsync();
            }
        }
        virtual public async Task OrderProceedAsync()
        {
        }

        public void StagBinLookup()
        {
            _ = StagBinLookupAsync();
        }

        virtual public async Task StagBinLookupAsync()
        {
        }

        public void StagBinProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = StagBinProceedAsync();
            }
        }
        virtual public async Task StagBinProceedAsync()
        {
        }

        public void StagLocationLookup()
        {
            _ = StagLocationLookupAsync();
        }

        virtual public async Task StagLocationLookupAsync()
        {
        }

        public void StagLocationProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = StagLocationProceedAsync();
            }
        }
        virtual public async Task StagLocationProceedAsync()
        {
        }

        public void SkipCurrentLine()
        {
            _ = SkipCurrentLineAsync();
        }

        virtual public async Task SkipCurrentLineAsync()
        {
        }


        public void ContainerLookup()
        {
            _ = ContainerLookupAsync();
        }
        virtual public async Task ContainerLookupAsync()
        {
        }
        public void ContainerProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = ContainerProceedAsync();
            }
        }
        virtual public async Task ContainerProceedAsync()
        {
        }

        public void ListLookup()
        {
            _ = ListLookupAsync();
        }
        virtual public async Task ListLookupAsync()
        {
        }
        public void ListProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = ListProceedAsync();
            }
        }
        virtual public async Task ListProceedAsync()
        {
        }
        public void CostCodeLookup()
        {
            _ = CostCodeLookupAsync();
        }
        virtual public async Task CostCodeLookupAsync()
        {
        }
        public void CostCodeProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = CostCodeProceedAsync();
            }
        }
        virtual public async Task CostCodeProceedAsync()
        {
        }

        public void TakePicture()
        {
            _ = TakePictureAsync();
        }
        /// <summary>
        /// Not marked async, so the exception is thrown straight out of TakePicture at the call
        /// rather than stored in a discarded task; the other throwing defaults below behave the
        /// same way.
        /// </summary>
        virtual public Task TakePictureAsync()
        {
            throw new Exception("Override not implemented");
        }

        public void ShowExtItemDesc()
        {
            _ = ShowExtItemDescAsync();
        }
        virtual public Task ShowExtItemDescAsync()
        {
            throw new Exception("Override not implemented");
        }

        public void InvoiceLookup()
        {
            _ = InvoiceLookupAsync();
        }
        virtual public Task InvoiceLookupAsync()
        {
            throw new Exception("Override not implemented");
        }

        public void InvoiceProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
            {
                _ = InvoiceProceedAsync();
            }
        }
        virtual public Task InvoiceProceedAsync()
        {
            throw new Exception("Override not implemented");
        }

        public void ExpDateProceed()
        {
            _ = ExpDateProceedAsync();
        }
        virtual public Task ExpDateProceedAsync()
        {
            throw new Exception("Override not implemented");
        }

        /// <summary>
        /// Unlike ExpDateProceed, this wrapper is virtual, so a page can replace the synchronous
        /// entry point as well as the async body.
        /// </summary>
        virtual public void BillExpDateProceed()
        {
            _ = BillExpDateProceedAsync();
        }
        virtual public Task BillExpDateProceedAsync()
        {
            throw new Exception("Override not implemented");
        }

        /// <summary>
        /// Returns false only when the current field disallows empty input and the active text box
        /// is null or whitespace. While an error box is already showing it returns true without
        /// checking. For example, text "   " on a required field labelled Quantity trims to empty
        /// and shows "The Quantity prompt cannot be left blank.".
        /// </summary>
        public bool CheckForEmptyPrompt(string prompt)
        {
            if (isDisplayingError)
            {
                return true;
            }
            else
            {
                if (!CurrentField.AllowsEmpty && DesktopClient.activeTextBox.Text.NullToEmptyString().Trim().IsNullOrEmpty())
                {
                    if (prompt.IsNullOrEmpty())
                    {
                        prompt = CurrentField.Label;
                    }
                    // The error display is not awaited, so the caller gets false at once and skips
                    // its proceed step while the message is still open.
                    _ = ShowEmptyPromptError(prompt);
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// The flag is raised before the message and lowered only after the field is refocused, so
        /// proceed calls made meanwhile are not checked again. The half-second pause comes before
        /// input is reactivated.
        /// </summary>
        public async Task ShowEmptyPromptError(string prompt)
        {
            isDisplayingError = true;
            await DesktopClient.ShowMessageBoxAsync("Error", string.Format("The {0} prompt cannot be left blank.", prompt), false, false, false);
            await Task.Delay(500);
            DesktopClient.ActivateInputFor(CurrentField);
            isDisplayingError = false;
        }

        /// <summary>
        /// Scales the scanned count by the current unit. Without a parsed GS1 barcode, Scan Each
        /// returns PopulateConversion alone, ignoring scannedQty; for example, conversion 12 and
        /// scan 3 give 12, and 36 when Scan Each is off. With a parsed GS1 barcode,
        /// ConversionFactor is used instead. The barcode's own quantity is used only if it is
        /// nonzero, the PrivaTo setting is off and GS1QtyPrompt is UseQtyInBarcode; for example,
        /// barcode quantity 5 and factor 12 give 60. The result is also copied into
        /// CurrentItem.QtyToPrint when an item is set.
        /// </summary>
        public virtual decimal GetPopulateQty(decimal scannedQty)
        {
            decimal qty = scannedQty;
            if (GS1Barcode == null || !GS1Barcode.ParseItemStatusOK)
            {
                qty = ScanEach ? _CurrentUOM.PopulateConversion : scannedQty * _CurrentUOM.PopulateConversion;
            }
            else
            {
                if (GS1Barcode.Quantity == 0.0M || DeviceSettings.HasPrivaTo)
                {
                    qty = scannedQty * _CurrentUOM.ConversionFactor;
                }
                else
                {
                    qty = GS1QtyPrompt == GS1QtyPromptType.UseQtyInBarcode ? GS1Barcode.Quantity * _CurrentUOM.ConversionFactor : scannedQty * _CurrentUOM.ConversionFactor;
                }
            }
            if(CurrentItem != null)
            {
                CurrentItem.QtyToPrint = qty;
            }
            return qty;
        }

        /// <summary>
        /// Does nothing unless a pallet and a bin code are both present. Warehouse and bin are
        /// stamped onto the pallet first so the request carries them. Success leaves the screen as
        /// it is.
        /// </summary>
        public virtual async Task CreateUpdatePallet()
        {

            if (CurrentPallet != null && !CurrentBinCode.IsNullOrEmpty())
            {
                CurrentPallet.WarehouseCode = DeviceSettings.CurrentWarehouseCode;
                CurrentPallet.BinLocation = CurrentBinCode;
                ResponseSet response = await DesktopClient.GetJsonAsync<ResponseSet>(
                    $"Pallet/CreateNewPallet" +
                    $"?warehouseCode={CurrentPallet.WarehouseCode.ToUrlFriendly()}" +
                    $"&binID={CurrentPallet.BinLocation.ToUrlFriendly()}" +
                    $"&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}" +
                    $"&palletId={CurrentPallet.PalletID.ToUrlFriendly()}" +
                    $"&palletType={CurrentPallet.PalletType.ToUrlFriendly()}" +
                    $"&palletDesc={CurrentPallet.PalletDesc.ToUrlFriendly()}",
                    "Please wait. Creating new pallet...",
                    true);

                // On failure the user is sent back to a cleared PalletNo field, the view is
                // refreshed and bIsValidating is reset so validation can run again.
                if (!response.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
                    CurrentField = GetField("PalletNo");
                    DesktopClient.SetInputText(string.Empty);
                    DesktopClient.ActivateInputFor(CurrentField);
                    DesktopClient.UpdateView(CurrentField.Name, true);
                    bIsValidating = false;
                }
            }
        }

        /// <summary>
        /// Always returns a ResponseSet. With no current pallet no request is made, and the fresh
        /// object carries only an error description. Otherwise it is the server's reply after the
        /// same warehouse and bin stamping as CreateUpdatePallet.
        /// </summary>
        public virtual async Task<ResponseSet> UpdatePalletDescription()
        {
            ResponseSet response = new ResponseSet();
            if (CurrentPallet != null)
            {
                CurrentPallet.WarehouseCode = DeviceSettings.CurrentWarehouseCode;
                CurrentPallet.BinLocation = CurrentBinCode;

                response = await DesktopClient.GetJsonAsync<ResponseSet>(
                    $"Pallet/UpdatePalletDescription" +
                    $"?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}" +
                    $"&warehouseCode={CurrentPallet.WarehouseCode.ToUrlFriendly()}" +
                    $"&binLocation={CurrentPallet.BinLocation.ToUrlFriendly()}" +
                    $"&palletId={CurrentPallet.PalletID.ToUrlFriendly()}" +
                    $"&palletType={CurrentPallet.PalletType}" +
                    $"&palletDesc={CurrentPallet.PalletDesc.ToUrlFriendly()}",
                    "Please wait. Updating pallet description...",
                    true);
            }
            else
            {
                response.ErrorDescription = "Current Pallet is not defined or empty.";
            }
            return response;
        }

        /// <summary>
        /// Gets the list of the available Transactions Codes for Scan Each mode for the current user.
        /// </summary>
        /// <returns></returns>
		public async Task GetTransactionScanEachStateAsync()
        {
            // The list is replaced before the request, so a failed call leaves an empty list
            // rather than entries from an earlier user or session.
            DeviceSettings.CurrentUser.TransactionScanEachState = new List<ScanEachState>();
            try
            {
                Lookup<ScanEachState> scanEach = await DesktopClient.GetJsonAsync<Lookup<ScanEachState>>($"Utilities/GetScanEachState?userId={DeviceSettings.CurrentUser.ERPCode}", "Please wait. Retrieving Scan Each states...", true);
                // A server error description is logged, but any records returned with it are still
                // added below.
                if (scanEach != null && !scanEach.ErrorDescription.IsNullOrEmpty())
                    LogWriterClass.WriteErrorLog("EvtetroApplication.GetTransactionScanEachStateAsync", scanEach.ErrorDescription, "");
                if (scanEach != null && scanEach.RecordList != null)
                    DeviceSettings.CurrentUser.TransactionScanEachState.AddRange(scanEach.RecordList);
            }
            catch (Exception err)
            {
                LogWriterClass.WriteLog("EvtetroApplication.GetTransactionScanEachStateAsync", $"Error raised: {err.Message}", "");
            }
        }

        /// <summary>
        /// Updates current state of the checkmark in the options menu if Scan Each mode is enabled for this transaction code by the current user.
        /// </summary>
        /// <returns></returns>
        public async Task SaveTransactionScanEachStateAsync()
        {
            try
            {
                // The transaction code is sent as its integer value and the Scan Each flag as 0 or
                // 1.
                ResponseSet result = await DesktopClient.GetJsonAsync<ResponseSet>($"Utilities/SaveScanEachState?userId={DeviceSettings.CurrentUser.ERPCode}&tranCode={((int)TranCode)}&state={Convert.ToInt32(ScanEach)}", "Please wait. Saving Scan Each state...", true);
                if (result != null && !result.ErrorDescription.IsNullOrEmpty())
                    LogWriterClass.WriteErrorLog("EvtetroApplication.SaveTransactionScanEachStateAsync", result.ErrorDescription, "");
                // The local cache is updated even when the server reported an error, as long as
                // the call itself did not throw; an exception skips this and leaves the cache
                // unchanged.
                var state = DeviceSettings.CurrentUser.TransactionScanEachState.FirstOrDefault(r => r.TransactionCode.Equals(TranCode));
                if (state == null)
                    DeviceSettings.CurrentUser.TransactionScanEachState.Add(new ScanEachState() { TransactionCode = TranCode, Active = ScanEach });
                else
                    state.Active = ScanEach;
            }
            catch (Exception err)
            {
                LogWriterClass.WriteLog("EvtetroApplication.SaveTransactionScanEachStateAsync", $"Error raised: {err.Message}", "");
            }
        }
        #endregion

        #region SINGLE_AND_DUAL_PROMPT
        /// <summary>
        /// Bounds the slots that ResetLastSerials clears and PushNewSerial shifts.
        /// </summary>
        public int MaxLastSerials
        {
            get { return maxLastSerials; }
            set { maxLastSerials = value; }
        }

        /// <summary>
        /// Clears only the first maxLastSerials slots of LastSerials.
        /// </summary>
        public void ResetLastSerials()
        {
            for (int i = 0; i < maxLastSerials; i++)
            {
                LastSerials[i] = string.Empty;
            }
        }

        /// <summary>
        /// When slot 0 is empty it is filled from CurrentSerial, not from the argument, and nothing
        /// shifts. Otherwise every entry moves down one slot, the oldest is dropped and the new
        /// serial goes to slot 0; for example, A B C D E with F pushed become F A B C D.
        /// </summary>
        public void PushNewSerial(string serial)
        {
            if (LastSerials[0].IsNullOrEmpty())
            {
                LastSerials[0] = CurrentSerial;
            }
            else
            {
                for (int i = maxLastSerials-1; i > 0; i--)
                {
                    LastSerials[i] = LastSerials[i - 1];
                }
                LastSerials[0] = serial;
            }
            // Reads slots 0 to 4 whatever maxLastSerials is, so LastSerials needs at least five
            // entries. Empty slots leave extra spaces that are trimmed only at the ends.
            GetField("LastSerials").Value = $"{LastSerials[0].NullToEmptyString()} {LastSerials[1].NullToEmptyString()} {LastSerials[2].NullToEmptyString()} {LastSerials[3].NullToEmptyString()} {LastSerials[4].NullToEmptyString()}".Trim();
            GetField("LastSerials").Visible = true;
        }

        #endregion SINGLE_AND_DUAL_PROMPT

        /// <summary>
        /// Only on the Warehouse field is the default warehouse filled in. A user with exactly one
        /// warehouse proceeds automatically on the form's thread; other users are left on the field
        /// to choose. Any other field just has its input box cleared. Each branch ends by
        /// refocusing the current field after a short pause.
        /// </summary>
        public virtual async Task SetDefaultWarehouseValue()
        {
            if (CurrentField.Name.Equals("Warehouse"))
            {
                CurrentField.Value = DesktopClient.activeTextBox.Text = DeviceSettings.DefaultWarehouseERPCode;
                CurrentField.Visible = true;
                await Task.Delay(100).ConfigureAwait(true);
                if (DeviceSettings.UserWarehouses.Count == 1)
                {
                    await Task.Delay(100);
                    DesktopClient.Form.SafeInvokeV<MainForm>(async (MainForm _form) =>
                    {
                        // The value is set again inside the invoked callback, so the proceed step
                        // sees the default even if the box changed during the delays.
                        CurrentField.Value = DesktopClient.activeTextBox.Text = DeviceSettings.DefaultWarehouseERPCode;
                        await WarehouseProceedAsync();
                    });
                }
                else
                {
                    await Task.Delay(100);
                    DesktopClient.ActivateInputFor(CurrentField);
                }
            }
            else
            {
                DesktopClient.activeTextBox.Text = string.Empty;
            }
            await Task.Delay(100);
            DesktopClient.ActivateInputFor(CurrentField);
        }

        public virtual void SetQuantityForScanEachItem()
        {
            _ = SetQuantityForScanEachItemAsync();
        }
        /// <summary>
        /// In Scan Each mode on the Quantity field, the quantity is fixed at 1 and the page moves
        /// to the Item field before running the quantity proceed step, so each scan counts one
        /// unit. Otherwise it only refocuses the current field.
        /// </summary>
        public virtual async Task SetQuantityForScanEachItemAsync()
        {
            if (ScanEach && CurrentField.Name.Equals("Quantity"))
            {
                CurrentField.Value = "1";
                CurrentField = GetField("Item");
                AdjustVisibleFields(CurrentField);

                await QuantityProceedAsync();
            }
            else
            {
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
            }
        }

        /// <summary>
        /// The lot is the years since 2000 times 1000 plus the day of the year, from the local
        /// clock. Year offset 24 and day 45 give 24045; offset 5 and day 7 give 5007, with no
        /// leading zero.
        /// </summary>
        public virtual string GetJulianDateLot()
        {
            DateTime date = DateTime.Now;

            int year = date.Year - 2000;
            int dayOfYear = date.DayOfYear;

            int julianDateLot = (year * 1000) + dayOfYear;
            return julianDateLot.ToString();
        }

        #region Delete_Buttons

        /// <summary>
        /// The delete actions below follow the same pattern, and their async bodies do nothing
        /// unless overridden.
        /// </summary>
        public void DeleteItem()
        {
            _ = DeleteItemAsync();
        }
        public virtual async Task DeleteItemAsync()
        {
        }

        public void DeleteOrder()
        {
            _ = DeleteOrderAsync();
        }
        public virtual async Task DeleteOrderAsync()
        {
        }

        public void DeleteLot()
        {
            _ = DeleteLotAsync() ;
        }
        public virtual async Task DeleteLotAsync()
        {
        }

        public void DeleteSerial()
        {
            _ = DeleteSerialAsync();
        }
        public virtual async Task DeleteSerialAsync()
        {
        }

        public void DeletePallet()
        {
            _ = DeletePalletAsync() ;
        }
        public virtual async Task DeletePalletAsync()
        {
        }

        public virtual void SetInputToOrder()
        {
            _ = SetInputToOrderAsync() ;
        }
        /// <summary>
        /// Contains no await, so it runs to completion synchronously and switches input to the
        /// Order field.
        /// </summary>
        public virtual async Task SetInputToOrderAsync()
        {
            CurrentField = GetField("Order");
            DesktopClient.ActivateInputFor(CurrentField);
            AdjustVisibleFields(CurrentField);
        }

        /// <summary>
        /// Field value and text box are cleared before ItemLookup, so the lookup starts from a
        /// blank item entry.
        /// </summary>
        public virtual void ItemLookupFromQty()
        {
            CurrentField = GetField("Item");
            DesktopClient.ActivateInputFor(CurrentField);
            AdjustVisibleFields(CurrentField);
            CurrentField.Value = DesktopClient.activeTextBox.Text = "";
            ItemLookup();
        }

        public void DeleteInvoice()
        {
            _ = DeleteInvoiceAsync() ;
        }
        public virtual async Task DeleteInvoiceAsync()
        {
        }
        
        #endregion Delete_Buttons

        /// <summary>
        /// The WH_ACS_30_LOT_SERIAL module key forces a length of 30 whatever was set; the setter
        /// still stores its value, which applies only without that key.
        /// </summary>
        protected int LotFieldLength
        {
            get 
            {
                if (DeviceSettings.HasModKey("WH_ACS_30_LOT_SERIAL")) //This is customer specific
                {
                    return 30;
                }
                return _lotFieldLength; 
            }
            set => _lotFieldLength = value;
        }

        /// <summary>
        /// Same rule as LotFieldLength: the module key forces 30 and otherwise the stored length is
        /// returned.
        /// </summary>
        public int SerialFieldLength
        {
            get
            {
                if (DeviceSettings.HasModKey("WH_ACS_30_LOT_SERIAL")) //This is customer specific
                {
                    return 30;
                }
                return _serialFieldLength;
            }
            set => _serialFieldLength = value;
        }
    }

}
