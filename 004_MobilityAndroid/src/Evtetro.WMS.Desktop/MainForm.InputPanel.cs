/*
 * Implements the device-side behaviour of the main page's input panel: locking and unlocking the
 * screen with a busy indicator, moving focus to a field's InputPanel cell, copying field state
 * into that cell, swapping action button icons, polling the user's import status and building a
 * device identifier. Field and view state lives on DesktopClient.CurrentApplication. Methods
 * either change a Field or its actions and then call UpdateApplicationView, or find the cell whose
 * StyleId is "panel" plus the field name. Main-thread UI work goes through SafeInvokeV or
 * Device.BeginInvokeOnMainThread, and waits run inside Task.Run. The identifier chain runs
 * MacAddress, then DeviceIdNoName, then DeviceId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using System.Timers;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

using Android.Net.Wifi;
using Acr.UserDialogs;
using Java.Net;

using Xamarin.Forms;
using ScannerHardware;
using Evtetro.Common;
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.Views;
using Evtetro.WMS.Desktop.DataAccess;

using Evtetro.WMS.Desktop.Services;

using XLabs.Ioc;

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm : ContentPage, System.ComponentModel.ISynchronizeInvoke
    {
        internal static readonly string TITLE = "Mobility";
        internal static readonly string LOGO = "white_onblack_logo.png";
        /// <summary>
        /// Marks the current application page busy, then shows the activity indicator and the
        /// message on a white info bar, but only when an indicator exists. A background task then
        /// shows a "Please wait" loading dialog for five seconds if the page is still busy and
        /// isMessageShowing is false. UnLockLauncherScreen reverses the indicator and info bar
        /// changes.
        /// </summary>
        public  void LockLauncherScreen(string message){
            

            /* FOR Device */
            (DesktopClient.CurrentApplication as Page).IsBusy = true;
            // Indicator and info bar are view elements, so they are changed through SafeInvokeV
            // rather than on the calling thread.
            DesktopClient.Form.SafeInvokeV(f => {
                if (DesktopClient.CurrentApplication.Indicator != null){
                    DesktopClient.CurrentApplication.Indicator.IsRunning = DesktopClient.CurrentApplication.Indicator.IsVisible = true;
                    DesktopClient.CurrentApplication.InfoBar.Text = message;
                    DesktopClient.CurrentApplication.InfoBar.BackgroundColor = Color.White;
                }
            });

            Task.Run(async () => {
                try {
                    // Busy is checked again inside the task, so an unlock that lands before this
                    // runs keeps the dialog from appearing.
                    if ((DesktopClient.CurrentApplication as Page).IsBusy && !isMessageShowing) {
                        var dialog = XLabs.Ioc.Resolver.Resolve<IUserDialogs>();
                        dialog.ShowLoading("Please wait");

                        // The dialog is hidden after a fixed five seconds, whether or not the
                        // screen has been unlocked by then.
                        await Task.Delay(5000);
                        dialog.HideLoading();
                    }
                }
                catch (System.Exception ex) {
                    LogWriterClass.WriteErrorLog("LockLauncherScreen", ex, "None");
                }
            });    
        }
        /// <summary>
        /// Clears the busy flag and, when an indicator exists, stops and hides it, empties the info
        /// bar text and makes its background transparent.
        /// </summary>
        public void UnLockLauncherScreen() {
            (DesktopClient.CurrentApplication as Page).IsBusy = false;
            if (DesktopClient.CurrentApplication.Indicator != null) {
                DesktopClient.CurrentApplication.Indicator.IsRunning = DesktopClient.CurrentApplication.Indicator.IsVisible = false;
                DesktopClient.CurrentApplication.InfoBar.Text = string.Empty;
                DesktopClient.CurrentApplication.InfoBar.BackgroundColor = Color.Transparent;
            }
        }
        public void HideScanEachIndicator() {
            
        }
        public void SetNextBoxEnable(bool value) {}
        public void UpdateInputFieldPanelTextbox(string name) {}
        /// <summary>
        /// Unlocks the screen and makes the named field current, shows it, and sets its label only
        /// when labelValue is not empty. It then refreshes the view and, on the UI thread, gives
        /// keyboard focus to that field's InputPanel cell. When the requested field cannot be
        /// found, CurrentField becomes null and no cell is focused.
        /// </summary>
        public void FocusOnTextBoxFor(string fieldName, string labelValue = "", bool keepLocked = false) {
            DesktopClient.UnlockScreen();


            // When focus moves from another field that has a text box, that box's colours are
            // reset to default so its highlight does not stay on the old field.
            if (DesktopClient.CurrentApplication.CurrentField != DesktopClient.CurrentApplication.GetField(fieldName)
                    && DesktopClient.CurrentApplication.CurrentField != null
                    && DesktopClient.CurrentApplication.CurrentField.TextBox != null
                ) 
            {
                DesktopClient.CurrentApplication.CurrentField.TextBox.BackgroundColor = Color.Default;
                DesktopClient.CurrentApplication.CurrentField.TextBox.TextColor = Color.Default;
            }

            DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.GetField(fieldName);
            if (DesktopClient.CurrentApplication.CurrentField != null) {
                DesktopClient.CurrentApplication.CurrentField.Visible = true;
                if (!labelValue.Equals(string.Empty)) {
                    DesktopClient.CurrentApplication.CurrentField.LabelValue = labelValue;
                }
            }

            UpdateApplicationView(fieldName, true);
            DesktopClient.Form.SafeInvokeV(async f => {
                var listView = DesktopClient.CurrentApplication.TableListView;
                if (listView != null && DesktopClient.CurrentApplication.CurrentField != null) {
                    // Cells are matched by StyleId, so a field named "Item" is looked up as
                    // "panelItem". Disabled cells are never focused.
                    var cell = listView.Children.OfType<InputPanel>()
                        .FirstOrDefault(x => x.StyleId == "panel" + DesktopClient.CurrentApplication.CurrentField.Name);
                    if (cell != null && cell.IsEnabled) {
                        // If the cell already has focus, it is reset first so that setting
                        // IsFocused again is a real change instead of a repeat of the same value.
                        if (cell.IsFocused) {
							cell.ResetFocus();
							cell.IsFocused = true;
                        } else {
                            cell.IsFocused = true;
                        }
                    }
                }
            });
            System.Console.WriteLine("set focus done");
        }
        public void FocusOnTextBoxFor() {
        }
        public void FocusOnTextBoxFor(Field field) {}
        /// <summary>
        /// Writes the value into the shared active text box only while some field is current. The
        /// field itself is not updated here.
        /// </summary>
        public void SetActiveTextBoxText(string value) {
            if (DesktopClient.CurrentApplication.CurrentField != null) {
                DesktopClient.activeTextBox.Text = value;
            }
        }
        public void SetForHideScanEach() {}
        /// <summary>
        /// Copies the state of the named field into its InputPanel cell, but only for visible
        /// fields. It returns quietly when no field or no cell with the matching "panel" StyleId
        /// exists. Editable fields get enter, touch and lookup commands and focus handlers.
        /// Read-only fields get their commands cleared. Either way the cell is stored back on the
        /// field as InputPanelCell.
        /// </summary>
        public void UpdatePanelTextBox(string name) {
            
            var fld = DesktopClient.CurrentApplication.Fields.FirstOrDefault(f => f.Name == name);
            if (fld != null) {
                var cell = DesktopClient.CurrentApplication.TableListView.Children.FirstOrDefault(
                    p => ((InputPanel)p).StyleId == "panel" + fld.Name);
                if (cell == null) {
                    return;
                }
                // tbProceed is the doAction of the first non-null action named exactly "Enter", or
                // null when the field has none.
                var tbProceed = fld.Actions.Where(a => a != null).FirstOrDefault(x => x.Name == "Enter") != null ? fld.Actions.Where(a => a != null).First(x => x.Name == "Enter").doAction : null;
                if (fld.Visible) {
                if (!fld.ReadOnly) {
                    var tb = cell as InputPanel;
						tb.IsEnabled = !fld.ReadOnly;
                    tb.IsWidePrompt = fld.IsWidePrompt;
                    var handled = tb.TextField.Handled;
                    // Handled is saved, set to true while Text is assigned and then restored, so
                    // filling in the text programmatically is not handled as user typing.
                    tb.TextField.Handled = true; // disable textchanged event handler
                    tb.Text = fld.Text;
                    tb.TextField.Handled = handled;
                    tb.ReadAsChars = fld.ReadAsChars;
                    tb.ReadString = fld.ReadString;
                    tb.Label = fld.LabelValue;
                    tb.Name = fld.Name;
                    // Handlers are removed before they are added, so calling this method again for
                    // the same field never stacks duplicate focus subscriptions.
                    tb.GotFocus -= fld.TextGotFocus;
                    tb.LostFocus -= fld.TextLostFocus;
                    tb.GotFocus += fld.TextGotFocus;
                    tb.LostFocus += fld.TextLostFocus;
                    tb.TouchAction = fld.TouchAction;
                    tb.IsFullWidthTextbox = fld.IsFullWidthTextbox;
                    // The enter command is attached only when the cell has no DoAction yet. A
                    // field TouchAction, checked next, replaces whatever DoAction the cell has.
                    if (tbProceed != null && tb.DoAction == null) {
                        tb.DoAction = new Command(() => {
                            DesktopClient.ProceedInput(tbProceed);
                        });
                    }
                    if (fld.TouchAction != null) {
                        tb.DoAction = new Command(() => {
                            fld.TouchAction();
                        });
                    }
                    tb.NumericOnly = fld.NumericOnly;
                    // Any field whose name contains "Quantity", such as "PickQuantity", is forced
                    // to numeric input even when NumericOnly is false on the field.
                    if (fld.Name.Contains("Quantity")) {
                        tb.NumericOnly = true;
                    }
                    // lookup
                    var lookup = fld.Actions.FirstOrDefault(a => a.Name.ToLower().Contains("lookup"));
                    if (lookup != null && tb.LookupAction == null) {
                        tb.LookupAction = new Command(() => {
                            lookup.doAction();
                        });
                    }
                    fld.InputPanelCell = tb;
                }
                else
                {
                    var label = cell as InputPanel;
						// This branch runs only when ReadOnly is true, so IsEnabled always ends up
						// false here.
						label.IsEnabled = !fld.ReadOnly && fld.Focusable;
						label.IsWidePrompt = fld.IsWidePrompt;
						label.Text = fld.Text;
                    // The switch state is copied only for fields that have a switch, so other
                    // cells keep their current IsSwitched value.
                    if (fld.HasSwitch) {
                        label.IsSwitched = fld.ValueAsBoolean;
                    }
                    label.Label = fld.LabelValue;
                    // Lookup and enter commands are cleared, so a cell that was editable before
                    // does not keep firing its old commands once the field is read-only.
                    label.LookupAction = null;
                    label.NumericOnly = fld.NumericOnly;
                    label.DoAction = null;
                    label.ReadAsChars = fld.ReadAsChars;
                    label.ReadString = fld.ReadString;
                    label.TouchAction = fld.TouchAction;
                    label.IsFullWidthTextbox = fld.IsFullWidthTextbox;
                    fld.InputPanelCell = label;
                }
                }

            }
        }
        /// <summary>
        /// Does nothing without an active text box. When keyboard choices are shown for the current
        /// application key and field, it refreshes them and hides the soft keyboard; otherwise it
        /// shows the soft keyboard. It reads CurrentField.Name, so a current field must be set.
        /// </summary>
        public void ShowKeyboard () {
            if (DesktopClient.activeTextBox != null) {

                if (KeyboardChoices.Choices.IsShown(DesktopClient.CurrentApplication.Key, DesktopClient.CurrentApplication.CurrentField.Name)) {
                    KeyboardChoices.Choices.Update(DesktopClient.CurrentApplication.Key, DesktopClient.CurrentApplication.CurrentField.Name);
                    DesktopClient.activeTextBox.HideKeyboard();
                } else {
                    DesktopClient.activeTextBox.ShowKeyboard();
                }


            }
        }
        /// <summary>
        /// Refreshes the whole application view; an empty field name is passed to
        /// UpdateApplicationView.
        /// </summary>
        public void SetForScanEach(bool isScanEach) {
            UpdateApplicationView("");
        }
        /// <summary>
        /// Outside the "Login" application, and only when the current field has context actions,
        /// gives the first context action whose name contains "QOH" the On button background if
        /// exceeding is allowed, or the Off background if not. It then refreshes the view. Nothing
        /// changes when no such action exists.
        /// </summary>
        public void SetForExceedQOH(bool isExceedAllowed) {
			if (DesktopClient.CurrentApplication != null && DesktopClient.CurrentApplication.Key != "Login" && DesktopClient.CurrentApplication.CurrentField != null && DesktopClient.CurrentApplication.CurrentField.ContextActions.Count > 0) {
                if (DesktopClient.CurrentApplication.CurrentField.ContextActions.Any(a => a != null && a.Name.Contains("QOH"))) {
                    DesktopClient.CurrentApplication.CurrentField.ContextActions.FirstOrDefault (a => a != null && a.Name.Contains ("QOH")).Background = 
                        (isExceedAllowed) ? 
                        Properties.Resources.Action_Button_On : Properties.Resources.Action_Button_Off;
                    UpdateApplicationView ("");
                }
            }
        }
        /// <summary>
        /// In the "Shipping" application, an "Item" field's Pallet action gets the pallet icon and
        /// a "Pallet" field's Item action gets the box icon, and the view is refreshed. The
        /// usePallet flag is read only by the block that follows.
        /// </summary>
        public void SwitchItemPalletIcon(bool usePallet) {
            if (DesktopClient.CurrentApplication != null && DesktopClient.CurrentApplication.Key == "Shipping" && DesktopClient.CurrentApplication.CurrentField != null && DesktopClient.CurrentApplication.CurrentField.Actions.Count > 0) {

                if (DesktopClient.CurrentApplication.CurrentField.Name.Equals("Item")) {
                    var tb = DesktopClient.CurrentApplication.CurrentField.Actions.FirstOrDefault(a => a != null && a.Name.Contains("Pallet"));
                    if (tb != null) {
                        tb.Background = Properties.Resources.Tool_Pallet;
                    }
                }
                if (DesktopClient.CurrentApplication.CurrentField.Name.Equals("Pallet")) {
                        var tb = DesktopClient.CurrentApplication.CurrentField.Actions.FirstOrDefault(a => a != null && a.Name.Contains("Item"));
                    if (tb != null) {
                        tb.Background = Properties.Resources.Tool_Box;
                    } 
                }
                UpdateApplicationView("");

            }

            // Parman Switching ICON
            if (DeviceSettings.HasParman) {
                if (DesktopClient.CurrentApplication != null && DesktopClient.CurrentApplication.CurrentField != null && DesktopClient.CurrentApplication.CurrentField.Actions.Count > 0) {
                    if (DesktopClient.CurrentApplication.CurrentField.Name.Equals("Item") || DesktopClient.CurrentApplication.CurrentField.Name.Equals("Quantity")) {
                        var tb = DesktopClient.CurrentApplication.CurrentField.Actions.FirstOrDefault(a => a != null && a.Name.Contains("Pallet"));
                        if (tb != null) {
                            if (usePallet) {
                                tb.Background = Properties.Resources.Tool_Pallet;
                            } else {
                                tb.Background = Properties.Resources.Tool_Pallet_enabled;
                            }
                            UpdateApplicationView("");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs only if some action of the current field is named exactly "UOM", but the action it
        /// changes is the first whose name contains "UOM". stdUOM true sets the TRAY icon and text,
        /// false sets EACH.
        /// </summary>
        public void SwitchUOMBtnIcon(bool stdUOM) {
            if (DesktopClient.CurrentApplication != null && DesktopClient.CurrentApplication.CurrentField != null) {
                if (DesktopClient.CurrentApplication.CurrentField.Actions.Any(a => a.Name.Equals("UOM"))) {
                    var tb = DesktopClient.CurrentApplication.CurrentField.Actions.First(a => a.Name.Contains("UOM"));
                    if (tb != null) {
                        tb.Background = (stdUOM) ? Properties.Resources.TRAY : Properties.Resources.EACH;
                        tb.ButtonText = (stdUOM) ? "TRAY" : "EACH";
                    }
                }
            }
        }
        /// <summary>
        /// Runs only if an action is named exactly "Input", then changes the first action whose
        /// name contains "Input". useASN true gives the PO icon and text "PO", false gives the ASN
        /// icon and text "ASN".
        /// </summary>
        public void SetASN2POIcon(bool useASN) {
            if (DesktopClient.CurrentApplication != null && DesktopClient.CurrentApplication.CurrentField != null) {
                if (DesktopClient.CurrentApplication.CurrentField.Actions.Any(a => a.Name.Equals("Input"))) {
                    var tb = DesktopClient.CurrentApplication.CurrentField.Actions.First(a => a.Name.Contains("Input"));
                    if (tb != null) {
                        tb.Background = (useASN) ? Properties.Resources.Tool_PO : Properties.Resources.Tool_ASN;
                        tb.ButtonText = (useASN) ? "PO" : "ASN";
                    }
                }
            }
        }
        /// <summary>
        /// Works like SwitchUOMBtnIcon, but the caller can supply the icon used for the standard
        /// unit. When icon is null, the TRAY resource is used. EACH always uses its own resource.
        /// </summary>
        public void SwitchUOMBtnIconRevers(bool stdUOM, Image icon = null) {
            if (DesktopClient.CurrentApplication != null && DesktopClient.CurrentApplication.CurrentField != null) {
                if (DesktopClient.CurrentApplication.CurrentField.Actions.Any(a => a.Name.Equals("UOM"))) {
                    var tb = DesktopClient.CurrentApplication.CurrentField.Actions.First(a => a.Name.Contains("UOM"));
                    if (tb != null) {

                        if (icon == null) {
                            icon = Properties.Resources.TRAY;
                        }

                        tb.ButtonText = (stdUOM) ? "TRAY" : "EACH";
                        tb.Background = (stdUOM) ? icon : Properties.Resources.EACH;
                    }
                }
            }
        }
        /// <summary>
        /// Fetches the user's unsent and rejected import counts on a background task and writes
        /// them to the app header. With skipSecondCheck false it fetches again after 30 seconds.
        /// With informUser true it also shows a status dialog, and runs even while another check
        /// holds bStatusInCheck.
        /// </summary>
        public void GetUserImportStatus(bool skipSecondCheck=false, bool informUser = false)
        {
            try {
            
                Task.Run(async () => {
                    // bStatusInCheck keeps overlapping silent checks from running. A caller that
                    // asks to inform the user runs anyway.
                    if (bStatusInCheck && !informUser) {
                        return;
                    }
                    bStatusInCheck = true;
                    var response = await DesktopClient.GetJsonResponseAsync("Utilities/GetUserImportStatus?companyCode="
                            + DeviceSettings.CurrentCompanyCode + "&userId="
                            + DeviceSettings.CurrentUser.ERPCode,
                            "", false, 60, CompressionRequestMode.IncommingPackages);

                    // Counts are used only when the response says true. For example, Int32Value 3
                    // and Int64Value 1 give "Unsent: 3" and "Rejected: 1" on two lines.
                    if (response != null && response.BooleanValue) {
	                        var message = string.Format("Unsent: {0} \nRejected: {1}", response.Int32Value, response.Int64Value);
                            DesktopClient.AppHeaderModel.ImportStatus = message;
                            if (informUser) {
                                // The dialog is a UI call, so it is sent to the main thread from
                                // this background task.
                                Device.BeginInvokeOnMainThread(
                                async () => {
                                    ShowUserStatus(response);
                                });
                            }
                    }
                    if (!skipSecondCheck) {
                        await Task.Delay(30000).ContinueWith(async t => {
                            response = await DesktopClient.GetJsonResponseAsync("Utilities/GetUserImportStatus?companyCode="
                                    + DeviceSettings.CurrentCompanyCode + "&userId="
                                    + DeviceSettings.CurrentUser.ERPCode,
                                    "", false, 60, CompressionRequestMode.IncommingPackages);

                            if (response != null && response.BooleanValue) {
		                        var message = string.Format("Unsent: {0} \nRejected: {1}", response.Int32Value, response.Int64Value);
                                DesktopClient.AppHeaderModel.ImportStatus = message;
                            }
                        });
                    }
                    // The flag is cleared at the end of the background run, so the next silent
                    // check can start.
                    bStatusInCheck = false;
                });    
            }catch (System.Exception) {
                bStatusInCheck = false;
            }                
        }
        /// <summary>
        /// Shows the counts with pluralised nouns. An Int32Value of 1 reads "1 header" and 2 reads
        /// "2 headers", and the same rule applies to records. Any result other than
        /// DialogResult.Yes runs the "InProcess" application.
        /// </summary>
        public async Task ShowUserStatus(ResponseSet response) {
            var result = await ShowMessageBoxAsync("Import Status", string.Format("You have {0} header{2} waiting for import, " +
                                                        "and {1} record{3} that failed to pass the import process.",
                                                        response.Int32Value, 
                                                        response.Int64Value, (response.Int32Value == 1) ? "" : "s", (response.Int64Value == 1) ? "" : "s" ),
                                                true,false, false,"Ok", "Show In Process");                                                                                
            if (result != DialogResult.Yes) {
                DesktopClient.RunApplication("InProcess");
            }

        }
        /// <summary>
        /// Only for the one scanner type checked here, locks the screen and pushes the scanner
        /// settings page onto the navigation stack. Other scanner types do nothing.
        /// </summary>
        public async void ScannerSettings() {
            if (ScannerHardware.ScannerHardware.ScannerType == ScannerType.DataMan) {
                DesktopClient.LockScreen();
                CognexSettings settings = new CognexSettings(Navigation);
                Navigation.PushAsync(settings);
            }
        }

        /// <summary>
        /// Holds a tool button's name, sort priority and whether it is a context action.
        /// </summary>
        private class toolButton
        {
            public string Name { get; set; }
            public int Priority { get; set; }
            public bool IsContextAction { get; set; }

        }

        /// <summary>
        /// Minimal IAsyncResult with settable state, wait handle and completion flag.
        /// CompletedSynchronously is always false.
        /// </summary>
        private class AsyncResult : System.IAsyncResult
        {
            public object AsyncState { get; set; }
            public System.Threading.WaitHandle AsyncWaitHandle { get; set; }
            public bool CompletedSynchronoubacksly {
                get { return IsCompleted; }
            }
            public bool IsCompleted { get; set; }
            public bool CompletedSynchronously {
                get { return false; }
            }
        }
        /// <summary>
        /// Asks whether to retry after setup failed to load. Only a "Yes" answer calls
        /// LoadCompanyData again.
        /// </summary>
        private async void AskToRetryLoadingSetup() {
            if (true == await DisplayAlert(Title, "Failed to load setup. Try again?", "Yes", "No")) {
                LoadCompanyData();
            }
        }
        /// <summary>
        /// Synchronous wrapper for callers such as property getters. Task.Run keeps the async
        /// work's awaits off the caller's synchronization context, so blocking on GetResult does
        /// not wait on a context the caller holds.
        /// </summary>
        public static string GetKeyChainDeviceId(string defaultValue) {
            return Task.Run(() => GetKeyChainDeviceIdAsync(defaultValue)).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Returns the DeviceId property of the first stored account that has one. If none exists,
        /// it saves a new account holding defaultValue and returns defaultValue. The first value
        /// stored therefore wins, and later defaults are ignored. Any store exception is swallowed
        /// and defaultValue is returned.
        /// </summary>
        private static async Task<string> GetKeyChainDeviceIdAsync(string defaultValue) {
            try {
                var accounts = await SecureStorageAccountStore.FindAccountsForServiceAsync("Evtetro");
                if (accounts.Any()) {
                    var existingAccount = accounts.FirstOrDefault(t => t.Properties.ContainsKey("DeviceId"));
                    if (existingAccount != null) {
                        var props = existingAccount.Properties.Where(p => p.Key == "DeviceId");
                        if (props.Any()) {
                            return props.First().Value;
                        }
                    }
                }


                var properties = new Dictionary<string, string> {{"DeviceId", defaultValue}};
                await SecureStorageAccountStore.SaveAsync(new Account("Evtetro", properties), "Evtetro");
            } catch (Exception ex) {
                
            }

            return defaultValue;
        }

        /// <summary>
        /// Combines the MAC-based id with the build user and model, so id "A1B2C3D4E5F6", user
        /// "build" and model "X1" give "A1B2C3D4E5F6:build X1".
        /// </summary>
        public static string DeviceId {
            get {
                string machine = string.Format("{0} {1}", Android.OS.Build.User, Android.OS.Build.Model);
                string key = string.Format("{0}:{1}", DeviceIdNoName, machine);
                System.Console.WriteLine("DeviceSettings.DeviceId {0}", key);
                return key;
            }
        }
        /// <summary>
        /// Shared-preferences key under which the MAC-based device id is saved.
        /// </summary>
        private static string KEY_DEVICEID = "anyNameDeviceId";
        /// <summary>
        /// In demo mode returns a fixed id. Otherwise it reads the current MAC address without
        /// colons, so "AA:BB:CC:DD:EE:FF" becomes "AABBCCDDEEFF", and returns that. When the value
        /// is non-empty and does not start with "020000", it is also saved to the secure account
        /// store and to shared preferences. On an exception the message is logged and the key as it
        /// stands at that point is returned.
        /// </summary>
        public static string DeviceIdNoName {
            get {
                if (DesktopClient.DemoMode) {
                    return "0011AABB22CC";
                }

                System.Console.WriteLine("begin DevieIdNoName...");
                var key = "";
                try {
                    ISharedPreferences preferences = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context);  
                    key = preferences.GetString(KEY_DEVICEID, "");
	                // Seeds the secure store with the colon-free MAC if it holds no id yet. The
	                // returned value is only logged.
	                var setKey = GetKeyChainDeviceId(MacAddress.Replace(":", ""));
                    System.Console.WriteLine("MacAddress: {0}", setKey);
                    System.Console.WriteLine("DeviceId so far... {0}",key);
                    if (key.Contains("Wifi")) {
                        key = string.Empty;
                    }
                    if (key.Contains("SIMULATOR")) {
                        key = string.Empty;
                    }
                    // The key is emptied unconditionally, so the branch below always takes the id
                    // from MacAddress instead of from the preference read above.
                    key = string.Empty;
                    if (string.IsNullOrEmpty(key)) {
                        key = MacAddress;
                         System.Console.WriteLine("DeviceId still empty, so using Macaddress...{0}", key);
                        key = key.Replace(":", "");
                        // Empty keys and keys starting with "020000" are returned but never
                        // persisted.
                        if (!ExtensionMethod.IsNullOrEmpty(key) && !key.StartsWith("020000")) {
                            GetKeyChainDeviceId(key);
                          
                            ISharedPreferencesEditor editor = preferences.Edit();
                            editor.PutString(KEY_DEVICEID, key);  
                            editor.Apply();
                        }
					}
				}catch(Exception ex) {
                    System.Console.WriteLine("DeviceIdNoName error: {0}", ex.Message);
                }

                System.Console.WriteLine("Returning DeviceIdNoName: {0}", key);

                return key;
            }
        }

	    /// <summary>
	    /// On a device whose model does not contain "sdk" and whose build tags lack "test-keys",
	    /// reads the Wi-Fi MAC address in upper case. Any other build returns a fixed simulator
	    /// string.
	    /// </summary>
	    public  static string MacAddress
	    {
	        get
	        {
	            if (!(!string.IsNullOrEmpty(Android.OS.Build.Model) &&
	                 Android.OS.Build.Model.ToLower().Contains("sdk") || Android.OS.Build.Tags.Contains("test-keys") )) {
	                var wifiManager =
	                    (WifiManager)
	                    Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.GetSystemService(Android.Content.Context
	                        .WifiService);
	                var macAddress = wifiManager.ConnectionInfo.MacAddress.ToUpper();
	                // When the Wi-Fi manager reports exactly this address, the network interfaces
	                // are scanned instead. A hardware address from every interface whose name
	                // contains "wlan" is turned from "AA-BB-.." into "AA:BB:..", and the last such
	                // interface wins.
	                if (macAddress == "02:00:00:00:00:00") {
	                    Java.Util.IEnumeration desObj = NetworkInterface.NetworkInterfaces;
	                    while (desObj.HasMoreElements) {
	                        var ele = (NetworkInterface) desObj.NextElement();
	                        if (ele.Name.ToLower().Contains("wlan")) {
	                            var hwAddress = BitConverter.ToString(ele.GetHardwareAddress());
	                            if (!string.IsNullOrWhiteSpace(hwAddress)) {
	                                var address = hwAddress;
	                                macAddress = address.Trim().ToUpper().Replace("-", ":");
	                            }
	                        }
	                    }

	                    // If the result still starts with "02:00:00", an empty string is returned,
	                    // which DeviceIdNoName then neither persists nor replaces.
	                    if (macAddress.StartsWith("02:00:00")) {
	                        macAddress = string.Empty;
	                    }
	                }


	                return macAddress;
	            }
	            return "EVTETRO-DEVELOPMENT-SIMULATOR";
	        }
	    }
	}
}
