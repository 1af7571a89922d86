using Xamarin.Forms;
using Evtetro.WMS.Desktop.DataAccess.Master;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Models;

namespace Evtetro.WMS.Desktop
{
    public class Sync100Settings : ContentPage
    {
        ListView _list = null;
        Button _btnSyncNow = null;
        Button _btnReloadNow = null;
        Button _btnUploadNow = null;

        public Sync100Settings()
        {
        }
    }
}
