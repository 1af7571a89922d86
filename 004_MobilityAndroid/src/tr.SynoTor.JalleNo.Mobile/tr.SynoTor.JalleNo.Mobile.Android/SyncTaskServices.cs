using Android.App;
using Android.Content;
using Android.OS;

namespace Evtetro.WMS.Sync.Background
{
    // The Android services that run the offline data sync (MainActivity stops them when it stops).
    // The sync work itself belongs to the offline mode, which is not part of this tree.

    [Service]
    public class DroidReloadTaskService : Service
    {
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }
    }

    [Service]
    public class DroidSyncTaskService : Service
    {
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }
    }

    [Service]
    public class DroidDownloadTaskService : Service
    {
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }
    }
}
