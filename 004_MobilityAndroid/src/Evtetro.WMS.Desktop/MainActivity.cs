/*
 * Hosts the Xamarin.Forms app on Android and funnels barcode input from several scanner families
 * into whichever text box is active. OnCreate installs the global exception handlers, initializes
 * Forms and its plugins, fills the IoC container, loads App and, based on the device model, starts
 * the Honeywell or CipherLab reader. OnStart connects the Cognex reader, while OnResume and
 * OnPause pair up to register and unregister broadcast receivers and to reconnect or release the
 * hardware. Cognex read callbacks, Honeywell barcode events and DECODE_HOME intents all end in
 * SetTextIntoActiveTextbox. Sync services are started and stopped through MessagingCenter
 * messages, and static fields expose the running activity and App to the rest of the program.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Cognex.Dataman.Sdk;
using Com.Cognex.Mobile.Barcode.Sdk;
using Com.Evtetro.Barcode.Mobility;
using Com.Cipherlab.Barcode;
using Com.Honeywell.Aidc;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.CurrentActivity;
using Plugin.Vibrate;
using Evtetro.Common;
using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Native;
using Evtetro.WMS.Sync.Background;
using Evtetro.WMS.Sync.Data;
using Evtetro.WMS.Sync.Messages;
using Evtetro.WMS.Sync.Services;
using ScannerHardware;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Tr.SynoTor.JalleNo.Mobile;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using XLabs.Ioc;
using XLabs.Platform.Services.Media;
using XLabs.Platform.Services.Media.Contracts;
using XLabs.Platform.Services.Media.Droid;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// SingleTop makes a relaunch reuse this instance and deliver the intent to OnNewIntent.
    /// Because orientation and screen-size changes are declared here, rotation calls
    /// OnConfigurationChanged instead of recreating the activity, so scanner connections and
    /// receivers survive it.
    /// </summary>
    [Activity(Theme = "@style/Theme.Evtetro", MainLauncher = false, Label = "Mobility",
        Icon = "@mipmap/icon",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
        WindowSoftInputMode = Android.Views.SoftInput.AdjustResize,
        LaunchMode = LaunchMode.SingleTop)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity,
        ReaderDevice.IOnConnectionCompletedListener,
        ReaderDevice.IReaderDeviceListener,
        BarcodeReader.IBarcodeListener
    {
        /// <summary>
        /// Set to the newest instance in OnCreate; nothing in this class clears it.
        /// </summary>
        public static Android.App.Activity InvokeActivity;
        /// <summary>
        /// Returns _current. That field is set only at the very end of OnCreate and is cleared in
        /// OnDestroy, so callers can get null before setup finishes or after the activity is
        /// destroyed.
        /// </summary>
        public static MainActivity PrimaryActivity
        {
            get
            {
                return _current;
            }
        }
        private static bool _initialized = false;
        private static MainActivity _current;
        /// <summary>
        /// Captured in OnCreate and read again by ReaderDisconnected, which uses it to decide
        /// whether a built-in scanner keeps the attached flag set.
        /// </summary>
        public string ModelName = string.Empty;
        /// <summary>
        /// Ignores the requested resid and applies Resource.Style.MainTheme instead. The theme
        /// named in the Activity attribute is therefore replaced every time the framework applies a
        /// theme resource.
        /// </summary>
        protected override void OnApplyThemeResource(Android.Content.Res.Resources.Theme theme, int resid, bool first)
        {
            base.OnApplyThemeResource(theme, Resource.Style.MainTheme, first);
        }
        /// <summary>
        /// Pairs with myReceiver. OnResume registers the receiver only while this is false, and
        /// OnPause unregisters it only while this is true. Android throws when asked to unregister
        /// a receiver that is not registered, so the flag has to stay in step with the real state.
        /// </summary>
        private bool myReceiverRegistered = false;
        private MotorolaScannerReceiver myReceiver;
        private MotorolaAvailableReceiver motorolaAvailableReceiver;
        private CipherLabDataReceiver myCipherDataReceiver = null;
        /// <summary>
        /// Set once in OnResume and never reset in this class. The availability receiver is
        /// therefore registered at most once per instance, and the enumeration broadcast in
        /// OnResume goes out only on the first resume.
        /// </summary>
        private bool motorolaReceiverRegistered = false;
        protected override void OnCreate(Bundle bundle)
        {
            // Hooked before anything else runs, so failures during Forms or plugin initialization
            // still reach LogUnhandledException.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;

            System.Console.WriteLine("OnCreate before");
            // Android 22 doesn't draw the status bar if present: https://bugzilla.xamarin.com/show_bug.cgi?id=46077
            if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21)
            {
                Window.SetFlags(WindowManagerFlags.DrawsSystemBarBackgrounds, WindowManagerFlags.DrawsSystemBarBackgrounds);
                // Reflection on a private field of FormsAppCompatActivity. Two field names are
                // tried because the field is looked up by name only. Zero is written only when the
                // field exists and this activity is an instance of the type that declares it;
                // otherwise nothing changes.
                FieldInfo statusBarHeightField = typeof(Xamarin.Forms.Platform.Android.FormsAppCompatActivity).GetField("statusBarHeight", BindingFlags.Instance | BindingFlags.NonPublic);
                if (statusBarHeightField == null)
                    statusBarHeightField = typeof(Xamarin.Forms.Platform.Android.FormsAppCompatActivity).GetField("_statusBarHeight", BindingFlags.Instance | BindingFlags.NonPublic);

                if (statusBarHeightField != null && statusBarHeightField.DeclaringType.IsInstanceOfType(this))
                    statusBarHeightField.SetValue(this, 0);
            }

            // The window flags above are set before base.OnCreate, that is, before any content
            // view exists.
            base.OnCreate(bundle);
            System.Console.WriteLine("OnCreate");
            // Forms must be initialized before the plugins and before LoadApplication. SetupIoc
            // runs before App is constructed, so services are already registered when App starts.
            Xamarin.Forms.Forms.Init(this, bundle);
            Acr.UserDialogs.UserDialogs.Init(this);
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, bundle);
            Xamarin.Essentials.Platform.Init(this, bundle);
            SetupIoc();

            MainApp = new App();
            LoadApplication(MainApp);
            Window.SetSoftInputMode(Android.Views.SoftInput.StateHidden);

            // While a scanner is connected the soft keyboard is kept hidden; when the scanner
            // disconnects, the keyboard is shown. Both modes keep AdjustResize so the layout
            // shrinks above the keyboard.
            DesktopClient.OnScannerConnected += delegate (object sender, EventArgs e)
            {
                Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateAlwaysHidden);
            };
            DesktopClient.OnScannerDisconnected += delegate (object sender, EventArgs e)
            {
                Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateVisible);
            };
            // Tells Forms to resize its content for the keyboard rather than pan it, which matches
            // the native AdjustResize mode.
            global::Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(global::Xamarin.Forms.Application.Current.On<global::Xamarin.Forms.PlatformConfiguration.Android>(), Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
            // Created here but registered only in OnResume, with the scan-intent filter defined
            // there.
            myReceiver = new MotorolaScannerReceiver(ScannerActivity.Home);

            InvokeActivity = this;

            // Restores the always-hidden keyboard mode after LoadApplication and the handlers
            // above have been wired.
            Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateAlwaysHidden);

            //setup Honeywell Scanner
            ModelName = Xamarin.Essentials.DeviceInfo.Model;
            // Substring test on the upper-cased model, so any model containing D75E or CT matches;
            // for example "abct9" becomes "ABCT9", which contains "CT". AidcManager.Create
            // completes later in AidcCallback.OnCreated, so _honeywellBarcodeReader stays null
            // until then, and every use of it checks for null.
            if (ModelName.ToUpper().Contains("D75E") || ModelName.ToUpper().Contains("CT"))
            {
                AidcManager.Create(this, new AidcCallback(this));
                DesktopClient.IsScannerAttached = true;
                DesktopClient.ScannerAttached = ModelName;
            }

            // The reader module is kept in a static field so the nested CipherLabDataReceiver can
            // reach it. Configuration waits for the SERVICE_CONNECTED broadcast this receiver
            // listens for.
            if (ModelName.ToLower().Contains("cipherlab rs"))
            {
                cipherReaderModule = ReaderManager.InitInstance(this);
                myCipherDataReceiver = new CipherLabDataReceiver();
                var cipherFilter = new IntentFilter();
                cipherFilter.AddAction("com.cipherlab.barcodebaseapi.SERVICE_CONNECTED");
                this.RegisterReceiver(myCipherDataReceiver, cipherFilter);
                DesktopClient.IsScannerAttached = true;
                DesktopClient.ScannerAttached = ModelName;
            }

            //Remove hardware menu key
            try
            {
                // Sets the private Java field sHasPermanentMenuKey on ViewConfiguration to false,
                // so the framework treats the device as having no hardware menu key and the action
                // bar shows its overflow menu. Any failure, such as the field not existing, is
                // swallowed and startup continues.
                var config = ViewConfiguration.Get(this);
                var menuKeyField = config.Class.GetDeclaredField("sHasPermanentMenuKey");
                if (menuKeyField != null)
                {
                    menuKeyField.Accessible = true;
                    menuKeyField.SetBoolean(config, false);
                }
            }
            catch (Exception)
            {
            }
            Trace.AutoFlush = true;
            // The scanner-enumeration broadcast and the sync wiring are handed to
            // DesktopClient.Form.SafeInvokeV. The reply is handled by MotorolaAvailableReceiver,
            // which is registered in OnResume; OnResume also repeats this broadcast after
            // registering it.
            DesktopClient.Form.SafeInvokeV<MainForm>((f) =>
            {
                var motorolaIntent = new Intent();
                motorolaIntent.SetAction("com.motorolasolutions.emdk.datawedge.api.ACTION_ENUMERATESCANNERS");
                SendBroadcast(motorolaIntent);

                WireUpSyncTasks();
            }, "", "OnCreate");
            // PrimaryActivity starts returning this instance only from here on.
            _initialized = true;
            _current = this;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Runs on every start. InitCognex fetches the reader again and reconnects it, and
            // OnStop undoes the availability listening so this call can restart it.
            InitCognex();
        }

        protected override void OnResume()
        {
            base.OnResume();
            System.Console.WriteLine("OnResume");
            // Lower-case form of the model test in OnCreate, so it matches the same models. Here
            // ScannerAttached receives the lower-cased name.
            var name = Xamarin.Essentials.DeviceInfo.Model.ToLower();
            if (name.Contains("d75e") || name.Contains("ct"))
            {
                DesktopClient.IsScannerAttached = true;
                DesktopClient.ScannerAttached = name;
            }

            // Registers the scan-intent receiver again after OnPause removed it. Only the actions
            // listed here reach myReceiver.
            if (!myReceiverRegistered)
            {
                // Define intents and categories to watch for
                IntentFilter intentFilter = new IntentFilter();
                intentFilter.AddAction("com.evtetro.SCAN");
                intentFilter.AddAction("com.barcode.sendBroadcast");
                intentFilter.AddAction("com.honeywell.scantointent.intent.action.SCAN_ACTION");
                intentFilter.AddAction("com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA");
                intentFilter.AddAction("com.cipherlab.barcodebaseapi.PASS_DATA_2_APP");
                intentFilter.AddCategory(Intent.CategoryDefault);

                // Register the broadcast receivers
                RegisterReceiver(myReceiver, intentFilter);
                myReceiverRegistered = true;
            }

            // The availability receiver is registered only on the first resume. The enumeration
            // broadcast is sent after registration, so the reply can be received.
            if (!motorolaReceiverRegistered)
            {
                if (motorolaAvailableReceiver == null)
                {
                    motorolaAvailableReceiver = new MotorolaAvailableReceiver();
                }
                RegisterReceiver(motorolaAvailableReceiver, new IntentFilter("com.motorolasolutions.emdk.datawedge.api.ACTION_ENUMERATEDSCANNERLIST"));
                motorolaReceiverRegistered = true;

                var enumIntent = new Intent();
                enumIntent.SetAction("com.motorolasolutions.emdk.datawedge.api.ACTION_ENUMERATESCANNERS");
                SendBroadcast(enumIntent);
            }


            // OnPause disconnects the Cognex reader, so it is reconnected here when it comes back
            // disconnected; the result arrives in OnConnectionCompleted.
            if (ScannerHardware.ScannerHardware.ReaderDevice != null)
            {
                if (ScannerHardware.ScannerHardware.ReaderDevice.ConnectionState == ConnectionState.Disconnected)
                {
                    if (mx1000Exists) AddLog("trying to reconnect on resume");
                    ScannerHardware.ScannerHardware.ReaderDevice.Connect(this);
                }
            }

            // Takes back the claim given up in OnPause. Exceptions, for example from a reader
            // already closed, are swallowed so resuming is not interrupted.
            if (_honeywellBarcodeReader != null)
            {
                try
                {
                    _honeywellBarcodeReader.Claim();
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// Mirrors OnResume: unregisters the scan receiver, disconnects a connected Cognex reader
        /// and releases the Honeywell claim. The availability receiver stays registered.
        /// </summary>
        protected override void OnPause()
        {
            if(this.myReceiverRegistered) 
            {
                this.UnregisterReceiver(this.myReceiver);
                this.myReceiverRegistered = false;
            }


            if (ScannerHardware.ScannerHardware.ReaderDevice != null)
            {
                if (ScannerHardware.ScannerHardware.ReaderDevice.ConnectionState == ConnectionState.Connected)
                {
                    ScannerHardware.ScannerHardware.ReaderDevice.Disconnect();
                }
            }

            if (_honeywellBarcodeReader != null)
            {
                try
                {
                    _honeywellBarcodeReader.Release();
                }
                catch (Exception)
                {
                }
            }
            base.OnPause();
        }

        /// <summary>
        /// Called on rotation instead of recreating the activity, because of the
        /// ConfigurationChanges attribute; only the base behaviour runs.
        /// </summary>
        public override void OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// With SingleTop, a relaunch arrives here. Intent is replaced so that OnPostResume reads
        /// the new extras. A DECODE_HOME intent carries a barcode in its extra and goes down the
        /// same path as hardware scans. SetTextIntoActiveTextbox is not awaited, so the toast with
        /// the action name follows at once, for every new intent.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            this.Intent = intent;
            if (intent.Action == "com.evtetro.receiver.DECODE_HOME")
            {
                var barcode = intent.GetStringExtra("com.evtetro.receiver.EXTRA_PARAMETER");
                SetTextIntoActiveTextbox(barcode);
            }
            Acr.UserDialogs.UserDialogs.Instance.Toast(intent.Action);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
        {
            // Forwards the result to Xamarin.Essentials so its pending permission requests can
            // complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public override bool OnMenuOpened(int featureId, IMenu menu)
        {
            // Only for the action-bar menu: it looks up setOptionalIconsVisible(boolean) on the
            // menu's runtime Java class through JNI and calls it with true so the items show their
            // icons. If the class lacks the method, GetMethodID throws, the message is logged, and
            // the menu still opens.
            if (featureId == (int)WindowFeatures.ActionBar && menu != null)
            {
                try
                {
                    var methodId = JNIEnv.GetMethodID(
                        JNIEnv.GetObjectClass(menu.Handle),
                        "setOptionalIconsVisible",
                        "(Z)V"
                        );

                    var args = new JValue[]
                    {
                            new JValue (true) // Could also use JValue.ValueOf but sets explicitly (This step is optional, that is you can omit this step to keep the icons hidden in menu items)
                    };

                    JNIEnv.CallVoidMethod(menu.Handle, methodId, args);
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("MainActivity - Something went wrong calling setOptionalIconsVisible(Z) - exception: {0}", e.Message);
                }
            }

            return base.OnMenuOpened(featureId, menu);
        }

        //makes icons show on menu popup
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Makes the same JNI call each time the options menu is prepared, so icons are shown
            // on the popup as well as on the action-bar menu.
            try
            {
                var methodId = JNIEnv.GetMethodID(
                    JNIEnv.GetObjectClass(menu.Handle),
                    "setOptionalIconsVisible",
                    "(Z)V"
                    );

                var args = new JValue[]
                {
                    new JValue (true) // Could also use JValue.ValueOf but sets explicitly (This step is optional, that is you can omit this step to keep the icons hidden in menu items)
                };

                JNIEnv.CallVoidMethod(menu.Handle, methodId, args);

            }
            catch (Exception e)
            {
                System.Console.WriteLine("MainActivity - Something went wrong calling setOptionalIconsVisible(Z) - exception: {0}", e.Message);
            }
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Method to deal with app top/left menu 
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            bool ret = true;
            // Matches android.R.id.home, the top-left icon. On a match the current application is
            // closed and false is returned, so the item is reported as not consumed; every other
            // item goes to the base handler.
            const long idHome = 0x0102002c; //android.R.id.home;

            if (item.ItemId == idHome)
            {
                // User Hit Application Icon (Top Left Icon)
                DesktopClient.CloseCurrentApplication();
                ret = false;
            }
            else
                ret = base.OnOptionsItemSelected(item);

            return ret;
        }

        /// <summary>
        /// Stops the three background services started through the MessagingCenter subscriptions in
        /// WireUpSyncTasks. Each stop sits in its own empty catch so that one failure does not skip
        /// the others.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                var reloadIntent = new Intent(this, typeof(DroidReloadTaskService));
                StopService(reloadIntent);
            }
            catch { }
            try
            {
                var uploadIntent = new Intent(this, typeof(DroidSyncTaskService));
                StopService(uploadIntent);
            }
            catch { }

            try
            {
                var dloadIntent = new Intent(this, typeof(DroidDownloadTaskService));
                StopService(dloadIntent);
            }
            catch { }


            // Stops USB availability listening and clears isListeningForUsb, so the next OnStart
            // lets InitCognex start listening again.
            if (ScannerHardware.ScannerHardware.ReaderDevice != null)
            {
                try
                {
                    ScannerHardware.ScannerHardware.ReaderDevice.StopAvailabilityListening();
                    isListeningForUsb = false;
                }
                catch (Exception)
                {
                }
            }

            base.OnStop();
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();

            // A MessageID extra triggers an OpenConversationMessage posted on the main thread. The
            // extra is then removed so later resumes of the same intent don't reopen the
            // conversation. OnNewIntent may have swapped in a newer intent before this runs.
            if (this.Intent.Extras != null)
            {
                var messageID = this.Intent.Extras.GetString("MessageID");
                if (!string.IsNullOrEmpty(messageID))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        MessagingCenter.Send<OpenConversationMessage>(new OpenConversationMessage(messageID), "OpenConversationMessage");
                    });
                }
                this.Intent.RemoveExtra("MessageID");
            }
        }

        /// <summary>
        /// Activity results are dropped entirely; the base implementation is not called.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] global::Android.App.Result resultCode, Intent data)
        {
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        protected override void OnDestroy()
        {
            // Cleared only when it still points at this instance, so a newer activity that already
            // replaced _current keeps its reference.
            if (_current == this)
            {
                _current = null;
            }
            // Honeywell teardown: the listener is removed first, then the reader is closed before
            // the manager that created it. Each stage logs its own failure, so a failing listener
            // removal still lets the close run.
            if (_honeywellBarcodeReader != null)
            {
                try
                {
                    _honeywellBarcodeReader.RemoveBarcodeListener(this);
                }
                catch (Exception e)
                {
                    LogWriterClass.WriteErrorLog("OnDestroy Honeywell", e);
                }
            }

            try
            {
                if (_honeywellBarcodeReader != null)
                    _honeywellBarcodeReader.Close();

                if (_honeywellAidcManager != null)
                    _honeywellAidcManager.Close();
            }
            catch (Exception e)
            {
                LogWriterClass.WriteErrorLog("OnDestroy Honeywell", e);
            }

            if (cipherReaderModule != null)
            {
                cipherReaderModule.Release();
            }

            base.OnDestroy();

        }

        #region Scanner Cognex
        /// <summary>
        /// Both stay null until AidcCallback.OnCreated fills them, and only on models matched in
        /// OnCreate.
        /// </summary>
        protected Com.Honeywell.Aidc.BarcodeReader _honeywellBarcodeReader { get; set; }
        protected Com.Honeywell.Aidc.AidcManager _honeywellAidcManager { get; set; }

        /// <summary>
        /// Backs the XLabs resolver. SetupIoc installs it globally only when no resolver has been
        /// set yet.
        /// </summary>
        private XLabs.Ioc.SimpleContainer resolverContainer = new XLabs.Ioc.SimpleContainer();
        /// <summary>
        /// Controls the battery loop in StartBatteryReporter. ReaderConnected replaces it with a
        /// fresh source, and ReaderDisconnected cancels it.
        /// </summary>
        private CancellationTokenSource _cancelationTokenSource = new CancellationTokenSource();
        public bool Is_TC55 { get; set; }

        private bool isListeningForUsb = false;

        /// <summary>
        /// Turns true the first time the Cognex reader reports Connected and is never reset here.
        /// Until then, disconnect handling and connection-error toasts are suppressed, so devices
        /// that never had the reader stay quiet.
        /// </summary>
        private bool mx1000Exists = false;



        /// <summary>
        /// Replaces the static ReaderDevice each time it is called. Availability listening is
        /// started once per start/stop cycle. This activity receives availability, connection-state
        /// and read callbacks. Images and graphics are enabled so read results can carry a picture
        /// for SetTextIntoActiveTextbox. The outcome of Connect is reported to
        /// OnConnectionCompleted.
        /// </summary>
        void InitCognex()
        {
            ScannerHardware.ScannerHardware.ReaderDevice = ReaderDevice.GetMXDevice(this);
            if (!isListeningForUsb)
            {
                ScannerHardware.ScannerHardware.ReaderDevice.StartAvailabilityListening();

                isListeningForUsb = true;
            }
            ScannerHardware.ScannerHardware.ReaderDevice.SetReaderDeviceListener(this);
            ScannerHardware.ScannerHardware.ReaderDevice.EnableImage(true);
            ScannerHardware.ScannerHardware.ReaderDevice.EnableImageGraphics(true);

            ScannerHardware.ScannerHardware.ReaderDevice.Connect(this);

        }

        /* ReaderDevice.IOnConnectionCompleted callback function.
         */
        public void OnConnectionCompleted(ReaderDevice reader, Java.Lang.Throwable error)
        {
            // A connection error is acted on only after the reader has connected at least once;
            // earlier failures are ignored.
            if (error != null)
            {
                if (mx1000Exists)
                {
                    ReaderDisconnected();
                    System.Console.WriteLine(error.Message.ToString());
                }
            }
        }

        /* ReaderDevice.IReaderDeviceListener callback function.
         */
        public void OnAvailabilityChanged(ReaderDevice reader)
        {

            // When the reader becomes available it is connected; any other availability
            // disconnects it and runs the disconnect handling.
            if (reader.GetAvailability() == ReaderDevice.Availability.Available)
            {
                ScannerHardware.ScannerHardware.ReaderDevice.Connect(this);
            }
            else
            {
                ScannerHardware.ScannerHardware.ReaderDevice.Disconnect();
                ReaderDisconnected();
            }
        }

        /* ReaderDevice.IReaderDeviceListener callback function.
         */
        public void OnConnectionStateChanged(ReaderDevice reader)
        {
            try
            {
                // Connected marks the reader as present and configures it. Disconnected is handled
                // only when the reader was connected at some point before.
                if (reader.ConnectionState == ConnectionState.Connected)
                {
                    mx1000Exists = true;

                    ReaderConnected();
                }
                else if (mx1000Exists && reader.ConnectionState == ConnectionState.Disconnected)
                {
                    ReaderDisconnected();
                }
            }
            catch (Exception e)
            {
                LogWriterClass.WriteErrorLog("OnConnectionStateChanged", e);
            }
        }

        /* ReaderDevice.IReaderDeviceListener callback function.
         */
        public async void OnReadResultReceived(ReaderDevice reader, ReadResults results)
        {
            // Only the first entry of a non-empty result set is used, and only if it is a good
            // read. When images are wanted, the SVG graphics are rendered over the image if
            // present, otherwise the plain image is used. With no image at all, the text is sent
            // alone.
            if (results != null)
            {
                DesktopClient.IsScannerAttached = true;

                if (results.Count > 0)
                {
                    var result = results.GetResultAt(0);

                    if (result.IsGoodRead)
                    {
                        if (ScannerHardware.ScannerHardware.IncludeBarcodeImage == false){
                            await SetTextIntoActiveTextbox(result.ReadString);
                        }else{
                            Bitmap image = null;
                            if (result.Image != null)
                            {
                                if (!String.IsNullOrEmpty(result.ImageGraphics))
                                {
                                    image = ScannerHardware.ScannerHardware.RenderSvg(result.ImageGraphics, result.Image);
                                }
                                else
                                {
                                    image = result.Image;
                                }
                            }
                            if (image == null)
                            {
                                await SetTextIntoActiveTextbox(result.ReadString);
                            }
                            else
                            {
                                await SetTextIntoActiveTextbox(result.ReadString, image);
                            }
                        }
                    }  
                }
            }
        }

        /// <summary>
        /// The device-type reply fills ScannerName later, through the listener callback. The toast
        /// and header label built before the GET DEVICE.TYPE command therefore use the previous
        /// name, or the fallback text on the first connection. A new token source is created before
        /// the battery loop starts so the loop is not already cancelled.
        /// </summary>
        private void ReaderConnected()
        {
            try
            {
                DesktopClient.IsScannerAttached = true;
                ScannerHardware.ScannerHardware.ScannerType = ScannerHardware.ScannerType.DataMan;
                ScannerHardware.ScannerHardware.ScannerStateChanged(new BarcodeMessageEventArgs("connected"));

                var listener = new DeviceTypeListener();
                listener.SetResponseAction((obj) =>
                {
                    ScannerHardware.ScannerHardware.ScannerName = obj;
                });
                AddLog(string.Format("Connected to {0}", ScannerHardware.ScannerHardware.ScannerName ?? "the device"));
                DesktopClient.AppHeaderModel.ScannerName = DesktopClient.ScannerAttached = $"Cognex {ScannerHardware.ScannerHardware.ScannerName ?? "MX-1000"}";
                Evtetro.WMS.Desktop.Services.DeviceSettings.UpdatePortalDeviceInfo();
                ScannerHardware.ScannerHardware.ReaderDevice.DataManSystem.SendCommand("GET DEVICE.TYPE", listener);

                _cancelationTokenSource = new CancellationTokenSource();
                StartBatteryReporter();
                ScannerHardware.ScannerHardware.ReaderDevice.DataManSystem.SendCommand("SET IMAGE.SIZE 0");
                ScannerHardware.ScannerHardware.ReaderDevice.DataManSystem.SendCommand("SET IMAGE.FORMAT 0");
            }
            catch (Exception e)
            {
                LogWriterClass.WriteErrorLog("ReaderConnected", e);
            }
        }
        /// <summary>
        /// Models with their own scanners keep IsScannerAttached true and return early, so losing
        /// the Cognex reader doesn't mark them as unattached: D75E, CT, names starting with TC, and
        /// CipherLab RS. Otherwise, once the reader has existed, this flags the detach, notifies
        /// listeners, stops the battery loop and sends zeroed battery info for both entries so both
        /// displays clear.
        /// </summary>
        private void ReaderDisconnected()
        {
            try
            {
                if (ModelName.ToUpper().Contains("D75E") || ModelName.ToUpper().Contains("CT") || ModelName.StartsWith("TC", StringComparison.InvariantCultureIgnoreCase))
                {
                    DesktopClient.IsScannerAttached = true;
                    return;
                }

                if (ModelName.ToLower().Contains("cipherlab rs"))
                {
                    DesktopClient.IsScannerAttached = true;
                    return;
                }

                if (!mx1000Exists) return;

                DesktopClient.IsScannerAttached = false;
                ScannerHardware.ScannerHardware.ScannerStateChanged(new BarcodeMessageEventArgs("disconnected"));
                ScannerHardware.ScannerHardware.ScannerType = ScannerHardware.ScannerType.None;

                if (mx1000Exists)
                    AddLog("Disconnected from the device.\nSqueeze the trigger to wake it up.");
                if (_cancelationTokenSource != null)
                {
                    _cancelationTokenSource.Cancel();
                }

                MainApp.BatteryInfoHandler(this, new ScannerBatteryInfo(0, 0, false, string.Empty, false));
                MainApp.BatteryInfoHandler(this, new ScannerBatteryInfo(0, 0, false, string.Empty, true));
            }
            catch (Exception e)
            {
                LogWriterClass.WriteErrorLog("ReaderDisconnected", e);
            }
        }

        /// <summary>
        /// Scans are dropped while a message box is shown or the current field is read-only. During
        /// validation they are queued through AddNextScan and no ScannerMessage is sent. Otherwise,
        /// when an app and active text box exist and the app is not busy, the text box is filled
        /// and its action runs. Every path that doesn't return early ends by publishing a
        /// ScannerMessage for non-empty data.
        /// </summary>
        private async Task SetTextIntoActiveTextbox(string data, Bitmap image = null)
        {
            if(DesktopClient.IsShowingMessageBox)
            {
                return;
            }

            if (DesktopClient.CurrentApplication?.CurrentField != null && DesktopClient.CurrentApplication.CurrentField.ReadOnly)
            {
                return;
            }

            if ((DesktopClient.CurrentApplication != null && DesktopClient.CurrentApplication.bIsValidating) ||
                (DesktopClient.CurrentApplication?.CurrentField != null && DesktopClient.CurrentApplication.CurrentField.ReadOnly))
            {
                DesktopClient.AddNextScan(data);
                return;
            }
            else if (DesktopClient.CurrentApplication != null && DesktopClient.activeTextBox != null && !DesktopClient.CurrentApplication.IsBusy)
            {
                byte[] imageRaw = null;
                if (image != null)
                {
                    using (var fileStream = new MemoryStream())
                    {
                        // The image is compressed to JPEG at quality 75 and copied into a byte
                        // array. The ImageSource factory builds a new MemoryStream over that array
                        // each time it is called, instead of reusing a stream that may already be
                        // consumed.
                        await image.CompressAsync(Bitmap.CompressFormat.Jpeg, 75, fileStream);
                        fileStream.Position = 0;

                        imageRaw = new byte[fileStream.Length];
                        fileStream.Read(imageRaw, 0, imageRaw.Length);
                    }
                }

                // Removes exactly one trailing newline: "ABC\n" becomes "ABC", while "ABC\r\n"
                // becomes "ABC\r".
                if (data.EndsWith("\n"))
                {
                    data = data.Remove(data.Length - 1);
                }

                // The text is set here and again inside the SafeInvokeV callback, right before
                // Unfocus and DoAction run.
                DesktopClient.activeTextBox.Text = data;

                DesktopClient.Form.SafeInvokeV<MainForm>((f) =>
                {
                    if (imageRaw != null)
                    {
                        DesktopClient.activeTextBox.ScanImage = new Xamarin.Forms.Image
                        {
                            Source = Xamarin.Forms.ImageSource.FromStream(() =>
                                new MemoryStream(imageRaw))
                        };
                    }

                    DesktopClient.activeTextBox.Text = data;
                    try
                    {
                        DesktopClient.activeTextBox.Unfocus();
                    }
                    catch { }
                    // DoAction moves the form forward with the scanned value. The log line
                    // afterwards reads CurrentField, which needs CurrentApplication to still
                    // exist.
                    if (DesktopClient.activeTextBox.DoAction != null)
                    {
                        DesktopClient.activeTextBox.DoAction.Execute(null);
                        System.Console.WriteLine("CurrentField: {0}", DesktopClient.CurrentApplication.CurrentField.Name);
                    }

                }, "", "SetTextIntoActiveTextbox");
            }

            if (!data.IsNullOrEmpty())
                MessagingCenter.Send<ScannerMessage>(new ScannerMessage(data, null), "ScannerMessage");
        }

        /// <summary>
        /// Register with an instance hands out that object, and RegisterSingle yields one shared
        /// instance. Resolver.Resolve can only see registrations made before it, so the resolve of
        /// IDataAsyncService has to stay after the registrations it relies on.
        /// </summary>
        private void SetupIoc()
        {
            if (!XLabs.Ioc.Resolver.IsSet)
                XLabs.Ioc.Resolver.SetResolver(resolverContainer.GetResolver());

            resolverContainer.Register<Acr.UserDialogs.IUserDialogs>(Acr.UserDialogs.UserDialogs.Instance);
            resolverContainer.Register<Acr.Notifications.INotifications>(Acr.Notifications.Notifications.Instance);

            resolverContainer.RegisterSingle<ICurrentService, CurrentService>();
            resolverContainer.RegisterSingle<IFileServiceShared, FileServiceShared>();
            resolverContainer.RegisterSingle<IDeviceService, DeviceService>();
            resolverContainer.RegisterSingle<ISQLite, Evtetro.WMS.Data.Droid.SQLite_Droid>();
            resolverContainer.RegisterSingle<ISQLiteAsync, Evtetro.WMS.Data.Droid.SQLiteAsync_Droid>();
            resolverContainer.RegisterSingle<IDataAsyncService, DataAsyncService>();
            XLabs.Ioc.Resolver.Resolve<IDataAsyncService>(); // the device's local tables (batch mode) are created as the data service starts
            resolverContainer.RegisterSingle<IOffline100Mapper, Offline100Mapper>();
            resolverContainer.Register<ISoundService, XLabs.Platform.Services.Media.SoundService>();
            resolverContainer.Register<IMediaPicker, MediaPicker>();
            resolverContainer.Register<IPhotoResizer, PhotoResizer>();
            resolverContainer.Register<IActionSheet, ActionSheet>();
        }
        #endregion

        /// <summary>
        /// Set in OnCreate. ReaderDisconnected and the battery loop use it to push battery info to
        /// the UI.
        /// </summary>
        public static App MainApp;

        #region Syncing
        /// <summary>
        /// Serializes writes to Fatal.log from the two exception handlers. WriteAllText overwrites
        /// the file, so only the latest fatal error is kept.
        /// </summary>
        static object fatalLock = new object();

        /// <summary>
        /// Creates the hub once and reuses it. The messages map to services: start or stop sync,
        /// start reload, and download with the message URL passed as the "Url" extra.
        /// LoadDataRecordMessage only shows a toast.
        /// </summary>
        private void WireUpSyncTasks()
        {
            DesktopClient.Hub = DesktopClient.Hub ?? new SignalRService();
            MessagingCenter.Subscribe<StartForgroundSyncMessage>(this, "StartForgroundSyncMessage", message => StartService(new Intent(this, typeof(DroidSyncTaskService))));
            MessagingCenter.Subscribe<StopForgroundSyncMessage>(this, "StopForgroundSyncMessage", message => StopService(new Intent(this, typeof(DroidSyncTaskService))));
            MessagingCenter.Subscribe<StartForgroundReloadMessage>(this, "StartForgroundReloadMessage", message => StartService(new Intent(this, typeof(DroidReloadTaskService))));
            MessagingCenter.Subscribe<DownloadMessage>(this, "DownloadMessage", message => StartService(new Intent(this, typeof(DroidDownloadTaskService)).PutExtra("Url", message.Url)));
            MessagingCenter.Subscribe<LoadDataRecordMessage>(this, "LoadDataRecordMessage", message => AddLog(message.Message));
        }
        #endregion

        public void AddLog(string text)
        {
            // Shows a three-second toast; used for scanner connection status and data-load
            // messages.
            Acr.UserDialogs.UserDialogs.Instance.Toast(text, TimeSpan.FromSeconds(3));
        }

        /// <summary>
        /// Background loop that repeats every 30 seconds until the current token is cancelled;
        /// WaitOne returns early on cancellation. RegisterReceiver with a null receiver returns the
        /// sticky battery intent. For example, level 45 and scale 50 give (45/50)*100 = 90, which
        /// is sent to the reader. The reader's battery info is then requested for entries 0 and 1.
        /// On any failure, zeroed info is reported for both entries.
        /// </summary>
        private void StartBatteryReporter()
        {
            Task.Run(() =>
            {
                while (!_cancelationTokenSource.Token.IsCancellationRequested)
                {
                    try
                    {
                        var batteryListener1 = new DeviceBatteryListener(this, false);
                        var batteryListener2 = new DeviceBatteryListener(this, true);

                        var ifilter = new IntentFilter(Intent.ActionBatteryChanged);
                        var batteryStatus = this.RegisterReceiver(null, ifilter);
                        var level = batteryStatus.GetIntExtra("level", -1);
                        var scale = batteryStatus.GetIntExtra("scale", -1);
                        int batteryPercentage = (int)(((float)level / (float)scale) * 100);
                        ScannerHardware.ScannerHardware.ReaderDevice.DataManSystem.SendCommand(string.Format("SET MOBILE-DEVICE.BATTERY-STATE {0}", batteryPercentage));

                        byte[] reserved = { };
                        ScannerHardware.ScannerHardware.ReaderDevice.DataManSystem.SendCommand(string.Format("GET BATTERY.INFO 0"), reserved, 100, true, batteryListener1);
                        ScannerHardware.ScannerHardware.ReaderDevice.DataManSystem.SendCommand(string.Format("GET BATTERY.INFO 1"), reserved, 100, true, batteryListener2);
                        _cancelationTokenSource.Token.WaitHandle.WaitOne(30000);
                    }
                    catch (Exception)
                    {
                        MainApp.BatteryInfoHandler(this, new ScannerBatteryInfo(0, 0, false, string.Empty, false));
                        MainApp.BatteryInfoHandler(this, new ScannerBatteryInfo(0, 0, false, string.Empty, true));
                    }
                }
            });
        }
        /// <summary>
        /// Shows the error toast through RunOnUiThread because Android toasts must be created on
        /// the UI thread.
        /// </summary>
        public void OnFailureEvent(BarcodeFailureEvent e)
        {
            RunOnUiThread(() => {
                Toast.MakeText(this, "Error capturing barcode data", ToastLength.Short).Show();
            });

        }

        /// <summary>
        /// Only logs; scanned data reaches the text box through OnBarcodeEvent.
        /// </summary>
        public void OnReadEvent(BarcodeReadEvent e)
        {
            Console.WriteLine("Honeywell barcode: {0}", e.BarcodeData);
        }

        public void OnTriggerEvent(TriggerStateChangeEvent e)
        {
        }

        //Honeywell barcode reader
        public void OnBarcodeEvent(BarcodeReadEvent e)
        {
            if (e.BarcodeData.IsNullOrEmpty()) return;

            Console.WriteLine("Honeywell barcodeevent: {0}", e.BarcodeData);
            RunOnUiThread(() => {
                Bitmap image = _honeywellBarcodeReader.CaptureImage();

                SetTextIntoActiveTextbox(e.BarcodeData.Replace((char)29, '~'), image);
            });
        }

        #region fatal exceptions
        /// <summary>
        /// Wraps the task exception. When the wrapper has no Source, the application key and
        /// current field are written into it, joined with no separator, for example "Application:
        /// X" followed by "Current Field: NOT SET". The exception is then marked observed, so the
        /// runtime treats it as handled.
        /// </summary>
        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs unobservedTaskExceptionEventArgs)
        {
            var newExc = new Exception("TaskSchedulerOnUnobservedTaskException", unobservedTaskExceptionEventArgs.Exception);
            if (newExc.Source.IsNullOrEmpty())
            {
                var src = string.Empty;
                if (DesktopClient.CurrentApplication != null)
                {
                    src = "Application: " + DesktopClient.CurrentApplication.Key;
                    src += $"Current Field: {(DesktopClient.CurrentApplication.CurrentField == null ? "NOT SET" : DesktopClient.CurrentApplication.CurrentField.Name)}";
                    newExc.Source = src;
                }
            }
            LogUnhandledException(newExc);

            unobservedTaskExceptionEventArgs.SetObserved();
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            // ExceptionObject is cast straight to Exception before logging.
            LogUnhandledException((Exception)unhandledExceptionEventArgs.ExceptionObject);
        }

        /// <summary>
        /// Stages run in order and each is guarded: track the error, write Fatal.log in the
        /// Personal folder under fatalLock, build a summary of the app settings, send everything to
        /// the server, then write the local error log. A failed file write doesn't stop the upload.
        /// A failure while reading settings, such as a non-bool value, sends a short log and still
        /// sends the main report with whatever settings were collected.
        /// </summary>
        internal static async void LogUnhandledException(Exception exception)
        {
            try
            {
                string filePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Fatal.log");
                string errorMessage = String.Format("Time: {0}\r\nError: Unhandled Exception\r\n{1}", DateTime.Now, exception.ToString());

                DesktopClient.TrackError(exception, "LogUnhandledExceptions", "enter");
                try
                {
                    lock (fatalLock)
                    {
                        System.IO.File.WriteAllText(filePath, errorMessage);
                    }
                }
                catch (Exception fileEx)
                {
                    DesktopClient.TrackError(fileEx, "LogUnhandledExceptions", "Write error file: " + filePath + "  Messase: " + errorMessage);
                }
                try
                {
                    var settingsBuilder = new StringBuilder();
                    settingsBuilder = settingsBuilder.AppendLine("App Version: " + AppInfo.VersionString);
                    try
                    {
                        // PauseScanner and DisableSignalR are reported as false when missing; the
                        // other keys are left out when absent.
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("PauseScanner"))
                            settingsBuilder.AppendLine($"Pause Scanner: {((bool)Xamarin.Forms.Application.Current.Properties["PauseScanner"])}");
                        else
                            settingsBuilder.AppendLine($"Pause Scanner: false");
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("ValidationAudio"))
                            settingsBuilder.AppendLine($"Validation Audio: {(bool)Xamarin.Forms.Application.Current.Properties["ValidationAudio"]}");
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("AudioCues"))
                            settingsBuilder.AppendLine($"Audio Cues: {(bool)Xamarin.Forms.Application.Current.Properties["AudioCues"]}");
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("AudioValues"))
                            settingsBuilder.AppendLine($"Audio Values: {(bool)Xamarin.Forms.Application.Current.Properties["AudioValues"]}");
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("DisableSignalR"))
                            settingsBuilder.AppendLine($"Disable SignalR: {(bool)Xamarin.Forms.Application.Current.Properties["DisableSignalR"]}");
                        else
                            settingsBuilder.AppendLine($"Disable SignalR: false");
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("BoldFont"))
                            settingsBuilder.AppendLine($"Bond Font: {(bool)Xamarin.Forms.Application.Current.Properties["BoldFont"]}");
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("DisableSoLogs"))
                            settingsBuilder.AppendLine($"Disable SO Logs: {(bool)Xamarin.Forms.Application.Current.Properties["DisableSoLogs"]}");
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("ShowEnterKey"))
                            settingsBuilder.AppendLine($"Show Enter Key: {(bool)Xamarin.Forms.Application.Current.Properties["ShowEnterKey"]}");
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("BtScannerAttached"))
                            settingsBuilder.AppendLine($"BT Scanner Attached: {(bool)Xamarin.Forms.Application.Current.Properties["BtScannerAttached"]}");
                    }
                    catch (Exception xx)
                    {
                        DesktopClient.TrackError(xx, "LogUnhandledExceptions", "writing settings");
                        DesktopClient.SendDeviceLogToServer("MainActivity.LogUnhandledExceptions", xx.Message + " org error: " + exception.Message);
                    }

                    await DesktopClient.SendDeviceLogToServer("MainActivity-LogUnhandledException", $"Check for APP shutdown!\n{errorMessage}\n{exception.ToString()}\n{settingsBuilder.ToString()}");

                    LogWriterClass.WriteErrorLog("MainActivity", exception);
                }
                catch (Exception dException)
                {
                    DesktopClient.TrackError(dException, "LogUnhandledExceptions", "outer write settings");
                }
            }
            catch (Exception topException)
            {
                DesktopClient.TrackError(topException, "LogUnhandledExceptions", "outer catch");
            }
        }
        #endregion

        #region Cipher Setup
        /// <summary>
        /// Static so the nested CipherLabDataReceiver, which has no activity reference, can
        /// configure the reader.
        /// </summary>
        private static ReaderManager cipherReaderModule = null;

        /// <summary>
        /// Once the CipherLab service connects, keyboard emulation and the automatic Enter are
        /// turned off, so scans are no longer typed as keystrokes and can arrive as the broadcasts
        /// OnResume listens for. Each parameter set is read first, changed, then written back, so
        /// other settings stay as they were. The header then shows the reader type.
        /// </summary>
        private class CipherLabDataReceiver : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
                if (intent.Action == "com.cipherlab.barcodebaseapi.SERVICE_CONNECTED")
                {
                    var outputConfiguration = new Com.Cipherlab.Barcode.Decoderparams.ReaderOutputConfiguration();
                    cipherReaderModule.Get_ReaderOutputConfiguration(outputConfiguration);
                    outputConfiguration.EnableKeyboardEmulation = Com.Cipherlab.Barcode.Decoder.KeyboardEmulationType.None;
                    outputConfiguration.AutoEnterWay = Com.Cipherlab.Barcode.Decoder.OutputEnterWay.Disable;
                    cipherReaderModule.Set_ReaderOutputConfiguration(outputConfiguration);

                    var notificationParams = new Com.Cipherlab.Barcode.Decoderparams.NotificationParams();
                    cipherReaderModule.Get_NotificationParams(notificationParams);
                    notificationParams.ReaderBeep = Com.Cipherlab.Barcode.Decoder.BeepType.Default;
                    cipherReaderModule.Set_NotificationParams(notificationParams);

                    DesktopClient.IsScannerAttached = true;
                    DesktopClient.AppHeaderModel.ScannerName = DesktopClient.ScannerAttached = "CipherLabs " + cipherReaderModule.ReaderType.ToString();
                }
            }
        }
        #endregion

        #region Motorola Receiver
        /// <summary>
        /// Treats any reply to the enumeration broadcast as a scanner being present; the list
        /// inside the reply is not read. The header gets the lower-cased device model, and the
        /// portal device info is refreshed.
        /// </summary>
        class MotorolaAvailableReceiver : BroadcastReceiver
        {

            public override void OnReceive(Context context, Intent intent)
            {
                if (intent.Action.Equals("com.motorolasolutions.emdk.datawedge.api.ACTION_ENUMERATEDSCANNERLIST"))
                {
                    DesktopClient.IsScannerAttached = true;
                    DesktopClient.AppHeaderModel.ScannerName = DesktopClient.ScannerAttached = Xamarin.Essentials.DeviceInfo.Model.ToLower();
                    Evtetro.WMS.Desktop.Services.DeviceSettings.UpdatePortalDeviceInfo();
                }
            }
        }
        #endregion

        #region Honeywell Setup
        /// <summary>
        /// Completion callback for AidcManager.Create. It stores the manager, creates the reader
        /// and, if one was created, makes the activity its listener. It sets automatic trigger
        /// control and then the listed decoder properties; a failure there only shows a toast. The
        /// reader is claimed either way, and the scanner name is published.
        /// </summary>
        public class AidcCallback : Java.Lang.Object, AidcManager.ICreatedCallback
        {
            private MainActivity _activity;

            public AidcCallback(MainActivity main)
            {
                _activity = main;
            }

            public void OnCreated(AidcManager manager)
            {
                _activity._honeywellAidcManager = manager;
                _activity._honeywellBarcodeReader = _activity._honeywellAidcManager.CreateBarcodeReader();

                if (_activity._honeywellBarcodeReader != null) {
                    _activity._honeywellBarcodeReader.AddBarcodeListener(_activity);

                    try
                    {
                        _activity._honeywellBarcodeReader.SetProperty(BarcodeReader.PropertyTriggerControlMode, BarcodeReader.TriggerControlModeAutoControl);

                        IDictionary<string, Java.Lang.Object> properties = new Dictionary<string, Java.Lang.Object>();
                        properties.Add("DEC_WINDOW_MODE", true);
                        properties.Add("NTF_BAD_READ_ENABLED", true);
                        properties.Add("DEC_UPCA_CHECK_DIGIT_TRANSMIT", true);
                        properties.Add("DEC_UPCE_CHECK_DIGIT_TRANSMIT", true);

                        _activity._honeywellBarcodeReader.SetProperties(properties);
                    }
                    catch (Exception)
                    {
                        Toast.MakeText(_activity, "Failed to apply properties", ToastLength.Short).Show();
                    }

                    // Claims the reader so scans are delivered to this app; OnPause releases the
                    // claim and OnResume takes it back.
                    _activity._honeywellBarcodeReader.Claim();
                    DesktopClient.AppHeaderModel.ScannerName = DesktopClient.ScannerAttached = Xamarin.Essentials.DeviceInfo.Model.ToLower();
                    Evtetro.WMS.Desktop.Services.DeviceSettings.UpdatePortalDeviceInfo();
                }
            }
        }
        #endregion
    }

}
