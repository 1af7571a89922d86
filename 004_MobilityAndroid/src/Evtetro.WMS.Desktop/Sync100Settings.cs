/*
 * A settings page that lists the last sync time of each table for the current company. Its buttons
 * post foreground sync and full reload messages through MessagingCenter or start an upload of
 * collected data. The list refreshes on every appearance and whenever a LoadDataRecordMessage
 * arrives; the message refresh is marshalled onto the main thread before the list is touched.
 */
using Xamarin.Forms;
using Evtetro.WMS.Desktop.DataAccess.Master;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Models;
using System.Linq;
using Evtetro.WMS.Sync;
using Evtetro.WMS.Sync.Background;
using Evtetro.WMS.Sync.Messages;
using Evtetro.WMS.Sync.Services;

namespace Evtetro.WMS.Desktop
{
    public class Sync100Settings : ContentPage
    {
        ListView _list = null;
        Button _btnSyncNow = null;
        Button _btnReloadNow = null;
        Button _btnUploadNow = null;

        // The batch mode's data: when each table of the device was last synced, and the sync, reload and upload on demand.
        public Sync100Settings()
        {
            Title = "Sync";
            _list = new ListView();
            _btnSyncNow = new Button { Text = "Sync Now" };
            _btnSyncNow.Clicked += (sender, e) => MessagingCenter.Send(new StartForgroundSyncMessage(), "StartForgroundSyncMessage");
            _btnReloadNow = new Button { Text = "Reload Now" };
            // The reload asks for LoadStaticDataType.Everything rather than a partial set.
            _btnReloadNow.Clicked += (sender, e) => MessagingCenter.Send(new StartForgroundReloadMessage { ReloadType = LoadStaticDataType.Everything }, "StartForgroundReloadMessage");
            _btnUploadNow = new Button { Text = "Upload Now" };
            _btnUploadNow.Clicked += async (sender, e) => await DroidSyncTaskService.UploadCollectedDataAsync(true);
            Content = new StackLayout { Children = { _list, _btnSyncNow, _btnReloadNow, _btnUploadNow } };
            MessagingCenter.Subscribe<LoadDataRecordMessage>(this, "LoadDataRecordMessage", message => Device.BeginInvokeOnMainThread(ShowSyncDates));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ShowSyncDates();
        }

        /// <summary>
        /// async void lets both OnAppearing and the message handler call it without awaiting. The
        /// ?. passes a null ERP code when no company is selected.
        /// </summary>
        private async void ShowSyncDates()
        {
            var stamps = await XLabs.Ioc.Resolver.Resolve<IDataAsyncService>().TableSyncDateStamps(DeviceSettings.CurrentCompany?.ERPCode);
            // Each row reads as table name, a colon, then the stamp in the current culture's
            // general short date and time format.
            _list.ItemsSource = stamps.Select(s => $"{s.TableName}: {s.SyncDateStamp:g}").ToList();
        }
    }
}
