/*
 * Runs a batch-mode sync as a chain of Android services linked by MessagingCenter. The sync
 * service asks the hub for a sync file and sends a DownloadMessage with its URL. The download
 * service fetches the URL from its intent's Url extra, saves the zip and answers with a
 * DownloadFinishedMessage. The sync service matches that answer to the URL it sent, loads each
 * table and reports with a LoadDataRecordMessage before stopping. The reload service differs only
 * in its Reload switch. A static upload method, serialised by one shared semaphore, sends the
 * batch-collected lines and marks each one with its outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Evtetro.Common;
using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Utilities;
using Evtetro.WMS.Sync.Messages;
using Evtetro.WMS.Sync.Model;
using Evtetro.WMS.Sync.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace Evtetro.WMS.Sync.Background
{
    // The Android services of the offline (batch mode) data sync; MainActivity starts them from the sync messages and stops them when it stops.

    /// <summary>
    /// Sync now: asks the server's hub for a sync file of the rows changed since the device's last sync (the watermarks the
    /// server answered then, kept in SyncHistory), has DroidDownloadTaskService download it, loads each table's rows
    /// (a row with IsDeleteRow set is deleted) and has the server delete the file.
    /// </summary>
    [Service]
    public class DroidSyncTaskService : Service
    {
        /// <summary>
        /// This semaphore has a single permit, so concurrent UploadCollectedDataAsync calls run one
        /// after another. A later call reads only after the earlier one has set its lines to 0 or
        /// -1, so those lines are not picked up again.
        /// </summary>
        static readonly SemaphoreSlim uploading = new SemaphoreSlim(1);

        private string _companyCode;
        private string _fileName;
        /// <summary>
        /// _url is set once the request succeeds. OnStartCommand starts a request only while _url
        /// is null, and the download callback ignores answers for any other URL.
        /// </summary>
        private string _url;
        /// <summary>
        /// These are the server's watermarks from the request. They are written to SyncHistory only
        /// after a successful load, so the next sync starts from them.
        /// </summary>
        private Record100SyncRequest _watermarks;

        // Reload: every row of the company again, in place of the device's.
        protected virtual bool Reload => false;

        /// <summary>
        /// The data service is resolved from the XLabs container on each access.
        /// </summary>
        private static IDataAsyncService Data => XLabs.Ioc.Resolver.Resolve<IDataAsyncService>();

        public override IBinder OnBind(Intent intent)
        {
            // The service is started, not bound, so OnBind returns null and no client can bind to
            // it.
            return null;
        }

        public override void OnCreate()
        {
            // The service subscribes at creation so the download's answer is not missed. The URL
            // check drops answers for other downloads, and loading runs on a worker task rather
            // than in the messaging callback.
            MessagingCenter.Subscribe<DownloadFinishedMessage>(this, "DownloadFinishedMessage", message =>
            {
                if (message.Url == _url)
                    Task.Run(() => LoadAsync(message.FilePath));
            });
        }

        public override void OnDestroy()
        {
            // Unsubscribing stops a destroyed service from still receiving download answers.
            MessagingCenter.Unsubscribe<DownloadFinishedMessage>(this, "DownloadFinishedMessage");
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // A repeated start while _url is set does not begin a second request. NotSticky means
            // Android does not restart the service after killing it.
            if (_url == null)
                Task.Run(RequestAsync);
            return StartCommandResult.NotSticky;
        }

        private async Task RequestAsync()
        {
            try
            {
                _companyCode = DeviceSettings.CurrentCompany?.ERPCode;
                // Without a company code there is nothing to sync, so the service stops without
                // going through Finish, and no message is sent.
                if (string.IsNullOrEmpty(_companyCode))
                {
                    StopSelf();
                    return;
                }
                var last = await Data.QueryStringNonList<SyncHistory>("select * from SyncHistory where CompanyCode = ? order by ID desc limit 1", _companyCode).ConfigureAwait(false);
                // A reload, or a first sync with no history row, starts from a request holding
                // only the company code. Otherwise the last SyncHistory row's DataSet is
                // deserialised back into the request, carrying the earlier watermarks.
                var request = Reload || last == null ? new Record100SyncRequest { CompanyCode = _companyCode } : JsonConvert.DeserializeObject<Record100SyncRequest>(last.DataSet);
                var response = await DesktopClient.Hub.RequestSyncFile(new List<Record100SyncRequest> { request }, Reload).ConfigureAwait(false);
                // An error text from the hub is turned into an exception so the catch reports it
                // through Finish.
                if (!string.IsNullOrEmpty(response.ErrorDescription))
                    throw new InvalidOperationException(response.ErrorDescription);
                // The first record holds the watermarks kept for SyncHistory, and StringValue
                // names the file on the server. First throws on an empty list, which leads to the
                // same failure report.
                _watermarks = response.RecordList.First();
                _fileName = response.StringValue;
                // The file name is escaped for the query string, and the server and port come from
                // the settings.
                _url = $"https://{DesktopClient.GetStringSetting("Server")}:{DesktopClient.GetStringSetting("Port")}/api/Sync/GetSyncFile?fileName={Uri.EscapeDataString(_fileName)}";
                // The download itself happens in DroidDownloadTaskService; this service then waits
                // for the matching DownloadFinishedMessage.
                MessagingCenter.Send(new DownloadMessage { Url = _url }, "DownloadMessage");
            }
            catch (Exception ex)
            {
                // Request failures report zero records and stop the service.
                Finish(0, $"The sync failed: {ex.Message}");
            }
        }

        private async Task LoadAsync(string filePath)
        {
            try
            {
                // A null path is how the download service reports that the download failed.
                if (filePath == null)
                    throw new InvalidOperationException("the sync file was not downloaded.");
                int count = 0;
                using (var zip = ZipStorer.Open(File.OpenRead(filePath), FileAccess.Read))
                {
                    foreach (var entry in zip.ReadCentralDir())
                    {
                        // Each zip entry is one table, named by the entry's file name without its
                        // extension; for example, an entry X.json loads table X. An entry with no
                        // matching table makes First throw, which fails the whole sync.
                        var table = DataAsyncService.Tables.First(t => t.Name == Path.GetFileNameWithoutExtension(entry.FilenameInZip));
                        var text = new MemoryStream();
                        zip.ExtractFile(entry, text);
                        // The entry is decoded as UTF-8 text holding a JSON array of row objects.
                        var rows = JArray.Parse(System.Text.Encoding.UTF8.GetString(text.ToArray())).Cast<JObject>().ToList();
                        // On reload the company's rows in this table are cleared first, so rows
                        // missing from the file do not survive.
                        if (Reload)
                            await Data.DeleteAllRecords(table.Name, _companyCode).ConfigureAwait(false);
                        // Every incoming ID is deleted first, whether the row is an update or a
                        // deletion, so the save below acts as a replace.
                        foreach (var row in rows)
                            await Data.ExecuteQuery($"delete from {table.Name} where ID = ?", (string)row["ID"]).ConfigureAwait(false);
                        // Only rows whose IsDeleteRow is false are saved again, each converted to
                        // the table's entity type; a row marked deleted therefore stays deleted.
                        await Data.SaveAllItemsString(rows.Where(r => !(bool)r["IsDeleteRow"]).Select(r => (Evtetro.WMS.Sync.Model.IBusinessStringEntity)r.ToObject(table))).ConfigureAwait(false);
                        // The table's sync stamp for this company is replaced with the current
                        // local time.
                        await Data.ExecuteQuery("delete from TableSyncDateStamp where CompanyCode = ? and TableName = ?", _companyCode, table.Name).ConfigureAwait(false);
                        await Data.SaveItem(new TableSyncDateStamp { TableName = table.Name, CompanyCode = _companyCode, SyncDateStamp = DateTime.Now }).ConfigureAwait(false);
                        // The count includes deleted rows, so a file of 10 rows with 2 marked
                        // deleted reports 10.
                        count += rows.Count;
                    }
                }
                // History is written only after every table has loaded, which makes the new
                // watermarks the starting point of the next sync. SyncType is 1 for a reload and 0
                // otherwise, and the date is stored as ticks.
                await Data.ExecuteQuery("insert into SyncHistory (CompanyCode, SyncDate, DataSet, SyncType) values (?, ?, ?, ?)",
                    _companyCode, DateTime.Now.Ticks, _watermarks.ToString(), Reload ? 1 : 0).ConfigureAwait(false);
                // The local zip is removed and the server is asked to delete its copy before
                // success is reported.
                File.Delete(filePath);
                await DesktopClient.Hub.DeleteSyncFile(_fileName).ConfigureAwait(false);
                Finish(count, $"Sync complete: {count} record(s) loaded.");
            }
            catch (Exception ex)
            {
                Finish(0, $"The sync failed: {ex.Message}");
            }
        }

        /// <summary>
        /// Both success and failure end here: the outcome is logged, announced with its count and
        /// message, and the service stops.
        /// </summary>
        private void Finish(int count, string message)
        {
            LogWriterClass.WriteLog(GetType().Name, message, "");
            MessagingCenter.Send(new LoadDataRecordMessage(count, message), "LoadDataRecordMessage");
            StopSelf();
        }

        /// <summary>
        /// Upload now, and going live again: the lines collected in batch mode (Processing 1, or 2 once sent on the device) go to
        /// the server, which keeps them as collected lines for the user's Send. Each line goes once: Processing 0 once uploaded,
        /// -1 when refused. The user is told what went (and, with reportNothing, that nothing was waiting).
        /// </summary>
        public static async Task UploadCollectedDataAsync(bool reportNothing)
        {
            // The call waits here for any upload already running.
            await uploading.WaitAsync().ConfigureAwait(false);
            try
            {
                // Lines at 0 or -1 are not selected, so only lines still waiting are sent.
                var lines = await Data.QueryString<PopulateMaster>("select * from PopulateMaster where Processing > 0").ConfigureAwait(false);
                if (lines.Count > 0)
                {
                    var response = await DesktopClient.Hub.UploadCollectedData(lines).ConfigureAwait(false);
                    var refused = (response.String2Value ?? string.Empty).Split(',');
                    foreach (var line in lines)
                        await Data.ExecuteQuery("update PopulateMaster set Processing = ? where ID = ?", refused.Contains(line.ID.ToString()) ? -1 : 0, line.ID).ConfigureAwait(false);
                    // The server's ErrorDescription is appended directly after the count sentence.
                    await DesktopClient.ShowMessageBoxAsync("Upload", $"{response.Int32Value} line(s) collected in batch mode uploaded.{response.ErrorDescription}");
                }
                else if (reportNothing)
                    await DesktopClient.ShowMessageBoxAsync("Upload", "There was no data to upload.");
            }
            catch (Exception ex)
            {
                // Lines not yet updated keep their Processing value, so a later upload picks them
                // up again.
                LogWriterClass.WriteErrorLog("UploadCollectedData", ex, "None");
                await DesktopClient.ShowMessageBoxAsync("Upload", $"The data collected in batch mode could not be uploaded: {ex.Message}");
            }
            finally
            {
                // The permit is released in finally so a failed upload does not block later ones.
                uploading.Release();
            }
        }
    }

    /// <summary>
    /// Reload now: the sync with every row of the company, replacing the device's.
    /// </summary>
    [Service]
    public class DroidReloadTaskService : DroidSyncTaskService
    {
        /// <summary>
        /// With Reload true, RequestAsync sends a request holding only the company code and asks
        /// for a reload. LoadAsync then clears each table first, and the history row records
        /// SyncType 1.
        /// </summary>
        protected override bool Reload => true;
    }

    /// <summary>
    /// Downloads a file of the server (DownloadMessage.Url, with the app's Authorization) into the app's folder,
    /// then tells with a DownloadFinishedMessage (FilePath null when the download failed).
    /// </summary>
    [Service]
    public class DroidDownloadTaskService : Service
    {
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // The URL taken from the intent's Url extra is echoed back in the answer so the sync
            // service can match it.
            var url = intent.GetStringExtra("Url");
            Task.Run(async () =>
            {
                // The file name includes startId, so overlapping downloads write to different
                // files.
                string filePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), $"sync{startId}.zip");
                try
                {
                    using (var client = new HttpClient())
                    {
                        // A fresh token is generated for each download and sent as Basic
                        // authorization, together with a Product header.
                        client.DefaultRequestHeaders.Add("Authorization", $"Basic {new TokenGenerator().GetToken()}");
                        client.DefaultRequestHeaders.Add("Product", "Mobility");
                        // The whole file is read into memory before it is written to disk.
                        File.WriteAllBytes(filePath, await client.GetByteArrayAsync(url).ConfigureAwait(false));
                    }
                }
                catch (Exception ex)
                {
                    LogWriterClass.WriteErrorLog("DroidDownloadTaskService", ex, url);
                    // A failed download still sends an answer, with a null path, so the waiting
                    // sync service reports the failure through its own handling.
                    filePath = null;
                }
                MessagingCenter.Send(new DownloadFinishedMessage { Url = url, FilePath = filePath }, "DownloadFinishedMessage");
            });
            // NotSticky means a killed service is not restarted to retry the download.
            return StartCommandResult.NotSticky;
        }
    }
}
