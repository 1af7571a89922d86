/*
 * Holds the scanner's device type for the Cognex settings page and raises PropertyChanged on every
 * set, so a bound label updates. GetSettings fills the value in one of two ways. Without a
 * connected DataMan reader it takes the scanner name at once. With one connected, it sends a
 * device type command and sets the value later, when the reader's answer reaches the listener's
 * callback.
 */
using System.ComponentModel;
using Com.Cognex.Dataman.Sdk;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.ViewModel
{
    /// <summary>
    /// View model of the Cognex (DataMan) scanner settings page.
    /// </summary>
    public class CognexSettingsViewModel : INotifyPropertyChanged
    {
        private readonly INavigation _navigation;
        private string _deviceType;

        public event PropertyChangedEventHandler PropertyChanged;

        public CognexSettingsViewModel(INavigation navigation)
        {
            _navigation = navigation;
        }

        public string DeviceType
        {
            get { return _deviceType; }
            set
            {
                _deviceType = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DeviceType)));
            }
        }

        /// <summary>
        /// Reads the settings from the connected reader (its type, as MainActivity asks on connect).
        /// </summary>
        public void GetSettings()
        {
            var reader = ScannerHardware.ScannerHardware.ReaderDevice;
            // A reader that is missing or not connected cannot take a command, so the stored
            // scanner name is shown instead.
            if (reader == null || reader.ConnectionState != ConnectionState.Connected)
            {
                DeviceType = ScannerHardware.ScannerHardware.ScannerName;
                return;
            }
            var listener = new DeviceTypeListener();
            // The callback sets DeviceType, so the page updates whenever the answer arrives, after
            // GetSettings has already returned.
            listener.SetResponseAction(type => DeviceType = type);
            reader.DataManSystem.SendCommand("GET DEVICE.TYPE", listener);
        }
    }
}
