using System;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    public partial class DesktopClient
    {
        public static Task RunApplication(string key, string firstFieldName = "", string firstFieldValue = "")
        {
            return Form.RunApplication(key, firstFieldName, firstFieldValue);
        }

        // salesOrderNumber is the value for the application's first field.
        public static Task RunApplication(EvtetroApplication application, bool resume = false, string salesOrderNumber = "")
        {
            return Form.RunApplication(application, resume, salesOrderNumber);
        }

        public static void RegisterApp(string key)
        {
            Form.RegisterApps(key);
        }

        // A fresh instance of the review application for the key.
        public static EvtetroApplication RegisterReviewApp(string key)
        {
            // The entry is removed first so that registering adds a new instance. The result is
            // null when registering the key adds nothing.
            Applications.Remove(key);
            Form.RegisterApps(key);
            return Applications.TryGetValue(key, out var application) ? application : null;
        }

        public static void ResetRegisteredApps()
        {
            Form.ResetRegisteredApps();
        }

        // Closing asked for by the application itself (or its Back/Home button) needs no second confirmation.
        public static void CloseCurrentApplication()
        {
            // The work runs on the main thread, so this may be called from any thread. The
            // returned task is discarded, so the caller sees no failure from it.
            Device.BeginInvokeOnMainThread(() => _ = CloseCurrentApplicationAsync());
        }

        public static Task CloseCurrentApplicationAsync()
        {
            // This has to be set before Form.CloseApplication runs.
            CloseAppConfirmed = true;
            return Form.CloseApplication();
        }

        public static void CloseReviewApplication()
        {
            OnReviewApplicationClosing?.Invoke(CurrentApplication, EventArgs.Empty);
        }

        public static void ClosePrintApplication()
        {
            OnPrintApplicationClosing?.Invoke(CurrentApplication, EventArgs.Empty);
        }

        // The alias screen starts afresh the next time it is opened.
        public static void CloseItemAliasApplication()
        {
            // Removes the registered entry under the current application's key.
            Applications.Remove(CurrentApplication.Key);
        }

        // Opens the label printing screen for the print data of the current application; without one the caller is told at once that printing is over.
        public static void ShowPrintPrepare()
        {
            // The check below runs after registering: whether the key is present at that point
            // decides between opening the screen and closing.
            Form.RegisterApps("PrintPrepare");
            if (Applications.ContainsKey("PrintPrepare"))
            {
                // The returned task is not awaited.
                RunApplication("PrintPrepare");
            }
            else
            {
                ClosePrintApplication();
            }
        }

        public static void LoadCompanyData(bool warn = true, int timeout = 90000, bool forceReload = false)
        {
            Form.LoadCompanyData(warn, timeout, forceReload);
        }

        // Shows the user's import status (unsent and rejected records).
        public static void CheckStatus()
        {
            Form.GetUserImportStatus(true, true);
        }

        public static async Task<ResponseSet> CheckForUpdateTriggered()
        {
            // A missing answer becomes an empty ResponseSet, so callers never get null.
            return await GetJsonResponseAsync("Update/CheckUpdateStatus") ?? new ResponseSet();
        }

        // Logs the user off Sage on the server (the counterpart of WMSLogin/LogonSageUser); offline there is nothing to log off.
        public static async Task<bool> LogoffSageUser()
        {
            if (!AppHeaderModel.IsLiveMode)
            {
                return true;
            }
            var response = await GetJsonAsync<ResponseSet>($"WMSLogin/LogoffSageUser?deviceID={DeviceSettings.DeviceId.ToUrlFriendly()}&userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompanyCode.NullToEmptyString().ToUrlFriendly()}",
                "Please wait. Logging off SAGE...", true);
            // Returns false both when the server does not answer and when it refuses.
            return response != null && response.BooleanValue;
        }
    }
}
