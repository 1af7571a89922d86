/*
 * Runs the Server Update application. Init shows the installed ConnectIt version and asks the
 * server for update manifests. It then either closes with an up-to-date message or shows the first
 * manifest that has a download URI. The Update action calls StartUpdate, which confirms with the
 * user and asks the server to start the update. It then locks the screen and polls until
 * CheckForUpdateTriggered returns false. _manifest is set in Init and read in StartUpdateAsync, so
 * Init must have found a manifest before the update starts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop.ViewModels
{
    /// <summary>
    /// "Update Server": offers the ConnectIt update the server reports and waits for the server to restart.
    /// </summary>
    public class ServiceUpdate : EvtetroApplication
    {
        private Manifest _manifest;

        public ServiceUpdate() : base("Server Update", "ServiceUpdate", ApplicationMode.OneByOne)
        {
            ShowsScanEach = false;
            Actions = new List<FieldAction>();
        }

        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            await base.Init(firstField, firstFieldValue);

            Fields = new List<Field>()
            {
                new Field { Name = "Version", Label = "ConnectIt", ReadOnly = true, Visible = true, Focusable = false, Actions = new List<FieldAction>() },
                new Field { Name = "Available", Label = "Available", ReadOnly = true, Visible = true, Actions = new List<FieldAction>()
                {
                    new FieldAction("Update", Properties.Resources.Tool_reload, StartUpdate, "Update Server")
                }}
            };
            // The installed version read from the ConnectIt setting is both shown and sent to the
            // server as the version to compare against.
            var version = DesktopClient.GetStringSetting("ConnectIt");
            GetField("Version").Value = version;
            CurrentField = GetField("Available");

            var manifests = await DesktopClient.GetJsonAsync<ResultsSet<Manifest>>(
                $"Update/Get?deviceId={DeviceSettings.DeviceId}&version={version}&product=ConnectIt", "Checking for server updates...");
            // Manifests with an empty download URI are skipped. A null result or a null record
            // list also counts as no update.
            _manifest = manifests?.RecordList?.FirstOrDefault(m => !m.downloaduri.IsNullOrEmpty());
            if (_manifest == null)
            {
                await DesktopClient.ShowMessageBoxAsync(Title, "The server is up to date.");
                DesktopClient.CloseCurrentApplication();
                return;
            }
            // The offered version goes into the Available field, and input is activated there, the
            // field that carries the Update action.
            CurrentField.Value = _manifest.version;
            DesktopClient.ActivateInputFor(CurrentField);
        }

        public void StartUpdate()
        {
            StartUpdateAsync();
        }

        public async Task StartUpdateAsync()
        {
            // Any answer other than Yes returns without contacting the server.
            if (await DesktopClient.ShowMessageBoxAsync(Title, $"Update the server to version {_manifest.version}?", true) != DialogResult.Yes)
            {
                return;
            }
            // Server checks are switched off before the update request is sent.
            DesktopClient.CheckForServer.DisableCheckForServer();
            var started = await DesktopClient.GetJsonResponseAsync("Update/KickOffUpdate", "Launching update process", true);
            // A null response and a false BooleanValue both count as failure; the server's error
            // text, when present, is appended to the message.
            if (started == null || !started.BooleanValue)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", $"The update was not started. {started?.ErrorDescription}");
                DesktopClient.CloseCurrentApplication();
                return;
            }

            // The screen stays locked through a fixed 20 second wait, then a check every 5 seconds
            // while CheckForUpdateTriggered reports true. For example, an update that ends 32
            // seconds in passes the checks at 20, 25 and 30 seconds and is seen as done at the
            // check at 35 seconds.
            DesktopClient.LockScreen("Waiting for server update.....Please wait", true);
            await Task.Delay(20000);
            while ((await DesktopClient.CheckForUpdateTriggered()).BooleanValue)
            {
                await Task.Delay(5000);
            }
            // Unlocking and closing happen only once the polling loop has ended.
            DesktopClient.UnlockScreen();
            DesktopClient.CloseCurrentApplication();
        }
    }
}
