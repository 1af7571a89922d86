/*
 * Hosts the app's navigation shell and routes device-level events into the shared DesktopClient
 * state. The constructor sets TLS rules, restores the persisted live-mode flag, wraps
 * DesktopClient.Form in a NavigationPage, and subscribes to navigation pops, scanner battery
 * updates, unhandled exceptions and "ScannerMessage" broadcasts. OnStart configures App Center
 * crash reporting, and OnSleep saves the live-mode flag that the constructor reads back on the
 * next launch. Each scan is logged to the server against the current application's sales order
 * when one exists, or as a device log otherwise. Popping an application page restores the previous
 * application from DesktopClient.AppDeck.
 */
using System;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Sync.Messages;
using System.Net;
using Evtetro.WMS.Dal.Services;

namespace Evtetro.WMS.Desktop
{
	public class App : Application
	{
        /// <summary>
        /// Captured after the bar colour is set in the constructor, so SetNavigationTint restores
        /// maroon rather than the platform default.
        /// </summary>
        Color defaultNavigationColor;
        Color reviewNavigationColor = Color.FromRgb(153, 204, 255);
        NavigationPage navi;

        public EventHandler<ScannerHardware.ScannerBatteryInfo> eventBatteryInfo;

        public App()
        {

            // Process-wide callback that accepts a server certificate only when the TLS handshake
            // reported no policy errors; combined with the next line, outgoing HTTPS uses TLS 1.2.
            System.Net.ServicePointManager.ServerCertificateValidationCallback =
                new System.Net.Security.RemoteCertificateValidationCallback(
                       (sender, certificate, chain, sslPolicyErrors)
                               => { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; });
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // Restores the flag that OnSleep writes, so live mode survives the app being suspended
            // and relaunched.
            if (Application.Current.Properties.ContainsKey("IsLiveMode"))
            {
                DesktopClient.AppHeaderModel.IsLiveMode = (bool)Application.Current.Properties["IsLiveMode"];
            }

            // The main form must exist before the NavigationPage, because it becomes the
            // navigation root.
            DesktopClient.Form = new MainForm();

			navi = new NavigationPage(DesktopClient.Form);
            navi.BarBackgroundColor = Color.Maroon;
            navi.BarTextColor = Color.White;

			defaultNavigationColor = navi.BarBackgroundColor;

			MainPage = navi;

            navi.Popped += PoppedNavigation;
            navi.Pushed += PushedNavigation;

            eventBatteryInfo += this.UpdateScannerBatteryInfo;

            DesktopClient.ConfigTracer(GlobalProgramSettings.Settings.Default.EnableLogging);
            KeyboardChoices.Load();

            // A persisted Bluetooth attach flag can only switch IsScannerAttached on; a false or
            // missing value leaves the current state unchanged.
            bool btAttached = false;
            if (Application.Current.Properties.ContainsKey("BtScannerAttached"))
            {
                btAttached = (bool)Application.Current.Properties["BtScannerAttached"];
            }
            if (btAttached && !DesktopClient.IsScannerAttached)
            {
                DesktopClient.IsScannerAttached = btAttached;
            }

            AppDomain.CurrentDomain.UnhandledException += HandleUnhandledException;

            // Every scanner broadcast is handed to ProcessScan, which only logs the scan; it does
            // not fill the field.
            MessagingCenter.Subscribe<ScannerMessage>(this, "ScannerMessage", (message) =>
            {
                ProcessScan(message);
            });

        }

        /// <summary>
        /// Runs after any page is popped. When the popped page is an EvtetroApplication and the
        /// deck holds more than one entry, the previous application is popped off
        /// DesktopClient.AppDeck and becomes current. Because of the Count &gt; 1 guard, at least
        /// one entry always stays in the deck.
        /// </summary>
        private void PoppedNavigation(object sender, NavigationEventArgs ev)
        {
            DependencyService.Get<Interfaces.IForceKeyboardDismissalService>().DismissKeyboard();
            if (ev.Page is EvtetroApplication)
            {
                if (DesktopClient.AppDeck.Count > 1)
                {
                    NavigationPage nav = sender as NavigationPage;
                    Page streamPopped = DesktopClient.CurrentApplication;
                    // The deck is popped only when the navigation page now shows something other
                    // than the current application. This avoids discarding an entry when the
                    // current application is still on screen.
                    if (nav is object && streamPopped is object && nav.CurrentPage != streamPopped)
                    {
                        DesktopClient.CurrentApplication = DesktopClient.AppDeck.Pop();
                    }
                    DesktopClient.UpdateView();
                    // Input is re-armed only when the restored application already has a field
                    // selected.
                    if (DesktopClient.CurrentApplication.CurrentField != null)
                    {
                        DesktopClient.ActivateInputFor();
                    }
                }
            }
        }

        private void PushedNavigation(object sender, NavigationEventArgs ev)
        {
            System.Console.WriteLine("pushed");
        }

        protected override void OnStart()
		{
            // Handle when your app starts
            AppCenter.LogLevel = LogLevel.Verbose;
			// Crash reports are always processed and sent without asking the user. Any report may
			// carry the attachment built by GetErrorAttachments.
			Crashes.GetErrorAttachments = GetErrorAttachments;

			Crashes.ShouldProcessErrorReport = report =>
			{
				// return true if the crash report should be processed, otherwise false.
				return true;
			};

			Crashes.ShouldAwaitUserConfirmation = () =>
			{
				return false;
			};

			AppCenter.Start($"ios={iosKey};android={androidKey};", typeof(Analytics), typeof(Crashes));

            // The server check upper-cases the setting, so "localhost", "LocalHost" and an empty
            // or missing value all open the Settings application at startup.
            if (string.IsNullOrEmpty(Evtetro.Common.GlobalProgramSettings.Settings.Default.Server) || Evtetro.Common.GlobalProgramSettings.Settings.Default.Server.NullToEmptyString().ToUpper().ContainsOrStartsWith("LOCALHOST"))
            {
                DesktopClient.RunApplication("Settings");
            }
		}

		protected override void OnSleep()
		{
			Application.Current.Properties["IsLiveMode"] = DesktopClient.AppHeaderModel.IsLiveMode;
		}

		protected override void OnResume()
		{
			// Handle when your app resumes
		}

		/// <summary>
		/// Captures the application and prompt name on the UI thread, then sends the log on a
		/// thread-pool task that is not awaited. The message handler therefore returns right away.
		/// The catch block only sees exceptions raised while the task is being scheduled.
		/// </summary>
		private void ProcessScan(ScannerMessage message)
        {
            if (DesktopClient.CurrentApplication is object && DesktopClient.CurrentApplication.CurrentField != null)
            {
                EvtetroApplication app = DesktopClient.CurrentApplication;
                string prompt = DesktopClient.CurrentApplication.CurrentField.Name;
                Task t = null;
                try
                {
                    t = Task.Run(async () =>
                    {
                        // A pick line with a non-empty sales order routes the entry to the
                        // sales-order log. For example, scanning "ABC" at the "Bin" prompt sends
                        // "User scanned ABC at Bin prompt" under that order; otherwise the same
                        // text goes to the device log.
                        if (app._CurrentPickLine is object && !app._CurrentPickLine.SalesOrder.IsNullOrEmpty())
                        {
                            await app.SendSOLogToServerAsync(app.Title, app._CurrentPickLine.SalesOrder, $"User scanned {message.Message} at {prompt} prompt");
                        }
                        else
                        {
                            await app.SendDeviceLogToServerAsync(app.Title, $"User scanned {message.Message} at {prompt} prompt");
                        }
                    });
               }
                catch (Exception ex)
                {
                    DesktopClient.SendDeviceLogToServer("App-ProcessScan", $"App will be terminating because: {ex.Message}\n{ex.Source}\n{ex.StackTrace}\nTask Falted: {t?.IsFaulted ?? false}");
                }
            }
        }

        private async Task ProcessScanAsync(ScannerMessage message)
        {
            if (DesktopClient.CurrentApplication is object && DesktopClient.CurrentApplication.CurrentField != null)
            {
                EvtetroApplication app = DesktopClient.CurrentApplication;
                string prompt = DesktopClient.CurrentApplication.CurrentField.Name;
                if (app._CurrentPickLine is object && !app._CurrentPickLine.SalesOrder.IsNullOrEmpty())
                {
                    await app.SendSOLogToServerAsync(app.Title, app._CurrentPickLine.SalesOrder, $"User scanned {message.Message} at {prompt} prompt");
                }
                else
                {
                    await app.SendDeviceLogToServerAsync(app.Title, $"User scanned {message.Message} at {prompt} prompt");
                }
            }
        }

        /// <summary>
        /// Tints the bar light blue when the key contains "Review", compared case-sensitively, and
        /// otherwise restores the default maroon.
        /// </summary>
        public void SetNavigationTint(string key)
        {
            if(key.Contains("Review"))
            {
                navi.BarBackgroundColor = reviewNavigationColor;
            }
            else
            {
                navi.BarBackgroundColor = defaultNavigationColor;
            }
        }

        /// <summary>
        /// If "Fatal.log" exists in the personal folder, returns one text attachment named
        /// "Fatal.log" whose content is the device id, or an empty string when there is none.
        /// Otherwise it returns no attachments.
        /// </summary>
        private IEnumerable<ErrorAttachmentLog> GetErrorAttachments(ErrorReport report)
        {
            var logName = "Fatal.log";
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), logName);
            if (File.Exists(path))
            {
                return new[] {
                    ErrorAttachmentLog.AttachmentWithText(Desktop.Services.DeviceSettings.DeviceId ?? "", logName)
                };
            }
            return new ErrorAttachmentLog[0];
        }

        /// <summary>
        /// Public entry point for scanner hardware. It re-raises the battery report through
        /// eventBatteryInfo, which the constructor wired to UpdateScannerBatteryInfo.
        /// </summary>
        public void BatteryInfoHandler(object sender, ScannerHardware.ScannerBatteryInfo e)
        {
            if (eventBatteryInfo is object)
                eventBatteryInfo(sender, e);
        }

        private void UpdateScannerBatteryInfo(object sender, ScannerHardware.ScannerBatteryInfo e)
        {
            // Header model updates are marshalled to the main thread because the hardware callback
            // may arrive on another thread.
            Device.BeginInvokeOnMainThread(() =>
           {
               // Only the first report after the header's scanner name was empty pushes device
               // info to the portal. Later reports just refresh the name.
               if (DesktopClient.AppHeaderModel.ScannerName.IsNullOrEmpty())
               {
                   DesktopClient.AppHeaderModel.ScannerName = DesktopClient.ScannerAttached = e.ScannerName;
                   Desktop.Services.DeviceSettings.UpdatePortalDeviceInfo();
               }
               DesktopClient.AppHeaderModel.ScannerName = DesktopClient.ScannerAttached = e.ScannerName;
               // A pistol report updates only the pistol percentage; any other report updates the
               // main battery percentage and charging state.
               if (e.IsPistol)
                   DesktopClient.AppHeaderModel.BatteryPercentPistol = e.Percent;
               else
               {
                   DesktopClient.AppHeaderModel.BatteryPercent = e.Percent;
                   DesktopClient.AppHeaderModel.BatteryCharging = e.Charging;
               }
           });
        }

        /// <summary>
        /// Logs the exception to the console and sends its message, source and stack trace to the
        /// server as a device log before the process ends.
        /// </summary>
        protected void HandleUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            System.Console.WriteLine("========= MyHandler caught : " + e.Message);
            DesktopClient.SendDeviceLogToServer("App-HandleUnhandledException", $"App will be terminating because: {e.Message}\n{e.Source}\n{e.StackTrace}");
        }

		/// <summary>
		/// Runs as a report starts uploading. It logs the managed exception if present, otherwise
		/// the Android thread name.
		/// </summary>
		private static void SendingErrorReportHandler(object sender, SendingErrorReportEventArgs e)
		{
			AppCenterLog.Info(LogTag, "Sending error report");
			ErrorReport report = e.Report;
			if (report.Exception != null)
			    AppCenterLog.Info(LogTag, report.Exception.ToString());
			else if (report.AndroidDetails != null)
			    AppCenterLog.Info(LogTag, report.AndroidDetails.ThreadName);
		}

		/// <summary>
		/// Unlike the other two handlers, this one logs the Android thread name whenever Android
		/// details exist, even if an exception was also logged.
		/// </summary>
		private static void SentErrorReportHandler(object sender, SentErrorReportEventArgs e)
		{

			AppCenterLog.Info(LogTag, "Sent error report");
			ErrorReport report = e.Report;
			if (report.Exception != null)
			    AppCenterLog.Info(LogTag, report.Exception.ToString());
			else
			    AppCenterLog.Info(LogTag, "No system exception was found");
			if (report.AndroidDetails != null)
			    AppCenterLog.Info(LogTag, report.AndroidDetails.ThreadName);
		}

		/// <summary>
		/// Logs the report's content, then notes whether the upload failure itself carried an
		/// exception.
		/// </summary>
		private static void FailedToSendErrorReportHandler(object sender, FailedToSendErrorReportEventArgs e)
		{
			AppCenterLog.Info(LogTag, "Failed to send error report");
			ErrorReport report = e.Report;
			if (report.Exception != null)
			    AppCenterLog.Info(LogTag, report.Exception.ToString());
			else if (report.AndroidDetails != null)
			    AppCenterLog.Info(LogTag, report.AndroidDetails.ThreadName);
			if ((e.Exception) != null)
			    AppCenterLog.Info(LogTag, "There is an exception associated with the failure");
		}

        bool ShouldProcess(ErrorReport report)
        {
            AppCenterLog.Info(LogTag, "Determining whether to process error report");
            return true;
        }

        private const string iosKey = "<ios-app-secret>";
        private const string androidKey = "<android-app-secret>";

        private const string LogTag = "Warehouse100";
        /// <summary>
        /// A static constructor runs before the first App instance is created, so these handlers
        /// are attached before OnStart calls AppCenter.Start.
        /// </summary>
        static App()
        {
            Crashes.FailedToSendErrorReport += FailedToSendErrorReportHandler;
            Crashes.SendingErrorReport += SendingErrorReportHandler;
            Crashes.SentErrorReport += SentErrorReportHandler;
        }
    }
}
