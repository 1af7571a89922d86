/*
 * Runs three one-field Xamarin.Forms screens built on EvtetroApplication: one captures a tracking
 * number, one captures an item's expiration date, and one looks up items and prints inventory
 * labels. Each screen's Init calls base.Init, builds its Fields list, picks the starting
 * CurrentField and then activates input for it. The Enter actions on each field lead to a Proceed
 * method that reads DesktopClient.activeTextBox, checks the value and either shows an error or
 * moves on. Each screen's EvtetroApplicationClosing sets CurrentField to null, so nothing should
 * rely on the field once the screen starts closing.
 */
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Diagnostics;
using Evtetro.WMS.Desktop.Helpers;
using static Evtetro.WMS.Desktop.DataAccess.PrintConfig;


namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// One-by-one screen that asks for a single tracking number and keeps it in TrackingNo; the
    /// user must confirm the number in a Yes/No dialog before the screen closes.
    /// </summary>
    public class TrackingNumberApplication : EvtetroApplication
    {
        #region Variables

        /// <summary>
        /// Kept so that CreateInputFields can build the field list from this one instance.
        /// </summary>
        protected Field _trackingField;
        #endregion Variables

        public TrackingNumberApplication()
            : base("Tracking Number", "TrackingNumber", ApplicationMode.OneByOne)
        {
            ShowsScanEach = false;
            // Starts empty so that the delayed step in Init writes "" rather than null into the
            // field.
            TrackingNo = string.Empty;

            //This should override the Actions property for base class.  If not a NullReferenceException will occur.
            Actions = new List<FieldAction>();

        }


        public TrackingNumberApplication(string title, string key, ApplicationMode mode): base(title, key, mode)
        {
            ShowsScanEach = false;
            TrackingNo = string.Empty;
            //This should override the Actions property for base class.  If not a NullReferenceException will occur.
            Actions = new List<FieldAction>();
        }

        /// <summary>
        /// Clears the list and then replaces it with a new list holding only the tracking field, so
        /// calling this again leaves no earlier fields behind.
        /// </summary>
        public virtual void CreateInputFields()
        {
            Fields.Clear();
            // AllowsEmpty is false here, and TrackingNoProceedAsync checks for empty text as well,
            // so a blank entry never reaches the confirmation dialog.
            _trackingField = new Field
            {
                Name = "TrackingNo",
                ReadOnly = false,
                Visible = true,
                Label = "Tracking No",
                MaxLength = 30,
                ReadString = "tracking number",
                AllowsEmpty = false,
                Actions = new List<FieldAction>()
                {
                    new FieldAction("Enter", Properties.Resources.Tool_Enter, TrackingNoProceed),
                    new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                }
            };

            Fields = new List<Field>()
            {
                _trackingField
            };
        }

        public virtual void TrackingNoProceed()
        {
            // The task is not awaited, so this returns before the dialogs finish.
            TrackingNoProceedAsync();
        }

        public virtual async Task TrackingNoProceedAsync()
        {
            // Empty input stops here with a prompt, and the field and TrackingNo stay unchanged.
            if (DesktopClient.activeTextBox.Text.IsNullOrEmpty())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Please enter a tracking number or press Back.");
                return;
            }
            // Writes the same text to the field and to TrackingNo so the dialog below shows
            // exactly what was typed.
            CurrentField.Value = TrackingNo = DesktopClient.activeTextBox.Text;
            DesktopClient.PlaySuccess();

            // Yes closes the screen and keeps TrackingNo; any other answer falls through and
            // clears both values so the user can type again.
            if (await DesktopClient.ShowMessageBoxAsync("Tracking Number", $"Do you wish to assign {TrackingNo} as the tracking number for the order(s)?", true) == DialogResult.Yes)
            {
                DesktopClient.CloseCurrentApplication();
                return;
            }

            //Clear tracking no
            CurrentField.Value = TrackingNo = string.Empty;
        }

        #region Loading/Closing Events

        public override async Task Init(string firstField=null, string firstFieldValue = null)
        {
            await base.Init(firstField, firstFieldValue);

            CreateInputFields();

            // Clears the value before making it current, so the first thing shown is empty rather
            // than whatever the field held before.
            GetField("TrackingNo").Value = "";
            CurrentField = GetField("TrackingNo");

            await Task.Run(async () =>
            {
                // This is needed to prevent the on-screen keyboard from staying open
                // when the next page loads.
                await Task.Delay(100);

                // NullToEmptyString guards against TrackingNo having been set to null between
                // construction and this delayed step.
                CurrentField.Value = TrackingNo.NullToEmptyString();
                DesktopClient.ActivateInputFor(CurrentField);
            });
        }

        public override Task<bool> EvtetroApplicationClosing()
        {
            CurrentField = null;
            return base.EvtetroApplicationClosing();
        }
        #endregion Loading/Closing Events

    }

    /// <summary>
    /// One-by-one screen that captures an expiration date for a CurrentItemModel and writes it back
    /// to that item on success; whether a date is required comes from the item's
    /// RequireExpirationDate flag.
    /// </summary>
    public class ExpirationDateApplication : EvtetroApplication
    {
        #region Variables
        protected Field _fldExpirationDate;
        #endregion Variables


        #region Constructor
        public ExpirationDateApplication(CurrentItemModel currentItem)
            : base("Expiration Date", "ExpirationDate", ApplicationMode.OneByOne)
        {
            ShowsScanEach = false;
            CurrentItem = currentItem;

            // Copies the item's current date so that Init can show it when the calendar widget is
            // in use; a null item gives a null date.
            _ExpirationDate = currentItem?.ExpirationDate;

            //This should override the Actions property for base class.  If not a NullReferenceException will occur.
            Actions = new List<FieldAction>();
        }
        #endregion Constructor

        #region Application Flow

        public ExpirationDateApplication()
            : base("Expiration Date", "ExpirationDate", ApplicationMode.OneByOne)
        {
            ShowsScanEach = false;

            //This should override the Actions property for base class.  If not a NullReferenceException will occur.
            Actions = new List<FieldAction>();
        }

        public ExpirationDateApplication(string title, string key, ApplicationMode mode)
            : base(title, key, mode)
        {
            ShowsScanEach = false;

            // Reads CurrentItem as it stands after the base constructor has run; if it is still
            // null, the date stays null.
            _ExpirationDate = CurrentItem?.ExpirationDate;

            //This should override the Actions property for base class.  If not a NullReferenceException will occur.
            Actions = new List<FieldAction>();
        }

        /// <summary>
        /// Rebuilds the list with one date field whose rules depend on CurrentItem: with no item,
        /// or an item that does not require a date, the field allows a null date.
        /// </summary>
        public virtual void CreateInputFields()
        {
            Fields.Clear();
            _fldExpirationDate = new Field
            {
                Name = "ExpDate",
                ReadOnly = false,
                Visible = true,
                Label = "Expiration Date",
                MaxLength = 10,
                DatePicker = true,
                ReadString = "expiration date",
                AllowsEmpty = true,
                IsDateSelector=DeviceSettings.CurrentProfile.AllowUseCalendarWidget,
                IsNullDateAllowed=CurrentItem == null ? true : !CurrentItem.RequireExpirationDate.FromSageBool(),
                Actions = new List<FieldAction>()
                {
                    new FieldAction("Enter", Properties.Resources.Tool_Enter, ExpDateProceed),
                     new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                },
                ContextActions = new List<FieldAction>()
                {
                    new FieldAction("Skip Date", Properties.Resources.DelItem_btn, SkipExpirationDate)

                },
            };
            // Skip Date is only offered when an item exists and does not require a date; otherwise
            // the context menu is left empty.
            if (CurrentItem == null || CurrentItem.RequireExpirationDate.FromSageBool())
                _fldExpirationDate.ContextActions.Clear();

            _fldExpirationDate.ShowCalendarWidget = DeviceSettings.CurrentProfile.AllowUseCalendarWidget;
            // Typed entry is numeric-only when there is no calendar widget, so the user keys
            // digits in the MM/DD/YYYY shape that MaxLength 10 fits (2+1+2+1+4 characters).
            _fldExpirationDate.NumericOnly = !_fldExpirationDate.ShowCalendarWidget;
            Fields = new List<Field>()
            {
                _fldExpirationDate
            };
        }

        public override async Task ExpDateProceedAsync()
        {
            // Blank input is only rejected when the item requires a date; a blank for an optional
            // date passes on to validation.
            if (DesktopClient.activeTextBox.Text.IsNullOrEmpty() && CurrentItem.RequireExpirationDate.FromSageBool())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Sage requires an expiration date for this item.  Please enter a valid expiration date before continuing.");
                DesktopClient.ActivateInputFor(CurrentField);
                return;
            }

            try
            {
                string strInputValue = DesktopClient.activeTextBox.Text.Trim();

                // When no GS1 barcode is already held, the raw input is tried as a GS1 barcode,
                // and if it parses with an expiration date, that embedded date replaces the
                // scanned text.
                if (GS1Barcode == null)
                {
                    var gs1barcode = new GS1Barcode(strInputValue);
                    if (gs1barcode.ParseStatusOK && !gs1barcode.ExpDate.IsNullOrEmpty())
                        strInputValue = gs1barcode.ExpDate;
                }

                // On failure the field is cleared and focus returns to it, so the item's date is
                // left as it was.
                var isValid = await ValidateExpirationDate(strInputValue);
                if (!isValid)
                {
                    CurrentField.Value = string.Empty;
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }

                // Writes whatever _ExpirationDate holds after validation back to the shared item,
                // then closes this screen.
                CurrentItem.ExpirationDate = _ExpirationDate;
                await DesktopClient.CloseCurrentApplicationAsync();
            }
            catch
            {
                // This is expected when the Return key is pressed to advance too quickly and another form is still loading.
                // The error is caught and suppressed so the App doesn't crash
            }
        }
        #endregion Application Flow

        #region Loading/Closing Events

        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            await base.Init(firstField, firstFieldValue);

            CreateInputFields();

            // The field is made current before its value is cleared, the opposite order to the
            // tracking screen's Init.
            CurrentField = GetField("ExpDate");
            CurrentField.Value = "";

            await Task.Run(async () =>
            {
                // This is needed to prevent the on-screen keyboard from staying open
                // when the next page loads.
                await Task.Delay(500);

                // Without the calendar widget the field shows the MM/DD/YYYY pattern as a prompt;
                // with it, the field shows the existing date or stays blank when there is none.
                CurrentField.Value = !CurrentField.ShowCalendarWidget ? "MM/DD/YYYY" : _ExpirationDate?.ToShortDateString() ?? "";
                DesktopClient.ActivateInputFor(CurrentField);
            });
        }

        public override Task<bool> EvtetroApplicationClosing()
        {
            CurrentField = null;
            return base.EvtetroApplicationClosing();
        }
        #endregion Loading/Closing Events

    }

    /// <summary>
    /// Screen that asks once for a print method, then for each scanned or looked-up item checks the
    /// code and prints inventory labels, either one label automatically or a quantity the user
    /// enters.
    /// </summary>
    public class QuickPrintApplication : EvtetroApplication
    {
        #region Variables

        /// <summary>
        /// Set by ItemProceedAsync from the first validated record, and read by
        /// AddPrintDataToCache.
        /// </summary>
        public ItemInfoSet CurrentItem;
        protected ItemsService _itemService;
        /// <summary>
        /// Chosen once in ShowPrintMethodAsync; ItemProceedAsync branches on it after each item.
        /// </summary>
        protected LabelPrintMethod _PrintMethod;
        protected List<ItemLookupMicro> Items = new List<ItemLookupMicro>();
        #endregion Variables

        public QuickPrintApplication(): base("Quick Print", "QuickPrint", ApplicationMode.OneByOne)
        {
            Actions = new List<FieldAction>();
        }

        public override async Task Init(string firstField=null, string firstFieldValue = null)
        {

            // The item service is created before base.Init, so it exists before any item entry can
            // call ItemProceedAsync.
            _itemService = new ItemsService();

            await base.Init(firstField, firstFieldValue);

            CreateInputFields();

            // Posts the method dialog to the main thread without awaiting it, so Init goes on to
            // delay and activate the Item field while the dialog is open.
            ShowPrintMethod();
            await Task.Delay(100);
            DesktopClient.ActivateInputFor(this.CurrentField);
        }

        /// <summary>
        /// Sends the cached print data to PrintFactory and then returns to an empty Item field for
        /// the next scan, whether or not printing happened.
        /// </summary>
        public override async Task DoPrintAsync()
        {
            if (this.ITPrintData == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Print", "There is no data to print.");
                return;
            }

            bool PrintOK = false;
            // With no PrintFactory, PrintOK stays false and nothing is printed.
            if (this.PrintFactory != null)
                PrintOK = await this.PrintFactory.SetPrintData(this.ITPrintData.LabelsQty, this.ITPrintData);

            // The print only runs right away when the factory accepted the data and reports
            // AutoApproved.
            if (PrintOK == true && this.PrintFactory.AutoApproved == true)
                this.PrintFactory.PrintExecute();

            this.CurrentField = GetField("Item");
            this.CurrentField.Value = string.Empty;
            AdjustVisibleFields(this.CurrentField);
            DesktopClient.ActivateInputFor(this.CurrentField);
        }

        public override async Task ItemProceedAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;

            try
            {
                DesktopClient.LockScreen("Loading... Please wait", true);
                string strInputValue = DesktopClient.activeTextBox.Text.Trim();

                // A null result aborts quietly after unlocking the screen; an empty string keeps
                // the typed code; any other string replaces it, and that text is then validated.
                var alias2 = await this.GetAvailItems4Alias(strInputValue);
                if (alias2 == null) { DesktopClient.UnlockScreen(); DesktopClient.ActivateInputFor(this.CurrentField.Name); return; }
                if(!string.Empty.Equals(alias2))
                {
                    DesktopClient.SetInputText(alias2);
                    strInputValue = alias2;
                }
                else
                {
                    DesktopClient.SetInputText(strInputValue);
                }

                Lookup<ItemInfoSet> lookupItem = await _itemService.ValidateItemForAlias(strInputValue);

                // A null record list is treated as a failed call, and it is checked before
                // ErrorDescription and Count.
                if (lookupItem.RecordList == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Error has occured while validating item.");
                    DesktopClient.UnlockScreen();
                    return;
                }

                if (!lookupItem.ErrorDescription.IsNullOrEmpty())
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", lookupItem.ErrorDescription);
                    DesktopClient.UnlockScreen();
                    return;
                }

                if (lookupItem.RecordList.Count == 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("Item Not Found", $"Item {strInputValue} was not found in the database. Please try again or use the Lookup function.");
                    DesktopClient.UnlockScreen();
                    CurrentField.Value = string.Empty;
                    return;
                }

                // Only the first matching record is used when the lookup returns several.
                CurrentItem = lookupItem.RecordList[0];
                SetCurrentItem(CurrentItem);
                CurrentField.Value = CurrentItem.ItemCode;

                // Switches the current field to the read-only description and makes it visible, so
                // the user sees which item was matched.
                CurrentField = GetField("ItemDescription");
                CurrentField.Value = CurrentItem.ItemCodeDesc;
                CurrentField.Visible = true;

                // Auto prints one label straight away, while Prompt moves focus to LabelQty with a
                // default of 1 and waits for Enter.
                if(_PrintMethod==LabelPrintMethod.Auto)
                {
                    AddPrintDataToCache(1);
                    await DoPrintAsync();
                }

                if (_PrintMethod == LabelPrintMethod.Prompt)
                {
                    CurrentField = GetField("LabelQty");
                    CurrentField.Value = "1";
                    DesktopClient.ActivateInputFor(CurrentField);
                }

            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("QuickPrintApplication.ItemProceedAsync", $"Error raised: {ex.Message}");

                bPopMsg = true;
                strMsg = ex.Message;
            }

            // Errors are only recorded inside the catch, and the message box is shown after it, so
            // the exception is handled before any dialog opens.
            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync($"{Title} Error", strMsg);
        }

        /// <summary>
        /// This method should get called by the Field event "OnItemLearned" when the Item Learn field is present.
        /// </summary>
        public override async Task ItemLookupAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;

            try
            {
                var stopwatch = Stopwatch.StartNew();

                DesktopClient.LockScreen("Loading... Please wait", true);

                // Uses the box's filter text rather than Text, and passes it as the binding
                // service's search value.
                string strFilterValue = DesktopClient.activeTextBox.FilterText.Trim();
                var _service = new ItemBindingService($"{strFilterValue}");

                await _service.LoadQueuedPages();

                DesktopClient.UnlockScreen();

                stopwatch.Stop();
                LogWriterClass.WriteLog("QuickPrintApplication.ItemLookupAsync", $"Time to load items: {stopwatch.ElapsedMilliseconds}ms");

                // A picked item is typed into the input and run through ItemProceedAsync, so
                // lookups follow the same checks and print path as scans.
                var currentItem = await DesktopClient.ShowBoundItemLookupAsync("Item Lookup", _service);
                if (currentItem != null)
                {
                    DesktopClient.SetInputText(currentItem.ItemCode);
                    await ItemProceedAsync();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("QuickPrintApplication.ItemLookupAsync", $"Error raised: {ex.Message}");

                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync($"{Title} Error", strMsg);
        }
        #region Input Field Creation

        /// <summary>
        /// All three fields start hidden; Item becomes current and active, and later steps show
        /// ItemDescription and move to LabelQty as needed.
        /// </summary>
        private void CreateInputFields()
        {
            Fields.Clear();

            Fields = new List<Field>()
            {
                new Field(ShowImage)
                {
                    Name = "Item", Visible = false, Label = "Item", ReadOnly = false,
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Properties.Resources.Tool_Enter, ItemProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
                        new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                    }
                },
                new Field
                {
                    Name = "ItemDescription", Visible = false, ReadOnly = true,
                    Value = "This is the Description for this Item",
                    Actions = new List<FieldAction>()
                },
                new Field
                {
                    Name = "LabelQty", Visible = false, ReadOnly = false, Label = "Label Qty",
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Properties.Resources.Tool_Enter, LabelQuantityProceed),
                         new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                    }
                }
            };
            CurrentField = Fields[0];
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Replaces any earlier print data with a fresh object for the current item, taking the
        /// print director, printer and label file from the user's profile with trailing spaces
        /// removed.
        /// </summary>
        private void AddPrintDataToCache(int labelQty)
        {
            this.ITPrintData = new ITPrintData();

            this.ITPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.InvPrintDirectorID.NullToEmptyString().TrimEnd();
            this.ITPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.InvPrinterName.NullToEmptyString().TrimEnd();
            this.ITPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.InvLabelFileName.NullToEmptyString().TrimEnd();
            this.ITPrintData.LabelsQty = labelQty;
            this.ITPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.TrimEnd();
            this.ITPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
            // Null item code or description becomes an empty string so the print data never holds
            // null for these.
            this.ITPrintData.ItemCode = CurrentItem.ItemCode ?? string.Empty;
            this.ITPrintData.ItemDescription = CurrentItem.ItemCodeDesc ?? string.Empty;
        }

        #endregion Input Field Creation

        #region Print Method Selection

        private void ShowPrintMethod()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await ShowPrintMethodAsync();
            });
        }

        private async Task ShowPrintMethodAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;

            try
            {
                // Cancel and No both close the screen; Yes selects Auto and OK selects Prompt, and
                // the buttons read "Auto-print 1" and "Prompt me".
                switch (await DesktopClient.ShowMessageBoxOptionsAsync(Title,"Auto-print 1","Prompt me","Cancel"))
                {
                    case DialogResult.Cancel:
                    case DialogResult.No:
                        DesktopClient.CloseCurrentApplication();
                        break;
                    case DialogResult.Yes:
                        _PrintMethod = LabelPrintMethod.Auto;
                        break;
                    case DialogResult.OK:
                        _PrintMethod = LabelPrintMethod.Prompt;
                        break;
                }

            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("QuickPrintApplication.ShowPrintMethodAsync", $"Error raised: {ex.Message}");

                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync($"{Title} Error", strMsg);
        }

        #endregion Print Method Selection

        #region Label Quantity Input

        //Do Label Quantity Input here
        private void LabelQuantityProceed()
        {
            // Not awaited, so this handler returns before the quantity is checked or printed.
            LabelQuantityProceedAsync();
        }
        private async Task LabelQuantityProceedAsync()
        {

            bool bPopMsg = false;
            string strMsg = string.Empty;

            try
            {

                string strInputValue = DesktopClient.activeTextBox.Text.Trim();
                int iLabelQty = 1;

                // Anything that is not a positive whole number is rejected; for example "abc", "0"
                // and "-2" show the error, while "3" builds print data for 3 labels.
                if (!int.TryParse(strInputValue, out iLabelQty) || iLabelQty <= 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Not a valid label quantity.");
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }
                AddPrintDataToCache(iLabelQty);
                await DoPrintAsync();
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("QuickPrintApplication.LabelQuantityProceedAsync", $"Error raised: {ex.Message}");

                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync($"{Title} Error", strMsg);
        }

        #endregion Label Quantity Input

        /// <summary>
        /// Drops the cached print data and current field, then returns false directly without
        /// calling the base closing logic.
        /// </summary>
        public override Task<bool> EvtetroApplicationClosing()
        {
            this.ITPrintData = null;
            CurrentField = null;
            return Task.FromResult(false);
        }
    }


}
