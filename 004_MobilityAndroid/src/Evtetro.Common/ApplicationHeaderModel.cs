/*
 * Backs the app header as a bindable view model: each setter stores its value and raises
 * PropertyChanged so bound views refresh. The constructor subscribes to MessagingCenter messages
 * that feed the unread message count and the packing, picking and receiving queue counts. A
 * scanner name and battery percentages become visibility flags and image file names, and a
 * ConnectionStatus becomes header text and colors. IsLiveMode gates the four counts, which read as
 * zero while offline, and reports mode changes through ApplicationModeListener, while PauseScanner
 * is cached in memory and persisted in Application.Current.Properties.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Services;
using System.Threading.Tasks;
using Evtetro.WMS.Sync.Messages;
using Xamarin.Forms;
using GlobalProgramSettings = Evtetro.Common.GlobalProgramSettings;

namespace Evtetro.Common
{
    /// <summary>
    /// Two setters also update other properties: ScannerName drives BatteryVisible and
    /// BatteryCharging, and Connected drives ConnectionImage, ConnectionText and both connection
    /// colors.
    /// </summary>
    public class ApplicationHeaderModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Status values that the Connected setter maps to header text and colors; NotConnected is
        /// the first member, so it is also the value of an unset field.
        /// </summary>
        public enum ConnectionStatus
        {
            NotConnected,
            Connected,
            NotAuthorized,
            Searching,
            BatchMode
        }

        /// <summary>
        /// A public delegate field, not an event: OnApplicationModeChanged invokes it with the new
        /// mode each time IsLiveMode actually changes, and assigning it with = replaces any handler
        /// set earlier.
        /// </summary>
        public EventHandler<ApplicationModeEventArgs> ApplicationModeListener;

        public ApplicationHeaderModel()
        {
            // Unread counts are addressed per user: the message's UserId, passed through
            // NullToEmptyString, must equal the current user's ERPCode, otherwise the message is
            // ignored and the count keeps its old value.
            MessagingCenter.Subscribe<UnreadCountMessage>(this, "UnreadCountMessage", message =>
            {
                if (message.UserId.NullToEmptyString() == DeviceSettings.CurrentUser.ERPCode)
                    NewMessageCount = message.MessageCount;
            });

            // Queue counts are taken as sent, with no user check; the setters store and notify
            // even while offline, when the getters still report zero.
            MessagingCenter.Subscribe<EnterprisePackingQueueCount>(this, "EnterprisePackingQueueCount",
                message => PackingQueueCount = message.Count);
            MessagingCenter.Subscribe<EnterprisePickingQueueCount>(this, "EnterprisePickingQueueCount",
                message => PickingQueueCount = message.Count);
            MessagingCenter.Subscribe<EnterpriseReceivingQueueCount>(this, "EnterpriseReceivingQueueCount",
                message => ReceivingQueueCount = message.Count);
        }

        private string _importStatus = string.Empty;
        public string ImportStatus
        {
            get { return _importStatus; }
            set
            {
                _importStatus = value;
                OnPropertyChanged();
            }
        }

        private string company = "";
        public string CompanyCode
        {
            get
            {
                return company;
            }
            set
            {
                company = value;
                OnPropertyChanged("CompanyCode");
            }
        }

        private string userId = null;
        public string UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
                OnPropertyChanged("UserId");
            }
        }

        private string title = null;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        private string scanner = null;
        public string ScannerName
        {
            get
            {
                return scanner;
            }

            // Setting the name also sets BatteryVisible to whether the name is non-empty, and a
            // null or empty name clears BatteryCharging; BatteryVisible is set first because the
            // BatteryCharging setter reads it.
            set
            {
                scanner = value;
                OnPropertyChanged();
                BatteryVisible = !string.IsNullOrEmpty(scanner);
                if (string.IsNullOrEmpty(scanner))
                    BatteryCharging = false;
            }
        }

        #region Scanner Battery Level

        private bool _batteryVisible;
        public bool BatteryVisible
        {
            get { return _batteryVisible; }
            set
            {
                _batteryVisible = value;
                OnPropertyChanged();
            }
        }
        private bool _batteryCharging;
        public bool BatteryCharging
        {
            get { return _batteryCharging; }
            set
            {
                // Charging can only be true while the battery icon is visible: assigning true
                // while BatteryVisible is false stores false, and the value is not re-evaluated
                // when visibility later turns on.
                _batteryCharging = value && _batteryVisible;
                OnPropertyChanged();
            }
        }
        private Xamarin.Forms.ImageSource _batteryLevelSource;
        public Xamarin.Forms.ImageSource ScannerBatteryLevel
        {
            get { return _batteryLevelSource; }
            set
            {
                _batteryLevelSource = value;
                OnPropertyChanged();
            }
        }

        private int _batteryPercent;
        /// <summary>
        /// The icon is chosen through SetBatteryImage before this property notifies, so the
        /// ScannerBatteryLevel notification is raised before the BatteryPercent one.
        /// </summary>
        public int BatteryPercent
        {
            get { return _batteryPercent; }
            set
            {
                _batteryPercent = value;
                SetBatteryImage();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Rounds the percent to the nearest ten, halves going up, and picks that icon: 4 shows
        /// battery_0, 5 to 14 show battery_10, 47 is under 55 but not under 45 and shows
        /// battery_50, and 95 or more shows battery_100. Negative values take the 0 icon and values
        /// above 100 the 100 icon. Each file name becomes an ImageSource through the implicit
        /// string conversion Xamarin.Forms provides.
        /// </summary>
        private void SetBatteryImage()
        {
            if (_batteryPercent < 5)
                ScannerBatteryLevel = "battery_0.png";
            else if (_batteryPercent < 15)
                ScannerBatteryLevel = "battery_10.png";
            else if (_batteryPercent < 25)
                ScannerBatteryLevel = "battery_20.png";
            else if (_batteryPercent < 35)
                ScannerBatteryLevel = "battery_30.png";
            else if (_batteryPercent < 45)
                ScannerBatteryLevel = "battery_40.png";
            else if (_batteryPercent < 55)
                ScannerBatteryLevel = "battery_50.png";
            else if (_batteryPercent < 65)
                ScannerBatteryLevel = "battery_60.png";
            else if (_batteryPercent < 75)
                ScannerBatteryLevel = "battery_70.png";
            else if (_batteryPercent < 85)
                ScannerBatteryLevel = "battery_80.png";
            else if (_batteryPercent < 95)
                ScannerBatteryLevel = "battery_90.png";
            else
                ScannerBatteryLevel = "battery_100.png";
        }

        private Xamarin.Forms.ImageSource _batteryLevelSourcePistol;
        public Xamarin.Forms.ImageSource ScannerBatteryLevelPistol
        {
            get { return _batteryLevelSourcePistol; }
            set
            {
                _batteryLevelSourcePistol = value;
                OnPropertyChanged();
            }
        }

        private int _batteryPercentPistol;
        /// <summary>
        /// Unlike the main scanner battery, the pistol battery's visibility comes from the percent
        /// alone: any value above zero shows it, while zero or a negative value hides it even
        /// though an icon is still chosen.
        /// </summary>
        public int BatteryPercentPistol
        {
            get { return _batteryPercentPistol; }
            set
            {
                _batteryPercentPistol = value;
                SetBatteryImagePistol();
                BatteryVisiblePistol = value > 0;
                OnPropertyChanged();
            }
        }

        private bool _batteryVisiblePistol;
        public bool BatteryVisiblePistol
        {
            get { return _batteryVisiblePistol; }
            set
            {
                _batteryVisiblePistol = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Uses the same ten-point buckets as SetBatteryImage, picking from the battery_pistol_
        /// image set instead.
        /// </summary>
        private void SetBatteryImagePistol()
        {
            if (_batteryPercentPistol < 5)
                ScannerBatteryLevelPistol = "battery_pistol_0.png";
            else if (_batteryPercentPistol < 15)
                ScannerBatteryLevelPistol = "battery_pistol_10.png";
            else if (_batteryPercentPistol < 25)
                ScannerBatteryLevelPistol = "battery_pistol_20.png";
            else if (_batteryPercentPistol < 35)
                ScannerBatteryLevelPistol = "battery_pistol_30.png";
            else if (_batteryPercentPistol < 45)
                ScannerBatteryLevelPistol = "battery_pistol_40.png";
            else if (_batteryPercentPistol < 55)
                ScannerBatteryLevelPistol = "battery_pistol_50.png";
            else if (_batteryPercentPistol < 65)
                ScannerBatteryLevelPistol = "battery_pistol_60.png";
            else if (_batteryPercentPistol < 75)
                ScannerBatteryLevelPistol = "battery_pistol_70.png";
            else if (_batteryPercentPistol < 85)
                ScannerBatteryLevelPistol = "battery_pistol_80.png";
            else if (_batteryPercentPistol < 95)
                ScannerBatteryLevelPistol = "battery_pistol_90.png";
            else
                ScannerBatteryLevelPistol = "battery_pistol_100.png";
        }

        #endregion

        #region Connection

        private Xamarin.Forms.ImageSource _connectionImage;
        public Xamarin.Forms.ImageSource ConnectionImage
        {
            get { return _connectionImage; }
            set
            {
                _connectionImage = value;
                OnPropertyChanged();
            }
        }

        private ConnectionStatus _connected;
        /// <summary>
        /// The setter rewrites image, text and both colors on every assignment, even when the
        /// status is unchanged; those setters only notify when their value differs, and Connected
        /// itself notifies only on a real change. Because the field starts as NotConnected, a first
        /// assignment of NotConnected applies the disconnected text and colors without a Connected
        /// notification.
        /// </summary>
        public ConnectionStatus Connected
        {
            get { return _connected; }
            set
            {
                // Every branch clears ConnectionImage, so status is shown through text and colors
                // only; NotConnected and any value outside the enum fall to the default branch.
                switch(value)
                {
                    case ConnectionStatus.Connected:
                        ConnectionImage = null;
                        ConnectionText = "connected";
                        ConnectionBackColor = Color.Green;
                        ConnectionForeColor = Color.White;
                        break;
                    case ConnectionStatus.NotAuthorized:
                        ConnectionImage = null;
                        ConnectionText = "unauthorized";
                        ConnectionBackColor = Color.Red;
                        ConnectionForeColor = Color.White;
                        break;
                    case ConnectionStatus.Searching:
                        ConnectionImage = null;
                        ConnectionText = "searching...";
                        ConnectionBackColor = Color.Transparent;
                        ConnectionForeColor = Color.Black;
                        break;
                    case ConnectionStatus.BatchMode:
                        ConnectionImage = null;
                        ConnectionText = "offline";
                        // BatchMode builds its background from RGB components, the only status
                        // without a named color.
                        ConnectionBackColor = Color.FromRgb(255, 102, 0);
                        ConnectionForeColor = Color.White;
                        break;
                    default:
                        ConnectionImage = null;
                        ConnectionText = "disconnected";
                        ConnectionBackColor = Color.Transparent;
                        ConnectionForeColor = Color.Black;
                        break;
                }
                if(_connected != value)
                {
                    _connected = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Starts as "offline" so the header has text before Connected is ever assigned; both
        /// colors keep the default Color value until then.
        /// </summary>
        private string _connectionText = "offline";
        public string ConnectionText
        {
            get { return _connectionText; }
            set
            {
                if(_connectionText != value)
                {
                    _connectionText = value;
                    OnPropertyChanged();
                }
            }
        }

        private Color _connectionBackColor;
        public Color ConnectionBackColor
        {
            get { return _connectionBackColor; }
            set
            {
                if (_connectionBackColor != value)
                {
                    _connectionBackColor = value;
                    OnPropertyChanged();
                }
            }
        }

        private Color _connectionForeColor;
        public Color ConnectionForeColor
        {
            get { return _connectionForeColor; }
            set
            {
                if (_connectionForeColor != value)
                {
                    _connectionForeColor = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// Backing flag for live or offline mode; the four count getters read this field directly,
        /// not the IsLiveMode property with its settings override.
        /// </summary>
        private bool _IsLiveMode = true;
        public bool IsLiveMode
        {
            get
            {
                // If we don't support offline mode show the online icon
                return _IsLiveMode || (!GlobalProgramSettings.Settings.Default.UseOfflineMode &&
                                       !GlobalProgramSettings.Settings.Default.EnableSync100);
            }
            set
            {
                if (_IsLiveMode != value)
                {
                    // Switching to offline is accepted only when UseOfflineMode or EnableSync100
                    // is enabled; otherwise the assignment is dropped with no events. Switching
                    // back to live is always accepted.
                    if (value || GlobalProgramSettings.Settings.Default.UseOfflineMode ||
                        GlobalProgramSettings.Settings.Default.EnableSync100)
                    {
                        _IsLiveMode = value;
                        OnPropertyChanged();
                        // The mode listener runs after this property's own notification, and the
                        // four counts are then re-announced because their getters switch between
                        // zero and the stored values with this flag.
                        OnApplicationModeChanged(value);
                        OnPropertyChanged("NewMessageCount");
                        OnPropertyChanged("PackingQueueCount");
                        OnPropertyChanged("PickingQueueCount");
                        OnPropertyChanged("ReceivingQueueCount");
                    }
                }
            }
        }

        private bool _demoMode;
        public bool DemoMode
        {
            get { return _demoMode; }
            set
            {
                if (_demoMode != value)
                {
                    _demoMode = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns zero while offline; the stored count is kept and shows again once live mode
        /// returns, when the IsLiveMode setter re-raises this notification.
        /// </summary>
        private int _newMessageCount;
        public int NewMessageCount
        {
            get
            {
                if (!_IsLiveMode)
                    return 0;

                return _newMessageCount;
            }
            set
            {
                _newMessageCount = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same offline rule as NewMessageCount; values received while offline are still stored.
        /// </summary>
        private int _packingCount;
        public int PackingQueueCount
        {
            get
            {
                if (!_IsLiveMode)
                    return 0;
                return _packingCount;
            }
            set
            {
                _packingCount = value;
                OnPropertyChanged();
            }
        }

        private int _pickingCount = 0;

        public int PickingQueueCount
        {
            get
            {
                if (!_IsLiveMode)
                    return 0;
                return _pickingCount;
            }
            set
            {
                _pickingCount = value;
                OnPropertyChanged();
            }
        }

        private int _receivingCount = 0;

        public int ReceivingQueueCount
        {
            get
            {
                if (!_IsLiveMode)
                    return 0;
                return _receivingCount;
            }
            set
            {
                _receivingCount = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The caller's member name is filled in when no name is passed; several setters pass their
        /// names as literal strings, which must match the property names for bindings to refresh.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs the listener only when one is assigned; the handler runs synchronously before the
        /// IsLiveMode setter continues.
        /// </summary>
        private void OnApplicationModeChanged(bool isLiveMode)
        {
            if (ApplicationModeListener != null)
            {
                ApplicationModeListener(this, new ApplicationModeEventArgs()
                {
                    IsLiveMode = isLiveMode
                });
            }
        }

        /// <summary>
        /// Null until the first read or assignment; after that it holds the value the getter
        /// returns.
        /// </summary>
        private bool? _pauseScanner;
        public bool PauseScanner
        {
            get
            {
                // On the first read with nothing cached, the value is loaded from
                // Application.Current.Properties under "PauseScanner", defaulting to true when the
                // key is absent; later reads return the cached value without touching the store.
                // The stored object is cast to bool, so a non-bool value there throws
                // InvalidCastException.
                bool lastValue = true;
                if (!_pauseScanner.HasValue &&
                    Application.Current.Properties.ContainsKey("PauseScanner"))
                {
                    lastValue = (bool) Application.Current.Properties["PauseScanner"];
                }

                _pauseScanner = _pauseScanner ?? lastValue;
                return _pauseScanner.Value;
            }
            set
            {
                _pauseScanner = value;
                // Persisting runs on a background task that is not awaited, so the setter returns
                // before SavePropertiesAsync completes; the task reads the property back, which
                // returns the cached value just assigned unless another assignment happened
                // meanwhile.
                Task.Run(async () =>
                {
                    Application.Current.Properties["PauseScanner"] = PauseScanner;
                    await Application.Current.SavePropertiesAsync();
                });
            }
        }
    }
}
