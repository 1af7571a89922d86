using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.UserControls;
using Evtetro.WMS.Desktop.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using static Xamarin.Forms.Device;

namespace Evtetro.WMS.Desktop
{
    public partial class EvtetroApplication : MyContentPage
    {
        /// <summary>
        /// Defaults to empty strings and OneByOne mode.
        /// </summary>
        public EvtetroApplication() : this(string.Empty, string.Empty, ApplicationMode.OneByOne)
        {
        }

        public DelItemLookupFull CurrentDeleteItem { get; set; }

        public event EventHandler OnFormAppearing;
        public event System.ComponentModel.CancelEventHandler OnEvtetroApplicationClosing;
        public event EventHandler<FieldChangedEventArgs> OnInputFieldChanged;

        public bool HidesBackButton { get; set; }
        public bool NextBoxEnabled { get; set; }
        public bool ScanEach { get; set; }
        public bool ScanEachItem { get; set; }
        public bool ShowsScanEach { get; set; }
        public int ShowsScanEachOption { get; set; }
        public bool UseMultiBin { get; set; }
        public bool ExceedQOH { get; set; }
        public bool MinusQty { get; set; }
        public bool UsePallet { get; set; }
        public bool UseStdUOM { get; set; }
        public bool UseASNInput { get; set; }
        protected bool UseAliasConversionQty { get; set; }
        protected decimal QtyAvailable { get; set; }
        public PrintFactory PrintFactory
        {
            get
            {
                // Created on first read. Setting null makes the next read create a new factory.
                _printFactory = _printFactory ?? new PrintFactory();
                return _printFactory;
            }
            set
            {
                _printFactory = value;
            }
        }
        public virtual IGS1Barcode GS1Barcode { get; set; }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribers run after the base page has appeared.
            OnFormAppearing?.Invoke(this, EventArgs.Empty);
        }

        #region Virtual Methods
        /// <summary>
        /// Parses the typed expiration date into _ExpirationDate. On rejection it clears the input,
        /// refocuses the current field and returns false. Exceptions are shown to the user and also
        /// give false.
        /// </summary>
        protected virtual async Task<bool> ValidateExpirationDate(string expDate)
        {
            var bValid = false;
            var bHasError = false;
            var errorMessage = string.Empty;
            try
            {
                
                // A blank entry is accepted unless Sage 2020+ requires a date for the item or the
                // profile enforces it. DateTime.MinValue then stands for "no date", and
                // CheckForMissingExpirationDateAsync turns it back into null.
                if (expDate.IsNullOrEmpty())
                {
                    if(DeviceSettings.IsSage2020OrNewer)
                    {
                        if (CurrentItem.RequireExpirationDate.FromSageBool() || DeviceSettings.CurrentProfile.AllowSalesOrdersAndIssuesEnforceExpirationDate)
                        {
                            await DesktopClient.ShowMessageBoxAsync("Error", "Invalid Expiration Date entered. Sage requires a valid Expiration date for this item.", false, false);
                            DesktopClient.activeTextBox.Text = string.Empty;
                            DesktopClient.SetInputText(string.Empty);
                            DesktopClient.ActivateInputFor(CurrentField.Name);
                            return false;
                        }
                   }
                    
                    _ExpirationDate = DateTime.MinValue;
                    return true;
                }

                DateTime dt;
                if (DateTime.TryParse(expDate, out dt))
                {
                    // Parsed years of 1900 or earlier are not accepted here and fall through to
                    // the fixed-position parse below.
                    if (dt.Year > 1900 || dt == DateTime.MinValue)
                    {
                        _ExpirationDate = dt;
                        bValid = true;
                    }
                }

                if (!bValid)
                {
                    // Cleared first, so a failed fallback leaves no stale date behind.
                    _ExpirationDate = null;

                    // A 10-character entry is rebuilt from its first two, middle two and last four
                    // characters with dashes, so any separator works. "12.31.2025" becomes
                    // "12-31-2025" before parsing.
                    if (expDate.Length == 10)
                    {
                        var strExpDate = string.Format("{0}-{1}-{2}", expDate.Substring(0, 2), expDate.Substring(3, 2), expDate.Substring(6, 4));
                        if (DateTime.TryParse(strExpDate, out dt))
                        {
                            _ExpirationDate = dt;
                            bValid = true;
                        }
                    }
                }
                if (!bValid)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Invalid Expiration Date entered. Please use date in <MM/DD/YYYY> format or make sure you have entered a correct date.", false, false);
                    DesktopClient.activeTextBox.Text = string.Empty;
                    DesktopClient.SetInputText(string.Empty);
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    return false;
                }
            }
            catch (Exception e)
            {
                bHasError = true;
                errorMessage = e.Message;
            }

            if (bHasError)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", errorMessage, false, false);
                return false;
            }

            return bValid;
        }

        /// <summary>
        /// True when not on Sage 2020+, when the item does not track expiration dates, or when
        /// there is no date.
        /// </summary>
        protected virtual async Task<bool> ValidateUseByDate(DateTime? expDate)
        {
            var bValid = true;
            if (DeviceSettings.IsSage2020OrNewer == false)
            {
                return bValid;
            }
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool() == false ||
                expDate == null || expDate.HasValue == false)
                return bValid;
            // A set serial number takes precedence over the lot code in the message.
            var isSerial = CurrentSerial.IsNullOrEmpty() == false;
            var itemTrackingType = isSerial == false ? "Lot" : "Serial";
            var itemNum = isSerial == false ? CurrentLotCode : CurrentSerial;
            var expType = "expiration";
            try
            {
                var dt = CalculateUseByDate(expDate.Value);
                if (CurrentItem.CalculateUseByBasedOn.NullToEmptyString() != "N" && CurrentItem.CalculateUseByBasedOn.IsNullOrEmpty() == false &&
                    (CurrentItem.NumberToUseByAfter > 0 || CurrentItem.NumberToUseByBefore > 0))
                {
                    expType = "use by";
                }
                // Only the date part is compared, so a date equal to today still passes.
                if (dt.Date < DateTime.Now.Date)
                {
                    // When the profile enforces dates the user cannot override. Otherwise
                    // answering Yes accepts the expired lot or serial.
                    if (DeviceSettings.CurrentProfile.AllowSalesOrdersAndIssuesEnforceExpirationDate)
                    {
                        await
                            DesktopClient.ShowMessageBoxAsync(itemTrackingType + " Expired",
                                "The " + expType + " date " + dt.Date.ToShortDateString() + " has passed for " +
                                itemTrackingType.ToLower() + " number " + itemNum + ".  Please select a different one.",
                                false, true);
                        bValid = false;
                    }
                    else
                    {
                        var retVal = await
                            DesktopClient.ShowMessageBoxAsync(itemTrackingType + " Expired",
                                "The " + expType + " date " + dt.Date.ToShortDateString() + " has passed for " +
                                itemTrackingType.ToLower() + " number " + itemNum + ".  Do you want to use it anyways?",
                                true, false);
                        bValid = retVal == DialogResult.Yes;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return bValid;
        }

        protected virtual async Task<bool> ValidateSellByDate(DateTime? expDate)
        {
            var bValid = true;
            if (DeviceSettings.IsSage2020OrNewer == false)
            {
                return bValid;
            }
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool() == false ||
                expDate == null || expDate.HasValue == false)
                return bValid;
            var isSerial = CurrentSerial.IsNullOrEmpty() == false;
            var itemTrackingType = isSerial == false ? "Lot" : "Serial";
            var itemNum = isSerial == false ? CurrentLotCode : CurrentSerial;
            var expType = "expiration";
            try
            {
                var dt = CalculateSellByDate(expDate.Value);
                if (CurrentItem.CalculateSellByBasedOn.NullToEmptyString() != "N" && CurrentItem.CalculateSellByBasedOn.IsNullOrEmpty() == false &&
                    (CurrentItem.NumberToSellByAfter > 0 || CurrentItem.NumberToSellByBefore > 0))
                {
                    expType = "sell by";
                }
                if (dt.Date < DateTime.Now.Date)
                {
                    if (DeviceSettings.CurrentProfile.AllowSalesOrdersAndIssuesEnforceExpirationDate)
                    {
                        await
                            DesktopClient.ShowMessageBoxAsync(itemTrackingType + " Expired",
                                "The " + expType + " date " + dt.Date.ToShortDateString() + " has passed for " +
                                itemTrackingType.ToLower() + " number " + itemNum + ".  Please select a different one.",
                                false, true);
                        bValid = false;
                    }
                    else
                    {
                        var retVal = await
                            DesktopClient.ShowMessageBoxAsync(itemTrackingType + " Expired",
                                "The " + expType + " date " + dt.Date.ToShortDateString() + " has passed for " +
                                itemTrackingType.ToLower() + " number " + itemNum + ".  Do you want to use it anyways?",
                                true, false);
                        bValid = retVal == DialogResult.Yes;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return bValid;
        }

        protected virtual async Task<bool> ValidateReturnByDate(DateTime? expDate)
        {
            var bValid = true;
            if (DeviceSettings.IsSage2020OrNewer == false)
            {
                return bValid;
            }
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool() == false ||
                expDate == null || expDate.HasValue == false)
                return bValid;
            var isSerial = CurrentSerial.IsNullOrEmpty() == false;
            var itemTrackingType = isSerial == false ? "Lot" : "Serial";
            var itemNum = isSerial == false ? CurrentLotCode : CurrentSerial;
            var expType = "expiration";
            try
            {
                var dt = CalculateReturnsDate(expDate.Value);
                if (CurrentItem.CalculateReturnsBasedOn.NullToEmptyString() != "N" && CurrentItem.CalculateReturnsBasedOn.IsNullOrEmpty() == false &&
                    (CurrentItem.NumberToReturnAfter > 0))
                {
                    expType = "return by";
                }
                // Unlike the use-by and sell-by checks, the return-by check always offers the
                // override, whatever the profile says.
                if (dt.Date < DateTime.Now.Date)
                {
                    var retVal = await
                        DesktopClient.ShowMessageBoxAsync(itemTrackingType + " Expired",
                            "The " + expType + " date " + dt.Date.ToShortDateString() + " has passed for " +
                            itemTrackingType.ToLower() + " number " + itemNum + ".  Do you want to use it anyways?", true,
                            false);
                    bValid = retVal == DialogResult.Yes;
                }
            }
            catch (Exception ex)
            {
            }
            return bValid;
        }

        protected virtual DateTime CalculateUseByDate(DateTime dt)
        {
            // The result always has Kind Unspecified, whatever the Kind of dt.
            var entDate = new DateTime(dt.Ticks); // copy original date instance
            var retValDate = entDate; // This is the return value - default to the original date when entered
            if (CurrentItem.CalculateUseByBasedOn.NullToEmptyString() != "N" && CurrentItem.CalculateUseByBasedOn.IsNullOrEmpty() == false &&
                (CurrentItem.NumberToUseByAfter > 0 || CurrentItem.NumberToUseByBefore > 0))
            {
                // A "before" count wins over an "after" count and is applied as a negative offset.
                // With basis "D" and NumberToUseByBefore 14, the 30th becomes the 16th. Fractional
                // counts are truncated, so 2.9 becomes 2.
                var num = CurrentItem.NumberToUseByBefore > 0 ? (int)(-CurrentItem.NumberToUseByBefore) : (int)CurrentItem.NumberToUseByAfter;
                // A basis letter other than D, M or Y leaves the entered date unchanged.
                switch (CurrentItem.CalculateUseByBasedOn)
                {
                    case "D":
                        retValDate = entDate.AddDays(num);
                        break;
                    case "M":
                        retValDate = entDate.AddMonths(num);
                        break;
                    case "Y":
                        retValDate = entDate.AddYears(num);
                        break;
                }
            }
            return retValDate;
        }

        protected virtual DateTime CalculateSellByDate(DateTime dt)
        {
            var entDate = new DateTime(dt.Ticks); // copy original date instance
            var retValDate = entDate; // This is the return value - default to the original date when entered
            if (CurrentItem.CalculateSellByBasedOn.NullToEmptyString() != "N" && CurrentItem.CalculateSellByBasedOn.IsNullOrEmpty() == false &&
                (CurrentItem.NumberToSellByAfter > 0 || CurrentItem.NumberToSellByBefore > 0))
            {
                // Same rule as the use-by date: a "before" count is negated and takes precedence
                // over "after".
                var num = CurrentItem.NumberToSellByBefore > 0 ? (int)(-CurrentItem.NumberToSellByBefore) : (int)CurrentItem.NumberToSellByAfter;
                switch (CurrentItem.CalculateSellByBasedOn)
                {
                    case "D":
                        retValDate = entDate.AddDays(num);
                        break;
                    case "M":
                        retValDate = entDate.AddMonths(num);
                        break;
                    case "Y":
                        retValDate = entDate.AddYears(num);
                        break;
                }
            }
            return retValDate;
        }

        protected virtual DateTime CalculateReturnsDate(DateTime dt)
        {
            var entDate = new DateTime(dt.Ticks); // copy original date instance
            var retValDate = entDate;
            if (CurrentItem.CalculateReturnsBasedOn.NullToEmptyString() != "N" && CurrentItem.CalculateReturnsBasedOn.IsNullOrEmpty() == false &&
                (CurrentItem.NumberToReturnAfter > 0))
            {
                // Returns have only an "after" count, so the offset is never negative.
                var num = (int)CurrentItem.NumberToReturnAfter;
                switch (CurrentItem.CalculateReturnsBasedOn)
                {
                    case "D":
                        retValDate = entDate.AddDays(num);
                        break;
                    case "M":
                        retValDate = entDate.AddMonths(num);
                        break;
                    case "Y":
                        retValDate = entDate.AddYears(num);
                        break;
                }
            }
            return retValDate;
        }

        #region ExpirationDateForm


        public async virtual Task<DateTime?> GetExpirationDateAsync()
        {
            // A new completion source each call. The closing handler completes it exactly once,
            // and a second SetResult on the same source would throw.
            tcsExpDate = new TaskCompletionSource<DateTime?>();
            // Marks the current key as handled so the active text box does not act on it while the
            // form opens.
            if(DesktopClient.activeTextBox != null)
                DesktopClient.activeTextBox.Handled = true;
            var expirationDateForm = new ExpirationDateApplication(CurrentItem);
            // Removing before adding leaves a single subscription, even if the handler was already
            // attached.
            expirationDateForm.OnEvtetroApplicationClosing -= ExpDateOnEvtetroApplicationClosing;
            expirationDateForm.OnEvtetroApplicationClosing += ExpDateOnEvtetroApplicationClosing;
            expirationDateForm.CurrentItem = CurrentItem;
            DesktopClient.RegisterApp("ExpirationDate");
            DesktopClient.RunApplication(expirationDateForm, false);

            // Resumes only after ExpDateOnEvtetroApplicationClosingAsync sets the result.
            return await tcsExpDate.Task;
        }

        public void ExpDateOnEvtetroApplicationClosing(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
        {
            // The event cannot await, so the async work runs on without the event waiting for it.
            ExpDateOnEvtetroApplicationClosingAsync(sender, cancelEventArgs);
        }
        public async virtual Task ExpDateOnEvtetroApplicationClosingAsync(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
        {
            // OK, application is closing
            if (!((sender is ExpirationDateApplication expirationDateApplication)))
            {
                DesktopClient.ActivateInputFor(CurrentField);

                tcsExpDate.SetResult(null);
                return;
            }
            // Unsubscribing first keeps a later closing event from completing the same source a
            // second time.
            expirationDateApplication.OnEvtetroApplicationClosing -= ExpDateOnEvtetroApplicationClosing;
            // Polls every 100 ms until the form is no longer current, so the awaiting caller
            // resumes on the restored screen.
            while (DesktopClient.CurrentApplication.Key == "ExpirationDate")
            {
                await Task.Delay(100);
            }
            tcsExpDate.SetResult(expirationDateApplication._ExpirationDate);
        }

        #endregion

        /// <summary>
        /// Requires a date, then checks the sell-by date derived from it. On rejection the item's
        /// original date is put back, the screen is unlocked, the input is cleared and refocused,
        /// and validation state is reset. A missing date returns false without restoring.
        /// </summary>
        public async virtual Task<bool> CheckForMissingSellByDateAsync()
        {
            if (DeviceSettings.IsSage2020OrNewer == false)
            {
                return true;
            }
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
                var orgDate = CurrentItem.ExpirationDate;
                _ExpirationDate = CurrentItem.ExpirationDate;
                var bValid = await CheckForMissingExpirationDateAsync();
                if (bValid == true)
                {
                    if (await ValidateSellByDate(_ExpirationDate) == false)
                    {
                        _ExpirationDate = CurrentItem.ExpirationDate = orgDate;
                        DesktopClient.UnlockScreen();
                        DesktopClient.SetInputText(string.Empty);
                        DesktopClient.ActivateInputFor(CurrentField);
                        bIsValidating = false;
                        return false;
                    }
                }
                else
                {
                    return false;
                }                    
            }
            return true;
        }

        /// <summary>
        /// Same flow as the sell-by check, using the use-by date.
        /// </summary>
        public async virtual Task<bool> CheckForMissingUseByDateAsync()
        {
            if(DeviceSettings.IsSage2020OrNewer == false)
            {
                return true;
            }
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
                var orgDate = CurrentItem.ExpirationDate;
                _ExpirationDate = CurrentItem.ExpirationDate;
                var bValid = await CheckForMissingExpirationDateAsync();
                if (bValid == true)
                {
                    if (await ValidateUseByDate(_ExpirationDate) == false)
                    {
                        _ExpirationDate = CurrentItem.ExpirationDate = orgDate;
                        DesktopClient.UnlockScreen();
                        DesktopClient.SetInputText(string.Empty);
                        DesktopClient.ActivateInputFor(CurrentField);
                        bIsValidating = false;
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same flow as the sell-by check, using the return-by date.
        /// </summary>
        public async virtual Task<bool> CheckForMissingReturnByDateAsync()
        {
            if (DeviceSettings.IsSage2020OrNewer == false)
            {
                return true;
            }
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
                var orgDate = CurrentItem.ExpirationDate;
                _ExpirationDate = CurrentItem.ExpirationDate;
                var bValid = await CheckForMissingExpirationDateAsync();
                if (bValid == true)
                {
                    if (await ValidateReturnByDate(_ExpirationDate) == false)
                    {
                        _ExpirationDate = CurrentItem.ExpirationDate = orgDate;
                        DesktopClient.UnlockScreen();
                        DesktopClient.SetInputText(string.Empty);
                        DesktopClient.ActivateInputFor(CurrentField);
                        bIsValidating = false;
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks for a date in order: the item's own date, then the GS1 barcode's date, then a
        /// prompt form. It returns false when the form gives no date, so the caller asks again.
        /// </summary>
        public async virtual Task<bool> CheckForMissingExpirationDateAsync()
        {
            if(DeviceSettings.IsSage2020OrNewer == false)
            {
                return true;
            }
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
              
                if (CurrentItem.ExpirationDate.HasValue)
                {
                    _ExpirationDate = CurrentItem.ExpirationDate;
                }

                var expirationDate = CurrentItem.ExpirationDate;

                if (expirationDate.HasValue == false)
                {
                    if (GS1Barcode != null)
                    {
                        expirationDate = GS1Barcode.ExpDateAsDate;
                        if (expirationDate != null)
                        {
                            // A barcode date is copied to the item, to _ExpirationDate and to any
                            // current pick line, and no prompt is shown.
                            CurrentItem.ExpirationDate = _ExpirationDate = GS1Barcode.ExpDateAsDate;
                            if (_CurrentPickLine != null)
                                _CurrentPickLine.ExpirationDate = GS1Barcode.ExpDateAsDate;
                            return true;
                        }
                    }
                    // Cleared before the form opens, so validation can start again once the form
                    // closes.
                    bIsValidating = false;
                    var errorField = CurrentField;
                    // CurrentField and the print method are saved here and restored after the
                    // form, in case the form changed them.
                    var printMode = DeviceSettings.PrinterConfig.PrintMethod;                    
                    _ExpirationDate = await GetExpirationDateAsync();

                    CurrentField = errorField;
                    DeviceSettings.PrinterConfig.PrintMethod = printMode;

                    DesktopClient.activeTextBox = CurrentField.TextBox;

                    // ConfigureAwait(true) resumes on the UI context, so the checks below can
                    // touch the screen.
                    await Task.Delay(200).ConfigureAwait(true);
                    if (_ExpirationDate == null && CurrentItem.RequireExpirationDate.FromSageBool())
                    {
                        return false; //continue trying
                    }
                    else if (_ExpirationDate == null && CurrentItem.RequireExpirationDate.FromSageBool() == false)
                    {
                        return false; // try again
                    }
                    if (_ExpirationDate != null)
                    {
                        // MinValue is the blank-but-accepted entry from ValidateExpirationDate and
                        // is stored as no date.
                        if (_ExpirationDate.Value == DateTime.MinValue)
                        {
                            _ExpirationDate = null;
                        }
                    }
                    
                }
            }
            return true;
        }

        public virtual PopulateRcptItem GetInventoryReceiptPopulateItem(decimal qty)
        {
            // Lotsn joins lot and serial, so it holds whichever of the two is set. The expiration
            // goes into both UDF_1 and ExpirationDate as a culture-formatted short date, or empty
            // when there is none. The vendor lot goes into both UDF_2 and VendorLotCode.
            var pItem = new PopulateRcptItem
            {
                MasUserID = DeviceSettings.CurrentUser.ERPCode,
                DeviceID = DeviceSettings.DeviceId,
                WarehouseCode = DeviceSettings.CurrentWarehouseCode,
                ItemCode = CurrentItem.ItemCode,
                ItemCodeDesc = CurrentItem.ItemCodeDesc,
                UOM = _CurrentUOM.UOM,
                Qty = GetPopulateQty(qty),
                BinLocation = CurrentBinCode.NullToEmptyString(),
                Lotsn = CurrentLotCode.NullToEmptyString() + CurrentSerial.NullToEmptyString(),
                CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                AccumulateQty = false,
                BatchNo = BatchNo,
                Valuation = CurrentItem.Valuation,
                PalletID = CurrentPallet == null ? string.Empty : CurrentPallet.PalletID,
                PalletType = CurrentPallet == null ? string.Empty : CurrentPallet.PalletType,
                UDF_2 = _VendorLot.NullToEmptyString(),
                UDF_1 = _ExpirationDate != null ? _ExpirationDate.Value.ToShortDateString() : string.Empty,
                UDF_3 = GS1Barcode == null ? "" : GS1Barcode.AdditionalId,
                BatchComment = CurrentBatchComment,
                VendorLotCode = _VendorLot.NullToEmptyString(),
                ExpirationDate = _ExpirationDate != null ? _ExpirationDate.Value.ToShortDateString() : string.Empty
            };

            // The GS1 barcode's fields are copied in as raw strings, separate from the parsed
            // expiration date above.
            if (GS1Barcode != null)
            {
                pItem.MD_Dist_S1 = GS1Barcode.AdditionalId;
                pItem.MD_Dist_S2 = GS1Barcode.ExpDate;
                pItem.MD_Dist_S3 = GS1Barcode.ProdDate;
            }

            return pItem;
        }

        #endregion


        #region Properties

        public Field CurrentField
        {
            get { return _CurrentField; }
            set
            {
                // Assigning the same field is a no-op. On a change, the old text box loses its
                // colours and the new field's input becomes DesktopClient.activeTextBox.
                if (_CurrentField != value)
                {
                    if (_CurrentField != null && _CurrentField.TextBox != null)
                    {
                        _CurrentField.TextBox.BackgroundColor = Color.Default;
                        _CurrentField.TextBox.TextColor = Color.Default;
                    }

                    _CurrentField = value;
                    if (value != null)
                    {
                        if (value.TextBox != null)
                        {
                            DesktopClient.activeTextBox = value.TextBox;
                        }
                        else
                        {
                            // Check for a choice panel
                            var panel = (InputPanel)DesktopClient.CurrentApplication.TableListView.Children.FirstOrDefault(p => ((InputPanel)p).StyleId == "panel" + value.Name);
                            if (panel == null)
                            {
                                // With no such panel, a detached one is built only to supply a
                                // TextField. It is never added to the view.
                                panel = new InputPanel(value.HasSwitch, false, true) { Text = value.Text, Label = value.LabelValue };
                            }
                            DesktopClient.activeTextBox = panel.TextField;
                        }

                    }
                    else
                    {
                        DesktopClient.activeTextBox = null;
                        Console.WriteLine("set current field to null");
                    }
                }
            }
        }

        #endregion


        #region Control Initializers

        public ScrollView ScrollView
        {
            get { return _scrollview; }
        }

        public void ScrollToTop()
        {
            // Scrolling runs on the main thread, whichever thread calls this.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await _scrollview.ScrollToAsync(0, 10, false);
            });

        }

        public void ScrollToBottom()
        {
            // Nothing to scroll to when the list is empty.
            if (TableListView.Children.Count < 1) return;
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Waits so the list's layout can update before its height is read.
                await Task.Delay(300);
                // Android scrolls by the list's pixel height. Other platforms scroll to the end of
                // the list element.
                if (Device.RuntimePlatform == Device.Android)
                    await _scrollview.ScrollToAsync(0, TableListView.Height, false);
                else
                    await _scrollview.ScrollToAsync(TableListView, ScrollToPosition.End, false);

            });
        }

        public Grid MainGrid
        {
            get { return _mainGrid; }
            private set { _mainGrid = value; }
        }

        public StackLayout ToolBar
        {
            get { return _toolBar; }
            set { _toolBar = value; }
        }

        public Grid HeaderGrid
        {
            get { return _headerGrid; }
            set { _headerGrid = value; }
        }

        public Grid ToolbarGrid
        {
            get { return _toolGrid; }
            set { _toolGrid = value; }
        }
        public Label InfoBar { get; set; }
        public ActivityIndicator Indicator { get; set; }

        public XLabs.Forms.Controls.ImageButton AbcButton
        {
            get { return _abc; }
            set { _abc = value; }
        }


        #endregion
    }
}
