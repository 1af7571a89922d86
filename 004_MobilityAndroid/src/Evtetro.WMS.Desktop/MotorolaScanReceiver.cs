using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Runtime;
using Android.Widget;
using Java.Interop;
using Evtetro.WMS.Sync.Messages;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Receives decoded barcodes from several scanner broadcast actions. Each action carries its
    /// data under its own extra key, and every branch feeds the same ProcessBarcodeScan path.
    /// </summary>
    [BroadcastReceiver(Name = "com.evtetro.wms.android.scanappreceiver")]
    public class MotorolaScannerReceiver : BroadcastReceiver
    {
        Context _context;
        ScannerActivity _activityType;

        public MotorolaScannerReceiver(ScannerActivity activity)
        {
            _activityType = activity;
        }

        //=================================================================================
        //    R E C E I V E    S C A N    D E C O D E     I N T E N T     S E R V I C E
        //=================================================================================
        public override void OnReceive(Context context, Intent intent)
        {
            _context = context;
            string scanPacketData = null;

            // Each branch returns after handling, so only one action is processed per broadcast.
            // An unknown action leaves the scan data null and nothing happens.
            string whatAction = intent.Action;

            // To call for Softtrigger functions on success condition and unsuccess condition
            if (whatAction == "com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA")
            {
                scanPacketData = intent.GetStringExtra("Decoder_Data");
                ProcessBarcodeScan(scanPacketData);
                return;
            }

            if (whatAction == "com.cipherlab.barcodebaseapi.PASS_DATA_2_APP") // Scan read on the device and broadcast was done
            {
                scanPacketData = intent.GetStringExtra("Decoder_Data");
                ProcessBarcodeScan(scanPacketData);
                return;
            }

            if (whatAction == "com.barcode.sendBroadcast")
            {
                // This action also records which scanner type is attached before its data is read.
                DesktopClient.ScannerAttached = "Cilico";
                scanPacketData = intent.GetStringExtra("BARCODE");
                ProcessBarcodeScan(scanPacketData);
                return;
            }

            if (whatAction == "com.evtetro.SCAN")
            {
                intent.GetStringExtra("com.motorolasolutions.emdk.datawedge.source");
                scanPacketData = intent.GetStringExtra("com.motorolasolutions.emdk.datawedge.data_string");
                ProcessBarcodeScan(scanPacketData);
                return;
            }

            if (whatAction == "com.honeywell.scantointent.intent.action.SCAN_ACTION")
            {
                scanPacketData = intent.GetStringExtra("com.honeywell.scantointent.intent.extra.DATA");
                ProcessBarcodeScan(scanPacketData);
            }

        }

        /// <summary>
        /// This will use a New Byte array to create the stream of Data which is the combined packets from the device to
        /// insert a <RS> 1e  and 0x0d bytes to the End Of the blocks
        /// </summary>
        /// <param name="src"></param>
        /// <param name="search"></param>
        /// <param name="repl"></param>
        /// <returns></returns>
        public byte[] ReplaceBytes(byte[] src, byte[] search, byte[] repl)
        {
            // Each pass rebuilds the array from the previous result and searches it again from the
            // start, so every occurrence is replaced. Example: src {1,2,3,2}, search {2}, repl
            // {9,9} gives {1,9,9,3,9,9}. When search never occurs, the result is null, not src.
            byte[] dst = null;
            byte[] temp = null;
            int index = FindBytes(src, search);
            while (index >= 0)
            {
                if (temp == null)
                    temp = src;
                else
                    temp = dst;

                // New length = previous length - search length + replacement length, e.g. 10 - 1 +
                // 2 = 11.
                dst = new byte[temp.Length - search.Length + repl.Length];

                // before found array
                System.Buffer.BlockCopy(temp, 0, dst, 0, index);
                // repl copy
                System.Buffer.BlockCopy(repl, 0, dst, index, repl.Length);
                // rest of src array
                System.Buffer.BlockCopy(temp,
                    index + search.Length,
                    dst,
                    index + repl.Length,
                    temp.Length - (index + search.Length));

                index = FindBytes(dst, search);
            }
            return dst;
        }

        /// <summary>
        /// Returns the start index of the first occurrence of find in src, or -1 when there is
        /// none.
        /// </summary>
        public int FindBytes(byte[] src, byte[] find)
        {
            int index = -1;
            int matchIndex = 0;
            // handle the complete source array
            for (int i = 0; i < src.Length; i++)
            {
                if (src[i] == find[matchIndex])
                {
                    if (matchIndex == (find.Length - 1))
                    {
                        index = i - matchIndex;
                        break;
                    }
                    matchIndex++;
                }
                else
                {
                    // On a mismatch, i steps back by the matched count, so the loop increment
                    // resumes one past where the partial match began. Example: src {1,1,2}, find
                    // {1,2} retries at index 1 and returns 1.
                    i -= matchIndex;
                    matchIndex = 0;
                }
            }
            return index;
        }

        private void ProcessBarcodeScan(string data)
        {
            // Broadcasts without the expected extra give null data and are ignored.
            if (data == null)
                return;

            data = data.Replace('\u001D', '~'); //since Android doesn't like some of the weird Hex parts of the PDF417 we will convert the Hex value to a tilde (~)

            SetTextIntoActiveTextbox(data);
        }

        private void SetTextIntoActiveTextbox(string data)
        {
            //Do not let the user scan while we are showing the keyboard. This is a WebView control problem
            if (DesktopClient.IsShowingMessageBox)
                return;

            // Text is written only when an application and a focused textbox exist. The
            // ScannerMessage below is still sent otherwise. While a message box is showing, the
            // scan is dropped entirely, including that message.
            if (DesktopClient.CurrentApplication != null && DesktopClient.activeTextBox != null)
            {
                //for some unknown reason Android keeps TRYING to add a newline to the field (it sometimes keeps the last character entered)
                if (data.Contains("\n"))
                    data = data.Remove(data.Length - 1);

                // Logging runs fire-and-forget on the thread pool, so the scan is not held up by
                // the server call.
                Task.Run(async () => { await DesktopClient.SendDeviceLogToServer(string.Format("{0}.{1}", DesktopClient.CurrentApplication, DesktopClient.CurrentApplication.CurrentField.Name), "(" + DeviceHelper.GetDeviceModelName() + ")User scanned: '" + data + "'"); });

                //use the main thread in case we get scans errors and need to display an error
                if (DesktopClient.CurrentApplication.bIsValidating)
	            {	
                    DesktopClient.AddNextScan(data);    //add the data to the sending variable now. Google always has a long delay in responding before we can return BAD data to the user
                    // A scan arriving during validation is queued instead of written to the
                    // textbox, and no ScannerMessage is sent for it.
                    return;
	            }

                // Textbox changes must run on the UI thread. The textbox is checked again inside
                // because focus can change before the callback runs.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (DesktopClient.activeTextBox != null)
                    {
                        DesktopClient.activeTextBox.Text = data;

                        try
                        {
                            // Unfocus failures are swallowed so the field action below still runs.
                            DesktopClient.activeTextBox.Unfocus();
                        }
                        catch { }

                        try
                        {
                            if (DesktopClient.activeTextBox.DoAction != null)
                            {
                                // The text is assigned again after Unfocus so DoAction reads the
                                // scanned value.
                                DesktopClient.activeTextBox.Text = data;
                                DesktopClient.activeTextBox.DoAction.Execute(null);
                                Console.WriteLine("CurrentField: {0}", DesktopClient.CurrentApplication.CurrentField.Name);
                            }
                        } catch (Exception) { }
                    }
                });
            }

            // Subscribers receive the scan even when no textbox is active, but never for empty
            // data.
            if (!ExtensionMethod.IsNullOrEmpty(data))
            {
                MessagingCenter.Send<ScannerMessage>(new ScannerMessage(data), "ScannerMessage");
            }
        }

        /// <summary>
        /// Java peer implementing Serializable. readObject and writeObject are exported so Java
        /// serialization finds the hooks; they read and write no fields.
        /// </summary>
        public class BaseObject : Java.Lang.Object, Java.IO.ISerializable
        {
            public BaseObject()
            {
            }

            /// <summary>
            /// Constructor used by the runtime when wrapping an existing Java instance.
            /// </summary>
            public BaseObject(IntPtr handle, JniHandleOwnership transfer)
                : base(handle, transfer)
            {
            }

            [Export("readObject", Throws = new[] { typeof(Java.IO.IOException), typeof(Java.Lang.ClassNotFoundException) })]
            private void ReadObjectDummy(Java.IO.ObjectInputStream source)
            {
                Console.WriteLine("I'm in ReadObject");
            }

            [Export("writeObject", Throws = new[] { typeof(Java.IO.IOException), typeof(Java.Lang.ClassNotFoundException) })]
            private void WriteObjectDummy(Java.IO.ObjectOutputStream destination)
            {
                Console.WriteLine("I'm in WriteObject");
            }
        }
    }
}
