using System;
using Android.Graphics;
using Com.Callenia.Androidsvg;
using Com.Cognex.Dataman.Sdk;
using Com.Cognex.Mobile.Barcode.Sdk;
using Evtetro.Common;
using Evtetro.WMS.Sync.Messages;

namespace ScannerHardware
{
    // The attached Cognex reader (MX series) and its state, shared by the activity and the forms.
    public static class ScannerHardware
    {
        public static event EventHandler<BarcodeMessageEventArgs> OnScannerStateChanged;

        public static ReaderDevice ReaderDevice { get; set; }
        public static ScannerType ScannerType { get; set; } = ScannerType.None;
        public static string ScannerName { get; set; }
        public static bool IncludeBarcodeImage { get; set; }

        /// <summary>
        /// The null check comes first so that ConnectionState is never read from a missing reader.
        /// </summary>
        public static bool IsConnected => ReaderDevice != null && ReaderDevice.ConnectionState == ConnectionState.Connected;

        public static void ScannerStateChanged(BarcodeMessageEventArgs e)
        {
            // Handlers of this static event always get a null sender and stay referenced until
            // they unsubscribe.
            OnScannerStateChanged?.Invoke(null, e);
        }

        // DMCC trigger type of the reader (1 = presentation: it reads whatever is held in front of it).
        public static void SetScanMode(int mode)
        {
            // When no reader is connected, the mode is dropped rather than kept for later.
            if (IsConnected)
                ReaderDevice.DataManSystem.SendCommand($"SET TRIGGER.TYPE {mode}");
        }

        public static void StopManualScan()
        {
            if (IsConnected)
                ReaderDevice.DataManSystem.SendCommand("TRIGGER OFF");
        }

        // Draws the reader's SVG graphics (code outline) over a copy of the scanned image; null when it can't be drawn.
        public static Bitmap RenderSvg(string svg, Bitmap image)
        {
            try
            {
                var graphics = SVG.GetFromString(svg);
                // A null image also ends in the catch below, so it is logged and gives null as
                // well.
                if (graphics == null)
                    return null;
                // The copy is mutable so the canvas can draw into it, and the caller's image stays
                // unchanged.
                var result = image.Copy(Bitmap.Config.Argb8888, true);
                graphics.RenderToCanvas(new Canvas(result));
                return result;
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("ScannerHardware.RenderSvg", ex);
                return null;
            }
        }
    }
}
