/*
 * Receives DataMan responses, decodes their binary payload as text and parses it as XML. It then
 * reads the charge-status of the first battery element and forwards it as a battery level to
 * MainActivity.MainApp.BatteryInfoHandler. The pistol flag given to the constructor is passed
 * along with that level. Any exception is sent to the server's device log rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Com.Cognex.Dataman.Sdk;
using Java.Lang;
using ScannerHardware;

namespace Evtetro.WMS.Desktop
{
    public class DeviceBatteryListener : Java.Lang.Object, DataManSystem.IOnResponseReceivedListener
    {
        private MainActivity _activity;
        private bool _isPistol;

        public DeviceBatteryListener(MainActivity activity, bool isPistol = false)
        {
            _activity = activity;
            _isPistol = isPistol;
        }

        public void OnResponseReceived(DataManSystem dms, DmccResponse response)
        {
            try
            {
                byte[] byteResponse = response.GetBinaryData();

                if (byteResponse != null)
                {
                    string binaryResponse = Encoding.Default.GetString(byteResponse);
                    if (!string.IsNullOrEmpty(binaryResponse))
                    {
                        XDocument xmlResponse = XDocument.Parse(binaryResponse.ToString());

                        // A battery element that has no charge-status child maps to an empty
                        // string.
                        IEnumerable<string> chargeStatus = xmlResponse
                                                                            .Descendants("battery")
                                                                            .Select(b => (string)(b.Element("charge-status")) ?? "");

                        // With no battery element FirstOrDefault returns null, which
                        // NullToEmptyString turns into empty text before ToInt32 runs.
                        int batterylevel = (chargeStatus.FirstOrDefault()).NullToEmptyString().ToInt32();
                        MainActivity.MainApp.BatteryInfoHandler(this, new ScannerBatteryInfo(batterylevel, 0f, false, ScannerHardware.ScannerHardware.ScannerName, _isPistol));
                    }
                }

            }
            catch (System.Exception ex)
            {

                DesktopClient.SendDeviceLogToServer("DeviceBatteryListener.OnResponseReceived", "Error " + ex.Message + " caught");
            }

        }

    }
}
