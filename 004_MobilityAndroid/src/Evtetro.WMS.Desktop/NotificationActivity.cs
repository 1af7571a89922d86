/*
 * Holds a short-lived activity that forwards a notification's MessageID extra to MainActivity and
 * then closes itself. It also holds three broadcast receivers that log USB device attach, device
 * detach and accessory detach to MainActivity. Each receiver writes its log line only when the
 * receiving context is a MainActivity, and otherwise only stores the context.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Evtetro.WMS.Desktop.Interface;

namespace Evtetro.WMS.Desktop
{
    [Activity(Label = "Notification Activity")]
    public class NotificationActivity : Activity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);


            string content = Intent.Extras.GetString("MessageID", null);

            if (content != null)
            {
                Intent intent = new Intent(this, typeof(MainActivity));
                // ReorderToFront brings an already running MainActivity to the front instead of
                // stacking a new copy.
                intent.AddFlags(ActivityFlags.ReorderToFront);
                intent.PutExtra("MessageID", content);
                StartActivity(intent);
            }

            // The activity finishes whether or not a MessageID was present, so it does not remain
            // on the back stack.
            this.Finish();

        }
    }


    public class UsbDeviceAttachedReceiver : BroadcastReceiver
    {
        Context _context;

        public override void OnReceive(Context context, Intent intent)
        {
            _context = context;

            if (context is MainActivity mainActivity)
            {
                mainActivity.AddLog("Device attached.");
            }

        }



    }


    public class UsbDeviceDetachedReceiver : BroadcastReceiver
    {
        Context _context;

        public override void OnReceive(Context context, Intent intent)
        {
            _context = context;

            if (context is MainActivity mainActivity)
            {
                mainActivity.AddLog("Device detached.");
            }

        }

    }

    public class UsbAccessoryDetachedReceiver : BroadcastReceiver
    {
        Context _context;

        public override void OnReceive(Context context, Intent intent)
        {
            _context = context;

            try
            {
                if (context is MainActivity mainActivity)
                {
                    mainActivity.AddLog("Accessory detached.");
                }
            }
            catch (Exception ex)
            {
                // A failure while logging is written to the local error log instead of escaping
                // OnReceive.
                Evtetro.Common.LogWriterClass.WriteErrorLog("UsbAccessoryDetachedReceiver.OnReceive", ex, "None");
            }
        }


    }
}
