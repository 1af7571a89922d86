/*
 * Core state of the static client, shared by its other parts: the main form, the registered
 * applications, the application stack, the current application and text box, a string settings
 * dictionary and several mode flags. The scanner property raises its connect or disconnect event
 * only when the value changes, while the login property raises login on every true and logout only
 * when leaving a logged-in state. Settings helpers turn missing or unparsable values into
 * defaults. Logging goes to LogWriterClass and is filtered by the user's log level, and device log
 * lines can be posted to the server through CallServerAsync.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Sync.Services;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// The app's client: the main form, the running applications, settings, logging, server calls and dialogs (all static).
    /// </summary>
    public partial class DesktopClient
    {
        /// <summary>
        /// An entry is logged when its level is at or below the user's level, so Verbose entries
        /// are dropped for a Minimum user.
        /// </summary>
        public enum LogLevel
        {
            Minimum = 0,
            Verbose = 1,
        }

        private static bool _isScannerAttached;
        private static bool _loginPerformed;
        /// <summary>
        /// Once set, this overrides the stored application property; while null, the property is
        /// read on every access.
        /// </summary>
        private static LogLevel? _userLogLevel;

        /// <summary>
        /// Instance is the only object, though all members here are static.
        /// </summary>
        private DesktopClient()
        {
        }

        public static DesktopClient Instance { get; } = new DesktopClient();

        public static event EventHandler OnScannerConnected;
        public static event EventHandler OnScannerDisconnected;
        public static event EventHandler OnLoginPerformed;
        public static event EventHandler OnLogoutPerformed;
        public static event EventHandler OnPrintApplicationClosing;
        public static event EventHandler OnReviewApplicationClosing;

        public static MainForm Form { get; set; }
        /// <summary>
        /// RegisterReviewApp and CloseItemAliasApplication remove entries here, so the next
        /// registration creates a new application.
        /// </summary>
        public static Dictionary<string, EvtetroApplication> Applications { get; } = new Dictionary<string, EvtetroApplication>();
        public static Stack<EvtetroApplication> AppDeck { get; } = new Stack<EvtetroApplication>();
        public static EvtetroApplication CurrentApplication { get; set; }
        public static TextBoxExtended activeTextBox { get; set; }

        public static ApplicationHeaderModel AppHeaderModel { get; } = new ApplicationHeaderModel();
        public static CheckForServerService CheckForServer { get; } = new CheckForServerService();
        public static ISignalRService Hub { get; set; }
        public static VirtKeyboard Keyboard { get; } = new VirtKeyboard();
        public static View OverFlow { get; set; }
        public static Thickness ScreenPadding { get; } = new Thickness(0);

        // Darker fonts when the user switched "BoldFont" on in Settings.
        public static string FontFamily => AppProperty("BoldFont") ? "sans-serif-medium" : "sans-serif";

        public static bool DemoMode { get; set; }
        public static bool UseWhiteTheme { get; set; }
        public static bool CompanyDataLoaded { get; set; }
        public static bool CloseAppConfirmed { get; set; }
        public static bool SkipFieldFocus { get; set; }
        /// <summary>
        /// Written by Showing around each dialog.
        /// </summary>
        public static bool IsShowingMessageBox { get; private set; }

        // Set when the server is reached through its relay: request paths then go through "api/Relay?path=".
        public static bool IsRelayed { get; set; }

        // Where the Settings screen's server search sends its UDP probe: the network's broadcast on a device.
        public static System.Net.IPAddress ServerSearchAddress { get; set; } = System.Net.IPAddress.Broadcast;

        public static string ScannerAttached { get; set; }

        public static bool IsScannerAttached
        {
            get { return _isScannerAttached; }
            set
            {
                // Assigning the current value again is ignored, so no event fires.
                if (_isScannerAttached == value)
                {
                    return;
                }
                _isScannerAttached = value;
                (value ? OnScannerConnected : OnScannerDisconnected)?.Invoke(null, EventArgs.Empty);
            }
        }

        public static bool AlwaysShowKeyboardMode
        {
            get { return GlobalProgramSettings.Settings.Default.AlwaysShowKeyboard; }
            set
            {
                // Saved on every assignment, even of the same value.
                GlobalProgramSettings.Settings.Default.AlwaysShowKeyboard = value;
                GlobalProgramSettings.Settings.Save();
            }
        }

        public static bool LoginPerformed
        {
            get { return _loginPerformed; }
            set
            {
                // Login fires on every assignment of true, even when already logged in; logout
                // fires only when going from true to false, so clearing it twice raises one event.
                var wasLoggedIn = _loginPerformed;
                _loginPerformed = value;
                if (value)
                {
                    OnLoginPerformed?.Invoke(CurrentApplication, EventArgs.Empty);
                }
                else if (wasLoggedIn)
                {
                    OnLogoutPerformed?.Invoke(CurrentApplication, EventArgs.Empty);
                }
            }
        }

        // The user's log level, as saved by Settings in the application property "LogLevel" (0 = Minimum, 1 = Verbose).
        public static LogLevel UserLogLevel
        {
            get
            {
                object level = null;
                // An explicitly set value wins, then the "LogLevel" property when it holds an int,
                // else Minimum; a stored string or any other type also gives Minimum.
                return _userLogLevel ?? (Xamarin.Forms.Application.Current?.Properties.TryGetValue("LogLevel", out level) == true && level is int value ? (LogLevel)value : LogLevel.Minimum);
            }
            set { _userLogLevel = value; }
        }

        #region Settings
        /// <summary>
        /// Starts with only SessionId set to empty; SetSetting and CallServerAsync add or overwrite
        /// keys.
        /// </summary>
        public static Dictionary<string, string> Settings { get; } = new Dictionary<string, string> { { "SessionId", string.Empty } };

        public static string GetStringSetting(string key)
        {
            // A missing key and a null value both read as empty, never null.
            return Settings.TryGetValue(key, out var value) && value != null ? value : string.Empty;
        }

        public static bool GetBoolSetting(string key, bool defaultValue)
        {
            // bool.TryParse ignores case, so "True" and "false" both parse; empty or any other
            // text gives defaultValue.
            return bool.TryParse(GetStringSetting(key), out var value) ? value : defaultValue;
        }

        public static void SetSetting(string key, string value)
        {
            Settings[key] = value;
        }

        // The ConnectIt version the server reported with its last ping (0 while unknown).
        public static double ConnectItVersion()
        {
            // Parsed with the invariant culture, so "2.5" reads as 2.5 whatever the device
            // language; a missing or unparsable value gives 0.
            return double.TryParse(GetStringSetting("ConnectIt"), NumberStyles.Float, CultureInfo.InvariantCulture, out var version) ? version : 0;
        }

        private static bool AppProperty(string key)
        {
            object value = null;
            // True only for a stored bool true; a missing key, no current application or a
            // non-bool value gives false.
            return Xamarin.Forms.Application.Current?.Properties.TryGetValue(key, out value) == true && value is bool on && on;
        }
        #endregion

        #region Logging
        public static void ConfigTracer(bool enableLogging)
        {
            LogWriterClass.EnableLog = enableLogging;
        }

        public static void TrackError(Exception ex, string module, string message)
        {
            LogWriterClass.WriteErrorLog(module, ex, message);
        }

        public static void TrackError(Exception ex, IDictionary<string, string> properties)
        {
            // ex.Source is used as the module, and the properties become "key: value" pairs joined
            // by ", ", e.g. "User: A, Step: 2".
            LogWriterClass.WriteErrorLog(ex.Source, ex, string.Join(", ", properties.Select(p => $"{p.Key}: {p.Value}")));
        }

        public static void TrackEvent(LogLevel level, string message, IDictionary<string, string> properties)
        {
            // A Verbose event is dropped for a Minimum user; null properties give an empty detail.
            if (level <= UserLogLevel)
            {
                LogWriterClass.WriteLog("TrackEvent", message, properties == null ? string.Empty : string.Join(", ", properties.Select(p => $"{p.Key}: {p.Value}")));
            }
        }

        // A line for the server's device log (POST Utilities/PostDeviceLogMessage); never fails, it is itself the error channel.
        public static async Task SendDeviceLogToServer(string module, string message)
        {
            try
            {
                // Not in live mode, nothing is sent.
                if (AppHeaderModel.IsLiveMode)
                {
                    // The id and module are escaped into the query string, with null sent as
                    // empty, and the message is the raw POST body; the call uses 45 s and no
                    // compression, and its response is not read.
                    await CallServerAsync($"Utilities/PostDeviceLogMessage?deviceId={Uri.EscapeDataString(DeviceSettings.DeviceId ?? string.Empty)}&moduleName={Uri.EscapeDataString(module ?? string.Empty)}",
                        RestSharp.Method.POST, message ?? string.Empty, 45, CompressionRequestMode.None);
                }
            }
            catch (Exception)
            {
            }
        }

        public static Task SendDeviceLogToServer(LogLevel level, string module, string message)
        {
            // Same filter as TrackEvent; a filtered-out message gives an already completed task.
            return level <= UserLogLevel ? SendDeviceLogToServer(module, message) : Task.CompletedTask;
        }
        #endregion
    }
}
