/*
 * Handles the main page's startup and its connection state. Init loads the settings file, or
 * creates it if missing, and copies the server, port, device id, demo mode and theme into the
 * shared client and device settings. It then makes the launcher the current application, builds
 * the home grid and subscribes to server-status, setup-completed and application-mode events.
 * Last, it asks the server for the device's authorization status. SetServerStatus turns a status
 * text into the header's connection state and, on a new connection with no setup, requests the
 * setup. OnSetupCompleted reacts when that request finishes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Threading.Tasks;
using System.Timers;
using Android.OS;
using Android.Speech.Tts;
using Android.Text;
using Acr.UserDialogs;
using Android.Views;
using Android.Widget;
using AndroidDataManSDK.V2;
using Newtonsoft.Json;
using Plugin.Vibrate;
using Evtetro.BarCodes;
using Evtetro.Common;
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Honeywell;
using Evtetro.WMS.Desktop.HotNotifications;
using Evtetro.WMS.Desktop.Interfaces;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinShortcutBadger;
using Color = Xamarin.Forms.Color;
using Image = Xamarin.Forms.Image;
using Point = Xamarin.Forms.Point;
using Rectangle = Xamarin.Forms.Rectangle;
using static Evtetro.WMS.Desktop.ExtensionMethod;

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm : ContentPage, ISynchronizeInvoke
    {
        private async Task Init()
        {
            // When there is no settings file, the loaded settings get an empty server and port
            // 50000 and are saved, so the next start takes the else branch.
            if (!System.IO.File.Exists(GlobalProgramSettings.Settings.FullFileName))
            {
                GlobalProgramSettings.Settings = ClsSettings.Load();
                GlobalProgramSettings.Settings.Default.Server = "";
                GlobalProgramSettings.Settings.Default.Port = "50000";
                GlobalProgramSettings.Settings.Save();
            }
            else
            {
                GlobalProgramSettings.Settings = ClsSettings.Load();
            }

            _readString = "Main Menu";
            DesktopClient.SpeakTextAsync("Welcom to the Evtetro Warehouse 100 application",true);

            // Batch mode switch for the page; pressing it runs ToggleBatchMode.
            _batch = new FieldAction("IsLiveMode", Properties.Resources.Batchmode_Off);
            _batch.doAction += ToggleBatchMode;

            DesktopClient.Settings["DeviceId"] = MainForm.DeviceIdNoName;
            System.Console.WriteLine("DeviceId: {0}", MainForm.DeviceIdNoName);

            DesktopClient.Settings["Server"] = GlobalProgramSettings.Settings.Default.Server;
            DesktopClient.Settings["Port"] = GlobalProgramSettings.Settings.Default.Port;
            
            DesktopClient.AppHeaderModel.DemoMode = DesktopClient.DemoMode = GlobalProgramSettings.Settings.Default.DemoMode;
            DeviceSettings.DeviceId = MainForm.DeviceIdNoName;
            DeviceSettings.DefaultSetup.WebAddress = GlobalProgramSettings.Settings.Default.Server;
            DeviceSettings.DefaultSetup.Port = GlobalProgramSettings.Settings.Default.Port;
            DesktopClient.UseWhiteTheme = GlobalProgramSettings.Settings.Default.UseWhiteTheme;
            DesktopClient.Settings["ShowKeyboard"] = GlobalProgramSettings.Settings.Default.ShowKeyboard.ToString();
            DesktopClient.Settings["ConnectIt"] = @"Unknown";

            // RegisterApps runs only when "Launcher" is not yet registered, so running Init again
            // does not register it twice; the lookup below needs the key to exist.
            if (!DesktopClient.Applications.ContainsKey("Launcher"))
            {
                RegisterApps("Launcher");
            }

            DesktopClient.CurrentApplication = DesktopClient.Applications["Launcher"];

            DesktopClient.CurrentApplication.Init();

            // The launcher goes onto AppDeck, the stack of open applications.
            DesktopClient.AppDeck.Push(DesktopClient.CurrentApplication);

            await UpdateApplicationViewAsync("");
            
            _homeGrid = this.CreateContentGrid(true);  

            var _headerGrid = this.CreateHeaderGrid();

            _backgroundImage = new Image {Source = LOGO};
            AutomationProperties.SetName(_backgroundImage, "Welcome to Warehouse 100.  Please log in");
            this.BindingContext = DesktopClient.AppHeaderModel;

            _toolbar = this.CreateToolBar();

            // The header goes in row 0, the logo in row 2, the info bar in row 3 and the toolbar
            // in row 4; row 1 gets nothing here.
            _homeGrid.Children.Add(_headerGrid, 0, 0);
            _homeGrid.Children.Add(_backgroundImage, 0, 2);
            _homeGrid.Children.Add(this.CreateInfoBar(), 0, 3);
            _homeGrid.Children.Add(_toolbar,0,4);
            Content = _homeGrid;
            UpdateToolbar();
            Padding = DesktopClient.ScreenPadding;
            // The status handler is attached before the server check is switched on, so the first
            // status report reaches ServerStatusChanged.
            DesktopClient.CheckForServer.eventServerStatus += ServerStatusChanged;
            DesktopClient.CheckForServer.EnableCheckForServer();
            DeviceSettings.SetupCompleted += OnSetupCompleted;
            // Removing the handler before adding it keeps a single ApplicationModeChanged
            // subscription even if Init runs more than once.
            DesktopClient.AppHeaderModel.ApplicationModeListener -= ApplicationModeChanged;
            DesktopClient.AppHeaderModel.ApplicationModeListener += ApplicationModeChanged;
            ResponseSet resp = await new PingService().GetDeviceAuthStatusAsync();

            // A null response skips the unauthorized branch. If the error description contains
            // "unauthorized" in any case, the header is set to NotAuthorized. Otherwise the setup
            // is fetched only when a server is set and is not local: "localhost:50000" becomes
            // "LOCALHOST:50000", which matches, so no fetch starts.
            if (resp != null && resp.ErrorDescription.ToLower().Contains("unauthorized"))
            {
                await SetServerStatus("unauthorized");
            }
            else
            {
                if (!string.IsNullOrEmpty(GlobalProgramSettings.Settings.Default.Server) && !NullToEmptyString(GlobalProgramSettings.Settings.Default.Server).ToUpper().ContainsOrStartsWith("LOCALHOST"))
                {

                    // The task is not awaited, so Init returns before the setup arrives; the
                    // result comes back through the SetupCompleted event.
                    System.Threading.Tasks.Task.Run(async () =>
                    {
                        await DeviceSettings.GetWMSSetup();
                    });
                }
            }
        }

        private async Task SetServerStatus(string message)
        {
            // lastStatus keeps the raw message even when batch mode decides what the header shows.
            lastStatus = message;
            // Outside live mode the header shows BatchMode whatever the message says.
            if (!DesktopClient.AppHeaderModel.IsLiveMode)
            {
                DesktopClient.AppHeaderModel.Connected = ApplicationHeaderModel.ConnectionStatus.BatchMode;

                return;
            }
            // The checks are case-insensitive substring matches tried in order: connected,
            // unauthorized, searching. The first match wins, and anything else counts as not
            // connected.
            if (message.ToLower().Contains("connected"))
            {
                // check if we are just getting reconnected to the server
                if (DesktopClient.AppHeaderModel.Connected != ApplicationHeaderModel.ConnectionStatus.Connected)
                {
                    // check if we have to get the device settings from the server
                    if (DeviceSettings.Setup == null || DeviceSettings.Setup.IsEmpty)
                    {
                        // Unsubscribing before subscribing keeps OnSetupCompleted from running
                        // twice for one completion. GetWMSSetup is not awaited, so the toolbar is
                        // updated before the setup arrives.
                        DeviceSettings.SetupCompleted -= OnSetupCompleted;
                        DeviceSettings.SetupCompleted += OnSetupCompleted;
                        DeviceSettings.GetWMSSetup();
                        UpdateToolbar();
                    }
                }
                // The state is set only after the check above, because that check compares against
                // the previous state to detect a reconnection.
                DesktopClient.AppHeaderModel.Connected = ApplicationHeaderModel.ConnectionStatus.Connected;
                return;
            }

            if (message.ToLower().Contains("unauthorized"))
            {
                DesktopClient.AppHeaderModel.Connected = ApplicationHeaderModel.ConnectionStatus.NotAuthorized;
                return;
            }

            if (message.ToLower().Contains("searching"))
            {
                DesktopClient.AppHeaderModel.Connected = ApplicationHeaderModel.ConnectionStatus.Searching;
                return;
            }

            // assume not connected
            DesktopClient.AppHeaderModel.Connected = ApplicationHeaderModel.ConnectionStatus.NotConnected;
        }

        /// <summary>
        /// Delegate that gets called when the setup is retrieved from the server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnSetupCompleted(object sender, SetupCompletedEventArgs e)
        {
            // update the toobar 
            this.UpdateToolbar();
            // if the setup was successful let the user know they can login
            if (e.result)
            {
                // The login handler is attached each time a setup succeeds.
                DesktopClient.OnLoginPerformed += OnLoginPerformed;
                await Task.Run(async () =>
                {
                    await DesktopClient.SpeakTextAsync("You may now log into the application.");
                });
            }
            // if unsuccessful and a message should be shown, show it
            else if (!e.dontwarn)
            {
                // The error message is shown on the UI thread, because the setup can be requested
                // from the background task started in Init.
                Device.BeginInvokeOnMainThread(ShowSetupErrorsDuringStartupMessage);
            }

        }
    }

}
