/*
 * Runs the device login as three input steps in order: user ID, password, then company. The Enter
 * action of each field calls a proceed method that checks the input and moves focus to the next
 * field. A good password loads the user and profile, may wait for a server update, and then either
 * picks the company itself or waits for one. A good company logs the user on at the server for
 * that company, clears the item caches, starts background uploads and sync, and closes this
 * application. The pressed flags stop a step from running twice at once, _scanLogin carries a
 * scanned login from the user ID step to the company step, and _isConnected and _sawOffline link
 * WaitForUpdate to the server status events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;

using Xamarin.Forms;
using Android.Widget;
using XLabs.Forms.Controls;
using XLabs.Ioc;
using Acr.UserDialogs;

using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.Forms;
using Evtetro.WMS.Desktop.Droid;
using Evtetro.WMS.Desktop.Properties;
using Field = Evtetro.WMS.Desktop.Field;

namespace Evtetro.WMS.Desktop
{
    public class LoginApplication : EvtetroApplication
    {
        /// <summary>
        /// Client version read when this object is built; CheckForServer_eventServerStatus compares
        /// the current version against it, so a version change during WaitForUpdate ends the wait.
        /// </summary>
        double _currentVersion = DesktopClient.ConnectItVersion();
        /// <summary>
        /// Parts of a scanned login split on '@': index 0 is the user, 1 the password, 2 the
        /// company. It stays a two-element array of nulls until a scan that contains '@' arrives.
        /// </summary>
        private string[] _scanLogin;
        /// <summary>
        /// This flag and the two below are set when a proceed step starts and cleared when it
        /// finishes, so a second Enter press during a running step returns at once.
        /// </summary>
        private bool pressedCompany;
        private bool pressedPassword;
        private bool pressedUserId;
        /// <summary>
        /// Loop condition for WaitForUpdate; the status event handler or the update poll sets it to
        /// true.
        /// </summary>
        private bool _isConnected;
        /// <summary>
        /// Set once the server has been reported offline; a later connected report only ends the
        /// update wait after this is true.
        /// </summary>
        private bool _sawOffline;

        public LoginApplication()
            : base("Log In", "Login", ApplicationMode.OneByOne)
        {
            CreateInputFields();
        }

        private void CreateInputFields()
        {
            // The user ID is limited to 3 characters unless scan login is on. In that case 45 are
            // allowed so a whole "user@password@company" scan fits, and UserIdProceed splits it
            // and cuts the user part back to 3 characters.
            int MaxLength = 3;

            if(DeviceSettings.HasScanLogin)
            {
                MaxLength = 45;
            }

            _scanLogin = new string[2];
            // The fields are rebuilt on each Init, so values and visibility left from an earlier
            // login attempt are dropped.
            Fields.Clear();
            Fields = new List<Field>
            {
                new Field
                {
                    // Only this field starts visible; SetInputToUserID hides the password and
                    // company fields again after a failed attempt.
                    Name = "UserID",
                    Visible = true,
                    ReadOnly = false,
                    Label = "User ID",
                    AllowsLowercase = true,
                    MaxLength = MaxLength,
                    Actions = new List<FieldAction>
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, UserIdProceed,""),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                    }
                },
                new Field
                {
                    Name = "Password",
                    Visible = false,
                    ReadOnly = false,
                    Label = "Password",
                    AllowsLowercase = true,
                    Actions = new List<FieldAction>
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, PasswordProceed,""),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                    }
                },
                new Field
                {
                    Name = "Company",
                    Visible = false,
                    ReadOnly = false,
                    Label = "Company",
                    Actions = new List<FieldAction>
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, CompanyProceed,""),
                        new FieldAction("Lookup", Resources.Tool_Lookup, CompanyLookup,""),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                    }
                }
            };
            // Every action belongs to a field, so the application itself offers none.
            Actions = new List<FieldAction>();

            Fields[0].Visible = true;
            // Makes the user ID the current field, so the ActivateInputFor call at the end of Init
            // focuses it.
            CurrentField = Fields[0];
        }

        /// <summary>
        /// When a user is still set (non-empty ERPCode), Init logs them off at the server instead
        /// of showing the login. On success it resets the user, drops every application except
        /// Launcher and closes this one. If the logoff fails, it falls through to the normal login
        /// screen.
        /// </summary>
        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            if (!string.IsNullOrEmpty(DeviceSettings.CurrentUser.ERPCode))
            {
                var logoffResult = await DesktopClient.LogoffSageUser();

                if (logoffResult)
                {
                    DeviceSettings.CurrentUser.LoggedIn = false;
                    DesktopClient.LoginPerformed = false;
                    DeviceSettings.CurrentUser = new WMSUser();

                    if (DesktopClient.activeTextBox != null)
                        DesktopClient.activeTextBox.Handled = true;

                    // Copies the matching entries first, so the collection isn't changed while it
                    // is being enumerated.
                    var appsToRemove = DesktopClient.Applications.Where(a => a.Key != "Launcher").ToArray();

                    foreach (var appKeyValuePair in appsToRemove)
                    {
                        DesktopClient.Applications.Remove(appKeyValuePair.Key);
                    }
                    // Closing runs on a background task that is not awaited, so Init returns at
                    // once.
                    Task.Run(() => 
                    {
                        DesktopClient.CloseCurrentApplication();
                     });
                    return;
                }
            }
            // NullToEmptyString turns the null default of firstFieldValue into "" before it
            // reaches the base class; the fields are then rebuilt so the login always starts empty
            // at the user ID.
            await base.Init("UserID", firstFieldValue.NullToEmptyString());
            CreateInputFields();
            await Task.Delay(500);
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Reads the active text box. With scan login, "abc@secret@01" sets the user setting and
        /// field to "ABC", ERPCode to "abc", and the password to "secret", then goes straight to
        /// the password check; "01" waits in _scanLogin[2] for the company step. Plain typed input
        /// is cut to 3 characters, uppercased, and focus moves to the password field.
        /// </summary>
        public void UserIdProceed()
        {
            if(pressedUserId)
                return;

            pressedUserId = true;

            DesktopClient.Announce(true);

            if(DeviceSettings.HasScanLogin && DesktopClient.activeTextBox.Text.Contains("@"))
            {
                _scanLogin = DesktopClient.activeTextBox.Text.Split('@');

                // Split never returns null or an empty array; the real test is index 0, which is
                // empty when the text starts with '@'.
                if (_scanLogin != null && _scanLogin.Length > 0 && !string.IsNullOrEmpty(_scanLogin[0]))
                {
                    DesktopClient.Settings["UserId"] = CurrentField.Value = _scanLogin[0].ToUpper();
                    DeviceSettings.CurrentUser.ERPCode = _scanLogin[0];

                    // A scan with no password part, such as "abc@", falls through to the typed
                    // path: 4 characters are cut to "abc" and saved as "ABC".
                    if(_scanLogin.Length > 1 && !string.IsNullOrEmpty(_scanLogin[1]))
                    {
                        GetField("Password").Value = DesktopClient.Settings["Password"] = DesktopClient.activeTextBox.Text = _scanLogin[1];
                        DeviceSettings.CurrentUser.PasswordText = _scanLogin[1];
                        DesktopClient.ActivateInputFor("Password", "");
                        // PasswordProceed reads the password from the active text box, so the box
                        // has to hold the password before this call. It is not awaited, so the
                        // flag below is cleared while the check still runs.
                        PasswordProceed();
                        pressedUserId = false;
                        return;
                    }
                }
            }

            //truncate anything over 3 characters
            if(DesktopClient.activeTextBox.Text.Length > 3)
            {
                // For example "abcdef" becomes "ABC".
                DesktopClient.activeTextBox.Text = DesktopClient.activeTextBox.Text.Substring(0, 3).ToUpper();
            }

            DesktopClient.Settings["UserId"] = CurrentField.Value = DesktopClient.activeTextBox.Text.ToUpper();
            // On this path ERPCode is stored uppercased, while the scan path above keeps the
            // scanned case.
            DeviceSettings.CurrentUser.ERPCode = CurrentField.Value; 
            DesktopClient.ActivateInputFor("Password", "");
            pressedUserId = false;
        }

        /// <summary>
        /// Starts the async check and discards its task, so it fits the parameterless delegate that
        /// a field action calls.
        /// </summary>
        public void PasswordProceed()
        {
            PasswordProceedAsync();
        }

        /// <summary>
        /// Saves the password, locks the screen, and asks LoginService for the user. On success it
        /// normalizes the profile, merges warehouses, may wait for a server update, and then
        /// chooses or waits for a company. On failure it shows an error and goes back to the user
        /// ID.
        /// </summary>
        private async Task PasswordProceedAsync()
        {
            if (pressedPassword)
                return;

            pressedPassword = true;
            string exMessage = "";
            await DesktopClient.SpeakTextAsync("checking password");
            try
            {
                // Assumes the password field is current, since both the setting and CurrentField
                // take the active text box value.
                DesktopClient.Settings["Password"] = CurrentField.Value = DesktopClient.activeTextBox.Text;
                DeviceSettings.CurrentUser.PasswordText = CurrentField.Value;

                DesktopClient.LockScreen("Loading... Please wait", true);

                var service = new LoginService();
                var user = await service.GetWMSUserAsync(DeviceSettings.CurrentUser.ERPCode, DeviceSettings.CurrentUser.PasswordText);

                // A user counts as valid only with a non-empty ID; otherwise user.Password may
                // hold the server's error text, shown further down.
                if (user != null && !string.IsNullOrEmpty(user.ID))
                {
                    DesktopClient.PlaySuccess();
                    await DesktopClient.SpeakTextAsync("Password accepted");

                    user.LoggedIn = true;
                    user.ERPCode = user.ERPCode.ToUpper();

                    if (!string.IsNullOrEmpty(DeviceSettings.Setup.MessageForUser))
                        await DesktopClient.ShowMessageBoxAsync("Server Message", DeviceSettings.Setup.MessageForUser);

                    // For each transaction type whose scan-in-eaches option is on, a ScanBoth
                    // choice is replaced by UseDefaultSetting. Any exception here is ignored so
                    // the login can go on.
                    try
                    {
                        var profile = user.WMSProfile;

                        if(profile.AllowInventoryAdjustmentsScanEach &&
                            profile.AllowInventoryAdjustmentsScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowInventoryAdjustmentsScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }

                        if (profile.AllowInventoryTransfersScanningInEaches &&
                        profile.AllowInventoryTransfersScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowInventoryTransfersScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }

                        if (profile.AllowInventoryReceiptsScanningInEaches &&
                        profile.AllowInventoryReceiptsScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowInventoryReceiptsScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }

                        if (profile.AllowInventoryScanningInEaches &&
                            profile.AllowInventoryScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowInventoryScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }

                        if (profile.AllowPhysicalCountScanningInEaches &&
                        profile.AllowPhysicalCountScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowPhysicalCountScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }

                        if (profile.AllowPurchaseOrderScanningInEaches &&
                        profile.AllowPurchaseOrderScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowPurchaseOrderScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }

                        if (profile.AllowSalesOrderPackingScanningInEaches &&
                        profile.AllowSalesOrderPackingScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowSalesOrderPackingScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }

                        if (profile.AllowInvoicingScanEaches &&
                        profile.AllowInvoiceScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowInvoiceScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }

                        if (profile.AllowSalesOrderDirectedInvoicingScanningInEaches &&
                        profile.AllowSalesOrderDirectedInvoicingScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowSalesOrderDirectedInvoicingScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }

                        if (profile.AllowSalesOrderDirectedShipmentScanningInEaches &&
                        profile.AllowSalesOrderDirectedShippingScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowSalesOrderDirectedShippingScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }

                        if (profile.AllowSalesOrderPickingScanningInEaches &&
                        profile.AllowSalesOrderPickingScanEachOptions == ScanEachOption.ScanBoth)
                        {
                            profile.AllowSalesOrderPickingScanEachOptions = ScanEachOption.UseDefaultSetting;
                        }
                    }
                    catch
                    {

                    }
                    DeviceSettings.Setup.Modifications = user.CompanyModifications;
                    DesktopClient.ResetRegisteredApps();
                    // Each profile warehouse is replaced by the repository item with the same
                    // company and warehouse code, or kept as is when no such item exists. The
                    // order of the profile list is preserved.
                    var warehouses = new List<Warehouse>();

                    foreach (var warehouse in user.WMSProfile.Warehouses)
                    {
                        var found = WarehouseRepository.Items.FirstOrDefault(w =>
                            w.CompanyERPCode == warehouse.CompanyERPCode && w.ERPCode == warehouse.ERPCode);

                        if (found != null)
                            warehouses.Add(found);
                        else
                            warehouses.Add(warehouse);
                    }

                    user.WMSProfile.Warehouses = warehouses;
                    // The merged user becomes the current user before the scan-each state fetch
                    // and the greeting.
                    DeviceSettings.CurrentUser = user;

                    await GetTransactionScanEachStateAsync();

                    // Greets by name, or by ERPCode when the name is empty.
                    await DesktopClient.SpeakTextAsync($"Hello {(user.Name.EmptyStringToNull() ?? user.ERPCode)}");

                    GetField("Password").Value = DeviceSettings.CurrentUser.PasswordText;
                    GetField("Company").Value = user.DefaultCompanyERPCode;
                    CurrentField = GetField("Company");

                    // Print configuration loads on a background task that is not awaited, so login
                    // does not wait for it.
                    Task.Run(async () => 
                    {
                        await DeviceSettings.GetPrintConfig();
                     });

                    DesktopClient.UnlockScreen();
                    // Cleared here because the success path returns before the reset at the end of
                    // the method.
                    pressedPassword = false;

                    //check for updates
                    if (DesktopClient.ConnectItVersion() > 0 &&
                        DesktopClient.ConnectItVersion() < 21.07222 &&
                        DesktopClient.ConnectItVersion() >= 17.0414 &&
                        DesktopClient.AppHeaderModel.IsLiveMode &&
                        DeviceSettings.CurrentProfile.AllowServerUpdateActivities)
                    {
                        var updateResponse = await DesktopClient.GetJsonResponseAsync("Update/CheckUpdateStatus", "", false);

                        // A true result means an update is already under way, so the code only
                        // waits for it. Otherwise it asks for a manifest, and if the first record
                        // has a download URI it starts the update and waits once the server
                        // accepts.
                        if (updateResponse.BooleanValue)
                        {
                            await WaitForUpdate();

                            CurrentField = GetField("Company");
                            DesktopClient.ActivateInputFor(CurrentField);
                        }
                        else
                        {
                            var controller = "Update";
                            var action = "Get";
                            var product = "ConnectIt";
                            var parameters = $"?deviceId={DeviceSettings.DeviceId}&version={DesktopClient.Settings["ConnectIt"]}&product={product}";
                            var responseSet = await DesktopClient.GetJsonAsync<ResultsSet<Manifest>>($"{controller}/{action}{parameters}", DeviceSettings.DeviceId).ConfigureAwait(true);

                            if (responseSet.RecordList.Any() && !responseSet.RecordList[0].downloaduri.IsNullOrEmpty())
                            {
                                var downloadResponse =
                                    await DesktopClient.GetJsonResponseAsync($"Update/KickOffUpdate", "Launching update process", true);

                                if (downloadResponse != null && downloadResponse.BooleanValue)
                                {
                                    await WaitForUpdate();
                                }
                            }

                            CurrentField = GetField("Company");
                            DesktopClient.ActivateInputFor(CurrentField);
                        }
                    }

                    // Focus moves to the company field whether or not an update check took place.
                    DesktopClient.ActivateInputFor("Company","");

                    //attempt to upload log
                    if (Evtetro.Common.GlobalProgramSettings.Settings.Default.EnableLogging)
                    {
                        DeviceSettings.UploadLogs();
                    }

                    //allow app to set company code here...
                    if(DeviceSettings.HasScanLogin && _scanLogin != null && _scanLogin.Length > 2 && !string.IsNullOrEmpty(_scanLogin[2]))
                    {
                        GetField("Company").Value = DesktopClient.activeTextBox.Text = _scanLogin[2];
                        CompanyProceed();
                    }
                    else if(DeviceSettings.Setup.Companies.Count == 1)
                    {
                        await AutoEnterCompany(DeviceSettings.Setup.Companies[0].ERPCode);
                    }
                    else if(DeviceSettings.CurrentUser.WMSProfile.Companies.Count == 1)
                    {
                        await AutoEnterCompany(DeviceSettings.CurrentUser.WMSProfile.Companies[0].ERPCode);
                    }
                    return;
                }

                // Note: we have returned if we had a valid user.
                if (user != null && user.Password.NullToEmptyString().Length > 0)
                    await DesktopClient.ShowMessageBoxAsync("Error", user.Password);
                else
                    await DesktopClient.ShowMessageBoxAsync("Error", "Password or UserId is not valid.");

                DeviceSettings.CurrentCompany = null;
                SetInputToUserID();
            }
            catch (Exception ex)
            {
                // The message is kept and shown after the catch block, and then the guard is
                // cleared.
                exMessage = ex.Message;
            }
            if(!string.IsNullOrEmpty(exMessage))
                await DesktopClient.ShowMessageBoxAsync("Error", exMessage);

            pressedPassword = false;
        }

        /// <summary>
        /// Clears the user ID and password, hides the password and company fields, empties the
        /// active box, and focuses the user ID again.
        /// </summary>
        public void SetInputToUserID()
        {
            GetField("UserID").Value = "";

            var field = GetField("Password");

            field.Value = field.Text = "";
            field.Visible = false;
            GetField("Company").Visible = false;
            if (CurrentField !=null && CurrentField.TextBox != null)
                CurrentField.TextBox.Handled = true;
            DesktopClient.activeTextBox.Text = string.Empty;
            DesktopClient.ActivateInputFor("UserID","");
        }

        /// <summary>
        /// Puts the code into both the company field and the active text box, then runs the same
        /// step as pressing Enter. A failure is logged and shown under the application title.
        /// </summary>
        public async Task AutoEnterCompany(string companyCode)
        {
            bool error = false;
            string message = string.Empty;

            try
            {
                GetField("Company").Value = DesktopClient.activeTextBox.Text = companyCode;
                CompanyProceed();
            }
            catch(Exception ex)
            {
                LogWriterClass.WriteErrorLog("Login - AutoEnterCompany", ex);
                error = true;
                message = ex.Message;
            }

            if (error)
            {
                await DesktopClient.ShowMessageBoxAsync(Title + " Error", message);
            }
        }
        public void CompanyProceed()
        {
            CompanyProceedAsync();
        }

        /// <summary>
        /// The typed company must be in the user's profile (case-insensitive) and in the setup
        /// (exact match on the profile's code). For example, "abc" finds profile company "ABC", and
        /// the setup must then hold "ABC". Access is denied when external access is off or when the
        /// server logon fails.
        /// </summary>
        public async Task CompanyProceedAsync()
        {
            if (pressedCompany)
                return;

            pressedCompany = true;
            DesktopClient.Announce(true);
            var found = DeviceSettings.CurrentUser.WMSProfile.Companies.FirstOrDefault(c => c.ERPCode.ToUpper() == DesktopClient.activeTextBox.Text.ToUpper());

            if (found != null && DeviceSettings.Setup.Companies.Any(c => c.ERPCode == found.ERPCode))
            {
                if (found.ExternalAccessDenied)
                {
                    DesktopClient.PlayError();
                    await DesktopClient.ShowMessageBoxAsync("Invalid Company", "You must enable External Access in Sage for this Company before you can use it.");
                    pressedCompany = false;
                    return;
                }

                CurrentField.Value = DesktopClient.activeTextBox.Text;
                // The current company is taken from the setup entry, not from the profile entry
                // that matched.
                DeviceSettings.CurrentCompany = DeviceSettings.Setup.Companies.FirstOrDefault(c => c.ERPCode == found.ERPCode);
                DeviceSettings.DefaultSetup.CompanyCode = DeviceSettings.CurrentCompany.ERPCode;

                // If the server logon fails or the user declines to reassign, the whole login
                // starts again at the user ID.
                if (!await LogOnSageUserAsync())
                {
                    DesktopClient.PlayError();
                    SetInputToUserID();
                    pressedCompany = false;
                    return;
                }

                //remove picked data for this user.
                if (DeviceSettings.HasCleanUpPickedItems)
                {
                    CleanUpPickedData();
                }

                if(DeviceSettings.HasSkyLine2)
                {
                    DeviceSettings.DefaultWarehouseERPCode = string.Empty;
                }

                DesktopClient.LoginPerformed = true;
            }
            else
            {
                // No match: with no setup companies it reports a setup error. With the company in
                // the setup but not in the profile it reports missing access. In any other case it
                // opens the lookup.
                DesktopClient.PlayError();

                if (!DeviceSettings.Setup.Companies.Any())
                {
                    await DesktopClient.ShowMessageBoxAsync("Setup Error", "The server did not return any companies for use in this application.  Please make sure there are active warehouses in the portal for the desired companies, or contact the Evtetro Support department for assistance.");
                    pressedCompany = false;
                    return;
                }

                if (DeviceSettings.Setup.Companies.Any(c => c.ERPCode.ToUpper() == DesktopClient.activeTextBox.Text.ToUpper()))
                {
                    if (DeviceSettings.CurrentProfile.Companies.All(c => c.ERPCode.ToUpper() != DesktopClient.activeTextBox.Text.ToUpper()))
                    {
                        await DesktopClient.ShowMessageBoxAsync("Invalid Company", string.Format("Your profile does not allow you access to company '{0}'.  Please select a different one, or get your administrator to allow access.",DesktopClient.activeTextBox.Text.ToUpper()));
                        pressedCompany = false;
                        return;
                    }
                }
                CompanyLookup();
                pressedCompany = false;
                return;
            }
            DesktopClient.PlaySuccess();

            // No field is active while the application closes.
            CurrentField = null;

            // Clears the item caches so items loaded for an earlier company are not reused.
            ItemRepository.ItemLookupAll.Clear();
            ItemsAndAliasesRepository.Instance.Items.Clear();

            // Any positive setting turns the prefetch on. Required runs it without asking; any
            // other positive value asks first.
            if (DeviceSettings.CurrentProfile.AllowInventoryAliasItemPreFetch > 0)
            {
                var doIt = DeviceSettings.CurrentProfile.AllowInventoryAliasItemPreFetch == GenericOption.Required;

                if (!doIt)
                    doIt = await DesktopClient.ShowMessageBoxAsync("Prefetch Items", "Do you wish to pre-fetch the items and aliases now?", true) == DialogResult.Yes;

                if (doIt)
                {
                    // Not awaited, so the download runs on while the login finishes.
                    Task.Run(async () =>
                    {
                        var service = new ItemsService();
                        await service.DownloadItemsWithAliases(DeviceSettings.CurrentCompany.ERPCode);
                    });
                }
            }

            if (DeviceSettings.CurrentProfile.Warehouses != null &&
                DeviceSettings.CurrentProfile.Warehouses.Count > 0)
            {
                // Awaited, so multi-bin status is current before the login closes.
                await Task.Run(async () =>
                {
                    await GetUpdatedMultiBinStatusAsync();
                });
            }

            // If there is unsent data from an earlier session and the user agrees, the code locks
            // the launcher, posts a device log note without waiting, writes a local log, and
            // awaits SubmitAll.
            if (DeviceSettings.CurrentProfile.AllowPromptToSendDataOnLogOut)
            {
                var unPostedHistoryRecords = await GetUnPostedTransactionAsync();

                if (unPostedHistoryRecords.RecordList.Count > 0)
                {
                    if (await DesktopClient.ShowMessageBoxAsync("Confirmation", "You have collected data from a previous session that has not been sent to Sage. Would you like to send now?", true) == DialogResult.Yes)
                    {
                        DesktopClient.LockLauncherScreen("Please wait. Posting collected data..");
                        await Task.Run(async () =>
                        {
                            string strURL = $"Utilities/PostDeviceLogMessage?deviceId={DeviceSettings.DeviceId}&moduleName={"Login-CompanyProceedAsync"}";

                            string message = $"User pressed SEND ALL on Login!";

                            Task.Run(async () =>
                            {
                                await DesktopClient.PostJsonAsync<ResponseSet>(strURL, message);
                            });

                            LogWriterClass.WriteLog("Login", "User selected to Send all collected data on Login!", "");
                            await SubmitAll();
                        });
                    }
                }
            }
            // Sends the login and company setup to the server log in the background.
            Task.Run(async () =>
            {
                //Write company config file into Log server
                var companyDetails = DeviceSettings.Setup.ToString();
                await DesktopClient.SendDeviceLogToServer("Login", $"Logged in as {DeviceSettings.CurrentUser}\n{companyDetails}");
            });
            Task.Run(async () =>
            {
                // The server's hub; where the setup syncs the device, its tables are brought up to date at each login.
                if (await DesktopClient.Hub.Connect() && GlobalProgramSettings.Settings.Default.EnableSync100)
                    MessagingCenter.Send(new Evtetro.WMS.Sync.Messages.StartForgroundSyncMessage(), "StartForgroundSyncMessage");
            });

            // The Launcher entry is expected to exist; Init keeps it when it removes the other
            // applications.
            var launcher = DesktopClient.Applications["Launcher"];

            if (launcher is LauncherApplication launcher2)
            {
                launcher2.ShowSubmit();
            }

            // Empties the active box so the company code does not carry into the next screen.
            if (DesktopClient.activeTextBox != null)
                DesktopClient.activeTextBox.Text = string.Empty;

            await DesktopClient.CloseCurrentApplicationAsync();
            pressedCompany = false;
        }

        public void CompanyLookup()
        {
            CompanyLookupAsync();
        }

        public async Task CompanyLookupAsync()
        {
            // Lookup entries pair each profile company's uppercased code with CompanyDescription's
            // text and are shown sorted.
            var items = DeviceSettings.CurrentUser.WMSProfile.Companies.Select(s =>
                                             new Groupings<string, string>(s.ERPCode.ToUpper(), CompanyDescription(s))).ToList().ToSortedBindingList();

            Groupings<string, string> selected = await DesktopClient.ShowLookupAsync<Groupings<string, string>>("Company Lookup", null, items);

            // A choice counts only if its code exactly matches a setup company; the code then runs
            // the same company step as pressing Enter.
            if (selected != null && DeviceSettings.Setup.Companies.Any(c => c.ERPCode == selected.Code))
            {
                DeviceSettings.CurrentCompany = DeviceSettings.Setup.Companies.FirstOrDefault(c => c.ERPCode == selected.Code);
                CurrentField.Value = DeviceSettings.CurrentCompany.CompanyCode.NullToEmptyString();
                DesktopClient.SetInputText(DeviceSettings.CurrentCompany.CompanyCode.NullToEmptyString());
                CompanyProceed();
            }
        }

        /// <summary>
        /// A company with external access denied shows a notice instead of its name, so the user
        /// can see why choosing it will fail.
        /// </summary>
        private string CompanyDescription(Company company)
        {
            if (company.ExternalAccessDenied)
            {
                return "**External Access Disabled in Sage**";
            }
            return company.Name;
        }

        /// <summary>
        /// Sets the flag to false first, so a null response or an exception leaves multi-bin off.
        /// The method returns true on every path.
        /// </summary>
        public async Task<bool> GetMultiBinSetup4Company()
        {
            DeviceSettings.CurrentCompanyUseMultiBin = false;
            try
            {
                var response = await DesktopClient.GetJsonAsync<ResponseSet>($"WavePick/UseMultiBin?companyCode2={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}", "Please wait. Verifying Multi-Bin option...");

                if (response != null)
                {
                    DeviceSettings.CurrentCompanyUseMultiBin = response.BooleanValue;
                }
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Returns false on a null response, a failed response or an exception, each with a
        /// message. A successful response with an empty StringValue returns true. Non-empty text is
        /// shown as a yes/no warning: yes returns the result of ReassignUserDeviceAsync, no returns
        /// false.
        /// </summary>
        public async Task<bool> LogOnSageUserAsync()
        {
            var bResult = false;

            try
            {
                var response2 = await DesktopClient.GetJsonAsync<ResponseSet>($"WMSLogin/LogonSageUser?deviceID={DeviceSettings.DeviceId.ToUrlFriendly()}&userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}", "Please wait. Login to SAGE...");

                var response = response2;

                if (response != null)
                {
                    var bResponse = response.BooleanValue;
                }
                else
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while login to SAGE.");

                    return bResult;
                }

                if (!response.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error", $"The server returned this message while login to SAGE:\n{response.ErrorDescription}");

                    return bResult;
                }
                else if (response.StringValue != string.Empty)
                {
                    if (response.StringValue.Contains("This Sage User is already logged on Device"))
                    {
                        // Removes "-" plus the customer code from each device key and looks for
                        // the rest in the message. For example, with customer code "CUST", key
                        // "D1-CUST" becomes "D1", and "D1" in the text is then replaced by that
                        // device's quoted name.
                        var device = DeviceSettings.Setup.Devices.FirstOrDefault(d => response.StringValue.Contains(d.DeviceKey.Replace($"-{DeviceSettings.Setup.CustomerCode}", "")));

                        if (device != null && !device.DeviceName.IsNullOrEmpty())
                        {
                            response.StringValue = response.StringValue.Replace(device.DeviceKey.Replace($"-{DeviceSettings.Setup.CustomerCode}", ""), device.DeviceName.PadSingleQuotes());
                        }
                    }

                    if (await DesktopClient.ShowMessageBoxAsync("Warning", $"{response.StringValue}", true) == DialogResult.Yes)
                    {
                        bResult = await ReassignUserDeviceAsync();
                    }
                }
                else
                {
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", $"Trapped this error while trying to log user in on Sage: \n{ex.Message}");
            }
            return bResult;
        }

        /// <summary>
        /// Moves the user's server logon to this device. It returns true only for a non-null
        /// response with BooleanValue true; a null or failed response shows a message first, and an
        /// exception returns false without one.
        /// </summary>
        public async Task<bool> ReassignUserDeviceAsync()
        {
            var bResult = false;

            try
            {
                var response = await DesktopClient.GetJsonAsync<ResponseSet>($"WMSLogin/ReassignUserDevice?deviceID={DeviceSettings.DeviceId}&userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode2={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}");

                if (response != null)
                {
                    var bResponse = response.BooleanValue;
                }
                else
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while updating user login.");

                    return bResult;
                }

                if (!response.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Error", $"The server returned this message while updating user login:\n{response.ErrorDescription}");

                    return bResult;
                }
                else
                {
                    bResult = true;
                }
            }
            catch (Exception ex) { }
            return bResult;
        }

        /// <summary>
        /// Sends the clean-up request on a background task that is not awaited, so the company step
        /// does not wait for it.
        /// </summary>
        private void CleanUpPickedData()
        {
            try
            {
                Task.Run(async () =>
                {
                    var proceedMessage = await DesktopClient.GetJsonResponseAsync($"Utilities/CleanUpPickedData?companyCode={DeviceSettings.CurrentCompanyCode}", "", false);

                    if (proceedMessage != null && proceedMessage.BooleanValue)
                    {
                        LogWriterClass.WriteLog("Login - CleanUpPickedData", $"Error has occured: {proceedMessage.ErrorDescription}", "");
                    }
                });

            }
            catch (Exception e3)
            {
                LogWriterClass.WriteLog("Login - CleanUpPickedData", $"Error raised: {e3.Message}", "");
            }
        }

        /// <summary>
        /// Opens the sync log form on top of the current page.
        /// </summary>
        public void ShowSyncLog()
        {
            Navigation.PushAsync(new SyncForm());
        }

        public void WipeSync()
        {
            WipeSyncAsync();
        }

        public async Task WipeSyncAsync()
        {

        }

        /// <summary>
        /// Unsubscribes from server status, resets and re-enables the server check, then clears the
        /// company guard and focuses the company field again.
        /// </summary>
        private void UpdaterOnEvtetroApplicationClosing(object sender, CancelEventArgs cancelEventArgs)
        {
            DesktopClient.CheckForServer.eventServerStatus -= CheckForServer_eventServerStatus;
            DesktopClient.CheckForServer.ResetUpdateCheck();
            DesktopClient.CheckForServer.EnableCheckForServer();
            

            pressedCompany = false;
            CurrentField = GetField("Company");
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Shows a loading dialog and listens for server status, waits 20 seconds, then polls every
        /// 5 seconds. After 11 polls (about 55 seconds) it asks whether an update is still in
        /// progress and stops if not; otherwise it keeps waiting until the status handler sets
        /// _isConnected.
        /// </summary>
        private async Task WaitForUpdate()
        {
            _isConnected = false;

            var msg = @"Waiting for server update.....Please wait";

            await DesktopClient.SpeakTextAsync(msg.NullToEmptyString());
            Resolver.Resolve<IUserDialogs>().ShowLoading(msg.NullToEmptyString());

            _sawOffline = false;
            // Subscribes before the update check is set, so status events from that check reach
            // the handler.
            DesktopClient.CheckForServer.eventServerStatus += CheckForServer_eventServerStatus;
            DesktopClient.CheckForServer.SetForUpdateCheck();
            await Task.Delay(20000);
            var test = 0;

            while (!_isConnected)
            {
                await Task.Delay(5000);
                test++;

                if (test > 10)
                {
                    test = 0;
                    var updating = await DesktopClient.CheckForUpdateTriggered();
                    if (!updating.BooleanValue)
                    {
                        _isConnected = true;
                    }
                }
            }

            DesktopClient.UnlockScreen();
        }

        private void CheckForServer_eventServerStatus(object o, CheckForServerEventArgs e)
        {
            // && binds tighter than ||, so the wait ends either on a connected report after an
            // offline one, or on a changed client version alone, even while offline.
            if (e.IsConnected && _sawOffline || _currentVersion != DesktopClient.ConnectItVersion())
            {
                DesktopClient.CheckForServer.eventServerStatus -= CheckForServer_eventServerStatus;
                _isConnected = true;
            }
            else if (!e.IsConnected)
            {
                _sawOffline = true;
            }
        }
    }
}
