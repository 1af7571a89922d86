/*
 * Runs the launcher home page. It keeps the shared registry of named sub-applications in
 * DesktopClient.Applications, rebuilds a toolbar of tappable images from the current application's
 * actions, switches between live and batch mode, and pushes sub-applications onto the navigation
 * stack. The public constructor reaches UpdateToolbar through Setup and BeginLaunch.
 * RunApplication stacks the previous application on DesktopClient.AppDeck, initialises the new one
 * and pushes it as a page. Login fills the shared header model, hooks logout, shows the home
 * screen and starts an update check, which reports through a toast and a notification. Most state
 * is shared through the static DesktopClient and DeviceSettings rather than held here.
 */
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidDataManSDK.V2;
using Com.Honeywell.Aidc;
using Newtonsoft.Json;
using Evtetro.Common;
using Evtetro.WMS.Desktop.Activities;
using Evtetro.WMS.Desktop.Annotations;
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.Models;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Sync.Background;
using Evtetro.WMS.Sync.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Color = Xamarin.Forms.Color;
using Button = Xamarin.Forms.Button;

#region Using Directives

using Application = Android.App.Application;
using Debug = System.Diagnostics.Debug;

#endregion

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm : ContentPage, ISynchronizeInvoke
    {
        private int _lastButton;
        /// <summary>
        /// Grid that holds the home buttons; logout takes it out of _homeGrid.
        /// </summary>
        protected Grid _grid;
        /// <summary>
        /// Outer layout; on logout it shows _backgroundImage in column 0, row 2 in place of _grid.
        /// </summary>
        private Grid _homeGrid;
        /// <summary>
        /// Container for the toolbar images; UpdateToolbar does nothing while this is null.
        /// </summary>
        private StackLayout _toolbar;
        public ToolbarItem _connected;
        /// <summary>
        /// Holds the latest message from the server check; it starts as "offline" until the first
        /// CheckForServer event arrives.
        /// </summary>
        private string _serverStatus = "offline";
        public BasicList panelApplication = new BasicList();
        private Image _backgroundImage;
        /// <summary>
        /// Batch-mode switch action; UpdateToolbar swaps its image to match the mode and adds it
        /// only on the launcher.
        /// </summary>
        private FieldAction _batch;
        private string _readString = "";
        /// <summary>
        /// Small text on phones and Medium on other devices, measured for a Label.
        /// </summary>
        protected double GridButtonFontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label));
        private EvtetroImageButton ButtonMessaging;
        private EvtetroImageButton ButtonPicking;
        private EvtetroImageButton ButtonQuickPicking;
        private EvtetroImageButton ButtonAdvanced;
        private EvtetroImageButton ButtonShipping;
        private EvtetroImageButton ButtonReceiving;
        private EvtetroImageButton ButtonPhysicalCount;
        private XLabs.Forms.Controls.ImageButton _enterbutton;
        private Button _HideButton;
        /// <summary>
        /// Rebuilt on every toolbar update, so it always refers to the login image currently shown.
        /// </summary>
        private Image _loginButton;
        /// <summary>
        /// Starts hidden and stopped; UpdateToolbar replaces it with a visible, running indicator
        /// when no users are set up.
        /// </summary>
        private ActivityIndicator _loginActivity = new ActivityIndicator
        {
            Color = Color.Accent,
            IsRunning = false,
            IsVisible = false
        };
        /// <summary>
        /// Status text that ToggleBatchModeAsync passes back to SetServerStatus when entering batch
        /// mode.
        /// </summary>
        string lastStatus = string.Empty;
        readonly object _sync;
        bool _isLandscape;

        DesktopClient _client = DesktopClient.Instance;

        /// <summary>
        /// Chains to the protected constructor first, so Title and the back-button text are set
        /// before Setup builds the toolbar.
        /// </summary>
        public MainForm() : this(TITLE)
        {
            Setup();

            Padding = DesktopClient.ScreenPadding;
        }

        /// <summary>
        /// Sets only the title, padding and back-button text; it does not call Setup, so the caller
        /// must build the toolbar.
        /// </summary>
        protected MainForm(string title)
        {
            Title = title;
            Padding = DesktopClient.ScreenPadding;

            // An empty back-button title makes pages pushed from here show the back arrow without
            // text.
            NavigationPage.SetBackButtonTitle(this, "");
        }

        /// <summary>
        /// Removes every registered application except Launcher, Settings and Login, one per pass.
        /// Each pass scans the dictionary again because removing entries while enumerating it would
        /// throw. Example: with Launcher, Receiving and Shipping registered, two passes leave only
        /// Launcher. The method returns true in every case.
        /// </summary>
        public bool ResetRegisteredApps()
        {
            while (DesktopClient.Applications.Any(a => a.Key != "Launcher" && a.Key != "Settings" && a.Key != "Login"))
            {
                KeyValuePair<string, EvtetroApplication> foundOne = DesktopClient.Applications.FirstOrDefault(a => a.Key != "Launcher" && a.Key != "Settings" && a.Key != "Login");
                // A default KeyValuePair has a null Key, which is what FirstOrDefault returns when
                // nothing matches.
                if (foundOne.Key != null)
                {
                    DesktopClient.Applications.Remove(foundOne.Key);
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a fresh instance for the key only when the key is absent, so a repeated call keeps
        /// the first instance. Keys that no case matches are ignored and leave the registry
        /// unchanged.
        /// </summary>
        public void RegisterApps(string key)
        {
            if (!DesktopClient.Applications.ContainsKey(key))
            {
                switch (key)
                {
                    case "Launcher":
                        DesktopClient.Applications.Add("Launcher", new LauncherApplication());
                        break;
                    case "Login":
                        DesktopClient.Applications.Add("Login", new LoginApplication());
                        break;
                    case "Settings":
                        DesktopClient.Applications.Add("Settings", new SettingsApplication());
                        break;
                    case "Receiving":
                        // The dictionary key is what callers look up, and here it differs from the
                        // type created, so lookups must use the key.
                        DesktopClient.Applications.Add("Receiving", new PurchaseOrderApplication());
                        break;
                    case "InventoryReceipt":
                        DesktopClient.Applications.Add("InventoryReceipt", new InventoryReceiptApplication());
                        break;
                    case "Transfers":
                        DesktopClient.Applications.Add("Transfers", new TransfersApplication());
                        break;
                    case "ItemAlias":
                        DesktopClient.Applications.Add("ItemAlias", new ItemAliasApplication());
                        break;
                    case "PhysicalCount":
                        DesktopClient.Applications.Add("PhysicalCount", new PhysicalCountApplication());
                        break;
                    case "Invoicing":
                        DesktopClient.Applications.Add("Invoicing", new InvoicingApplication());
                        break;
                    case "Shipping":
                        DesktopClient.Applications.Add("Shipping", new ShippingApplication());
                        break;
                    case "Inquiry":
                        DesktopClient.Applications.Add("Inquiry", new ItemBinPalletInquiry());
                        break;
                    case "PhysicalCountReview":
                        DesktopClient.Applications.Add("PhysicalCountReview", new PhysicalCountReviewApplication());
                        break;
                    case "InventoryReceiptReview":
                        DesktopClient.Applications.Add("InventoryReceiptReview", new InventoryReceiptReviewApplication());
                        break;
                    case "PurchaseOrderReview":
                        DesktopClient.Applications.Add("PurchaseOrderReview", new PurchaseOrderReviewApplication());
                        break;
                    case "TransfersReview":
                        DesktopClient.Applications.Add("TransfersReview", new TransfersReviewApplication());
                        break;
                    case "InvoicingReview":
                        DesktopClient.Applications.Add("InvoicingReview", new InvoicingReviewApplication());
                        break;
                    case "ShippingReview":
                        DesktopClient.Applications.Add("ShippingReview", new ShippingReviewApplication());
                        break;
                    case "QuickPicking":
                        // When the profile does not allow quick picking, nothing is added, so the
                        // key stays absent and a later call checks the profile again.
                        if (DeviceSettings.CurrentProfile.AllowSalesOrderPickingQuickPicking)
                        {
                            DesktopClient.Applications.Add("QuickPicking", new Activities.QuickPickingApplication());
                        };
                        break;
                    case "QuickPickingReview":
                        DesktopClient.Applications.Add("QuickPickingReview", new QuickPickingReviewApplication());
                        break;
                    case "PrintPrepare":
                        DesktopClient.Applications.Add("PrintPrepare", new PrintPrepareApplication());
                        break;
                }
            }
        }

        #region Launch Android-specific Setup

        /// <summary>
        /// Setup returns without waiting on the task that BeginLaunch returns.
        /// </summary>
        public void Setup()
        {
            BeginLaunch();
        }

        #endregion

        #region BeginLaunch

        /// <summary>
        /// Method for setting all settings and adding buttons to the first page of the app.
        /// </summary>
        public async Task BeginLaunch()
        {
            // The launch step consists of rebuilding the toolbar.
            UpdateToolbar();
        }
        #endregion

        #region UpdateToolbar
        /// <summary>
        /// Clears the toolbar and rebuilds it from the current application's actions in reverse
        /// order. Login and Submit get special handling, and every other action becomes a tappable
        /// image.
        /// </summary>
        public void UpdateToolbar()
        {
            // The whole rebuild is handed as a delegate to SafeInvokeV on DesktopClient.Form; the
            // body works on this page's fields.
            DesktopClient.Form.SafeInvokeV<MainForm>(f =>
            {
                if (_toolbar == null)
                {
                    return;
                }
                // get rid of them.
                if (_toolbar != null)
                {
                    // Removes children from the front one at a time until the toolbar is empty.
                    while (_toolbar.Children.Count > 0)
                    {
                        _toolbar.Children.RemoveAt(0);
                    }
                }
                // add them back, and on the launcher the batch mode switch when the setup allows offline mode.
                var actions = DesktopClient.CurrentApplication.Actions.FastReverse().ToList();
                // The batch switch is added after the application's own actions, so it appears
                // last. It is added only on the launcher, and only when offline mode or Sync100 is
                // enabled.
                if (DesktopClient.CurrentApplication.Key == "Launcher" &&
                    (GlobalProgramSettings.Settings.Default.UseOfflineMode || GlobalProgramSettings.Settings.Default.EnableSync100))
                {
                    // Shows the Off image while live and the On image while in batch mode.
                    _batch.Background = DesktopClient.AppHeaderModel.IsLiveMode ? Properties.Resources.Batchmode_Off : Properties.Resources.Batchmode_On;
                    actions.Add(_batch);
                }
                foreach (FieldAction action in actions)
                {
                    // Each action gets its own image built from the action's background source.
                    Image button = new Image {Source = action.Background.Source, Aspect = Aspect.AspectFit};
                    button.HorizontalOptions = LayoutOptions.FillAndExpand;

                    // Login is built separately so it can look disabled, or be replaced by a
                    // spinner, when the setup has no users.
                    if (action.Name == "Login")
                    {
                        //Setup won't allow login without users.
                        Grid ButtonFrame = new Grid
                        {
                            ColumnDefinitions =
                            {
                                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                                new ColumnDefinition {Width = 20}
                            },
                            ColumnSpacing = 0,
                            RowDefinitions =
                            {
                                new RowDefinition {Height = new GridLength(1, GridUnitType.Star)}
                            }
                        };
                        _loginButton = new Image { Source = action.Background.Source, Aspect = Aspect.AspectFit };
                        _loginButton.HorizontalOptions = LayoutOptions.FillAndExpand;
                        AutomationProperties.SetIsInAccessibleTree(_loginButton, true);
                        AutomationProperties.SetName(_loginButton, "Log In Button");
                        Console.WriteLine("Login button Users: {0} ", DeviceSettings.Setup.Users == null ? -1 : DeviceSettings.Setup.Users.Count);
                        // With no users, the button gets the disabled image and no tap recognizer,
                        // so tapping it does nothing.
                        if ((DeviceSettings.Setup.Users == null || DeviceSettings.Setup.Users.Count == 0))
                        {
                            Console.WriteLine("Disabling the Login button");
                            // This makes the button look disabled.
                            _loginButton.Source = ImageSource.FromFile("Login_disabled.png");
                            AutomationProperties.SetName(_loginButton, "Log In Button, Disabled");
                            // Add the "working indicator" while checking for server in login button position
                            double activityScale = 2;
                            // The spinner is drawn at twice its size on other platforms and at 1.5
                            // times on Android.
                            if (Device.RuntimePlatform == Device.Android) {
                                activityScale = 1.5;
                            }
                            _loginActivity = new ActivityIndicator
                            {
                                Color = Color.Accent,
                                IsRunning = true,
                                IsVisible = true,
                                Scale = activityScale
                            };
                            AutomationProperties.SetIsInAccessibleTree(this._loginButton, true);
                            AutomationProperties.SetName(this._loginActivity, "Busy checking for server indicator");

                            // While setup is still loading, the spinner sits in the star-width
                            // column of a grid with a 20-unit right column, in place of the
                            // button. Otherwise the disabled image is shown.
                            if (DeviceSettings.SetupIsBusy)
                            {
                                ButtonFrame.Children.Add(_loginActivity, 0, 0); // Column, Row
                                _toolbar.Children.Add(ButtonFrame);
                            }
                            else
                            {
                                _toolbar.Children.Add(_loginButton);
                            }
                            
                        }
                        else
                        {
                            // When users exist, the enabled image is shown and a single tap runs
                            // the login action.
                            _loginButton.Source = ImageSource.FromFile("Login.png");
                            AutomationProperties.SetName(_loginButton, "Log In Button, Enabled");

                            _loginButton.GestureRecognizers.Add(new TapGestureRecognizer
                            {
                                Command = new Command(() => action.doAction()),
                                NumberOfTapsRequired = 1
                            });
                            _toolbar.Children.Add(_loginButton);
                        }
                        // Skips the general tap wiring below, so the login image never gets a
                        // second recognizer.
                        continue;
                    }
                    else if (action.Name == "Submit" && (
                        (DeviceSettings.Setup.Users == null || DeviceSettings.Setup.Users.Count == 0)
                        || String.IsNullOrEmpty(DeviceSettings.CurrentUser.ERPCode)))
                    {
                        // Submit is left out when there are no users or the current user has no
                        // ERP code; continue skips adding it.
                        button.Source = null;
                        continue;
                    }

                    // A foreach variable is fresh on each pass in C#, so every image's command
                    // runs its own action.
                    button.GestureRecognizers.Add(new TapGestureRecognizer
                    {
                        Command = new Command(() => action.doAction()),
                        NumberOfTapsRequired = 1
                    });
                    // Only images that still have a source are added to the toolbar.
                    if (button.Source != null && _toolbar != null)
                    {
                        AutomationProperties.SetIsInAccessibleTree(button, true);
                        AutomationProperties.SetName(button, $"{action.Name} button");
                        _toolbar.Children.Add(button);
                    }
                }
            });
        }
        #endregion

        #region OnBackButtonPressed
        /// <summary>
        /// Method for overriding the Back Button on the Android Device, which closes the app.
        /// </summary>
        /// <returns>The back button pressed.</returns>
        protected override bool OnBackButtonPressed()
        {
            // Closes the application, then returns false, which leaves the back press unhandled so
            // the default back behaviour also runs.
            CloseApplication();
            return false;
        }
        #endregion

        #region Bay label Message handling
        private void ApplicationModeChanged(object sender, ApplicationModeEventArgs e)
        {
            // Starts the async handler without awaiting it, so the event handler can keep its void
            // signature.
            ApplicationModeChangedAsync(sender, e);
        }
        private async Task ApplicationModeChangedAsync(object sender, ApplicationModeEventArgs e)
        {
            // Batch mode: the device's tables are brought up to date; live again: what was collected meanwhile goes to the server.
            if (!e.IsLiveMode)
            {
                // Subscribers must listen on this exact string key to receive the message.
                MessagingCenter.Send(new StartForgroundSyncMessage(), "StartForgroundSyncMessage");
                return;
            }
            await DroidSyncTaskService.UploadCollectedDataAsync(false);
        }
        #endregion

        #region ToggleBatchModel - Batch Test
        /// <summary>
        /// Method for handling the Batch Button being pressed.
        /// </summary>
        private void ToggleBatchMode()
        {
            // Starts the toggle without awaiting it.
            ToggleBatchModeAsync();
        }

        /// <summary>
        /// Method for handling the Batch Button being pressed.
        /// </summary>
        private async Task ToggleBatchModeAsync()
        {
            // The mode is flipped first, so the check below tests the new mode. Example: live
            // (true) becomes false and takes the batch branch.
            DesktopClient.AppHeaderModel.IsLiveMode = !DesktopClient.AppHeaderModel.IsLiveMode;
            // changes from false to true, if false then show batch
            if (!DesktopClient.AppHeaderModel.IsLiveMode)
            {
                // Marks the header as being in batch mode before the server status is applied
                // again.
                DesktopClient.AppHeaderModel.Connected = Common.ApplicationHeaderModel.ConnectionStatus.BatchMode;
                // we will get a "batch mode" message when checking the server,  reset if was "batch mode"
                if (DeviceSettings.Setup.IsEmpty)
                {
                    // Awaited so that a setup exists before the status is applied again and the
                    // toolbar is rebuilt.
                    await DeviceSettings.GetWMSSetup(false, 90000, true);
                }
                // Applies the last known status again, now that the header is in batch mode.
                await SetServerStatus(lastStatus);
            }
            // Runs in both directions, so the switch image always matches the new mode.
            UpdateToolbar(); // Update toolbar button
        }
        #endregion

        #region SetButtonsForOffline
        /// <summary>
        /// Turns off the live-only buttons in batch mode and turns them back on when live. Picking
        /// also requires one of the profile's picking permissions. Nothing changes when no profile
        /// is loaded.
        /// </summary>
        private void SetButtonsForOffline()
        {
            try
            {
                if (DeviceSettings.CurrentProfile != null)
                {
                    this.ButtonPicking.Enabled = DesktopClient.AppHeaderModel.IsLiveMode && (DeviceSettings.CurrentProfile.AllowPickingActivities || DeviceSettings.CurrentProfile.AllowSalesOrderPickingWaveBatchActivities);
                    this.ButtonAdvanced.Enabled = DesktopClient.AppHeaderModel.IsLiveMode;
                    // Messaging and physical count are checked for null first. For the two buttons
                    // above, any exception goes to the empty catch, and buttons not yet set keep
                    // their previous state.
                    if (null != this.ButtonMessaging) { this.ButtonMessaging.Enabled = DesktopClient.AppHeaderModel.IsLiveMode; }
                    if (null != this.ButtonPhysicalCount) { this.ButtonPhysicalCount.Enabled = DesktopClient.AppHeaderModel.IsLiveMode; }
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region ServerStatusChanged
        bool isMessageShowing;
        bool isUnlocking;
        /// <summary>
        /// Stores the message, then applies it without awaiting SetServerStatus.
        /// </summary>
        private void ServerStatusChanged(object sender, CheckForServerEventArgs e)
        {
            _serverStatus = e.Message;
             SetServerStatus(e.Message);
        }
        #endregion

        #region SetServerStatus
        bool bStatusInCheck = false;

        #endregion

        #region ---------------------------------- [ SetupCompleted ] --------------------------------------

        protected async Task OnSetupCompletedAsync(object sender, SetupCompletedEventArgs e)
        {
            // Formats the completion result, user login and busy flag into a local string.
            string message = $"Setup completed, HasError:{e.HasError}, User:{DeviceSettings.CurrentUserLogin}, IsBusy:{DeviceSettings.SetupIsBusy}";
        }
        #endregion

        #region UserLogout
        /// <summary>
        /// Clears the user and company from the header, then swaps the home grid for the background
        /// image. Any exception from the swap is ignored.
        /// </summary>
        protected virtual void OnLogoutPerformed(object sender, EventArgs e)
        {
            DesktopClient.AppHeaderModel.UserId = string.Empty;
            DesktopClient.AppHeaderModel.CompanyCode = string.Empty;
            try
            {
                this._homeGrid.Children.Remove(this._grid);
                this._homeGrid.Children.Add(this._backgroundImage, 0, 2); // Column, Row
            }
            catch (Exception) { }

        }
        #endregion

        #region UserLogin
        protected virtual void OnLoginPerformed(object sender, EventArgs e)
        {
            // Removing before adding keeps exactly one subscription, however many times login
            // happens.
            DesktopClient.OnLogoutPerformed -= this.OnLogoutPerformed;
            DesktopClient.OnLogoutPerformed += this.OnLogoutPerformed;

            // The user is set only when a current user exists and the company only when a code is
            // present. Otherwise the header keeps the values that logout cleared.
            if (DeviceSettings.CurrentUser != null)
            {
                DesktopClient.AppHeaderModel.UserId = DeviceSettings.CurrentUser.ERPCode;
            }
            if (!String.IsNullOrEmpty(DeviceSettings.CurrentCompanyCode))
            {
                DesktopClient.AppHeaderModel.CompanyCode = DeviceSettings.CurrentCompanyCode;
            }
            // After the home screen is shown, the update check and import status start without
            // being awaited.
            this.ShowHomeAppScreen();

            this.CheckForNewCode();
            this.GetUserImportStatus(true, false);
        }

        /// <summary>
        /// Creates a new checker and subscribes SoftwareUpdateChecked to it before starting the
        /// check, so each call uses its own checker and subscription.
        /// </summary>
        public async Task CheckForNewCode()
        {
            CheckForUpdates softwareChecker = new CheckForUpdates();
            softwareChecker.eventSoftwareCheck += new SoftwareVersionUpdateAvailableEvent(SoftwareUpdateChecked);
            softwareChecker.CheckForNewerVersion(Xamarin.Forms.Forms.Context); 
        }

        /// <summary>
        /// Reports an available update as a toast and as a notification whose tap opens the
        /// update's file URL. Nothing happens when no update is available.
        /// </summary>
        public void SoftwareUpdateChecked(object IntentSender, CheckForNewVersionAsyncCompletedArgs e)
        {
            {
                if (e.IsAvailable)
                {
                    // prepare notification creation
                    var ctx = Xamarin.Forms.Forms.Context;
                    var uri = Android.Net.Uri.Parse(e.Version.FileUrl);
                    // A view intent on the URL opens it in whichever app handles that URI; the
                    // pending intent is one-shot.
                    Intent browserIntent = new Intent(Intent.ActionView, uri);

                    // The delimiter is the two characters backslash and n, not a newline. Example:
                    // the text "Fix A\nFix B", with a literal backslash, becomes " - Fix A\n - Fix
                    // B\n".
                    var delimitor = new String[]{"\\n"};
                    string whatsNew = string.Empty;
                    if (!String.IsNullOrEmpty(e.Version.WhatsNew))
                    {
                        // RemoveEmptyEntries drops empty pieces, such as the one after a trailing
                        // delimiter.
                        String[] parts = ExtensionMethod.NullToEmptyString(e.Version.WhatsNew).Split(delimitor, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in parts) { whatsNew += string.Format(" - {0}\n", s); }
                    }

                    // Make an immediate notice on screen
                    PendingIntent pendingIntent = PendingIntent.GetActivity(ctx, 0, browserIntent, PendingIntentFlags.OneShot);
                    // The short toast shows the version, the release date and the What's New list
                    // built above.
                    Android.Widget.Toast.MakeText(ctx, string.Format("Update available: {0}\n  Released: {1}\n  What's New:\n {2}", 
                                                                     e.Version.Version, e.Version.ReleaseDate, whatsNew), ToastLength.Short).Show();


                    // create a notification in the top drawer
                    var notificationBuilder = new Android.App.Notification.Builder(ctx)
                                                .SetAutoCancel (true)
                                                .SetContentTitle ("Evtetro Warehouse 100 Update")
                                                .SetContentText (String.Format ("Update available: {0}", e.Version.Version))
                                                .SetSmallIcon (2131165367)                                                    // icon
                                                .SetContentIntent (pendingIntent);

                // The expanded notification shows the short release date, then a What's New
                // heading and one line per piece of the same split.
                var inboxStyle = new Android.App.Notification.InboxStyle(); // collapsable notice section
                inboxStyle.AddLine(String.Format("Released: {0}",e.Version.ReleaseDate.ToShortDateString()));

                if (!String.IsNullOrEmpty(e.Version.WhatsNew))
                {
                    inboxStyle.AddLine(String.Format("What's New: "));
                    String[] parts = ExtensionMethod.NullToEmptyString(e.Version.WhatsNew).Split(delimitor, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in parts) { inboxStyle.AddLine(String.Format(" - {0}", s)); }
                }

                // The builder is set to cancel on tap, so the notification disappears once opened.
                notificationBuilder.SetStyle(inboxStyle);

                notificationBuilder.SetLargeIcon(BitmapFactory.DecodeResource(Application.Context.Resources, 2131492864));

                    var notification = notificationBuilder.Build();                               // notification item

                    var notificationManager = ctx.GetSystemService(Context.NotificationService) as Android.App.NotificationManager;
                    // The id is fixed, so a later update notice replaces this one instead of being
                    // added next to it.
                    notificationManager.Notify(47202, notification);                              // notification manager
                }
            }
        }       

        #endregion

        #region RunApplication
        /// <summary>
        /// Speaks the title, makes sure the key is registered, stacks the previous application
        /// unless resuming, initialises the new one, pushes it as a page, and then refreshes the
        /// view and signals that the form has loaded.
        /// </summary>
        public async Task RunApplication(EvtetroApplication application, bool resume = false, string firstValue="")
        {
            await DesktopClient.SpeakTextAsync(application.Title, true);
            // After registration, the dictionary holds the instance that RegisterApps creates,
            // while the instance passed in is the one that runs. A key that RegisterApps does not
            // know stays unregistered.
            if (!DesktopClient.Applications.ContainsKey(application.Key))
            {
                this.RegisterApps(application.Key);
            }
            // Example: with Launcher current, running Receiving pushes Launcher onto AppDeck. When
            // resuming, nothing is stacked.
            if ((DesktopClient.CurrentApplication != null) && !resume)
            {
                DesktopClient.AppDeck.Push(DesktopClient.CurrentApplication);
            }

            DesktopClient.CurrentApplication = application;

            if (!resume)
            {
                // Init runs only for a fresh start, so a resumed application keeps its state;
                // firstValue defaults to an empty string.
                await DesktopClient.CurrentApplication.Init(string.Empty, firstValue);
            }

            EvtetroApplication app = DesktopClient.CurrentApplication;

            DesktopClient.TrackEvent(DesktopClient.LogLevel.Minimum, $"Run Application '{app.Title}'", null);

            // A failed push is logged and tracked, and the method still refreshes the view and
            // calls FormLoadedAsync.
            try
            {
                NavigationPage.SetBackButtonTitle(this, "");
                await Navigation.PushAsync(app);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error pushing app {0}: {1}", DesktopClient.CurrentApplication.Key, ex.Message);
                DesktopClient.TrackError(ex, $"RunApplication({app.Key}, {resume}", $"at PushAsync({app.Key}");
            }
            await this.UpdateApplicationViewAsync();

            // FormLoadedAsync is called last, after the page has been pushed and the view
            // refreshed.
            await DesktopClient.CurrentApplication.FormLoadedAsync();
        }
        #endregion
        #region ---=== Configuration -------------------------------------------------------------------

        string _title;

        #endregion

    }
}
