/*
 * Answers the shared services' questions about the device and the app by reading DeviceSettings,
 * MainForm, DesktopClient's settings, Xamarin.Essentials, Xamarin.Forms and Android's build data
 * on every access; it keeps no state of its own.
 */
using System.Runtime.InteropServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Utilities;
using Evtetro.WMS.Native;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// What the shared services need to know about this Android device and the app on it.
    /// </summary>
    public class DeviceService : IDeviceService
    {
        public string DeviceId => DeviceSettings.DeviceId;

        public string DeviceIdNoName => MainForm.DeviceIdNoName;

        public string DeviceName => DeviceSettings.DeviceName;

        public string PackageName => Android.App.Application.Context.PackageName;

        public string AppVersionName => AppInfo.VersionString;

        /// <summary>
        /// Xamarin.Essentials gives the Android version code here, as text.
        /// </summary>
        public string AppVersionCode => AppInfo.BuildString;

        public string OSVersion => Android.OS.Build.VERSION.Release;

        /// <summary>
        /// Only the Tablet idiom counts; phones and every other idiom give false.
        /// </summary>
        public bool IsPad => Device.Idiom == TargetIdiom.Tablet;

        public string ConnectItVersion
        {
            // The getter and setter must keep the same "ConnectIt" key, or a written value is
            // never read back.
            get => DesktopClient.GetStringSetting("ConnectIt");
            set => DesktopClient.Settings["ConnectIt"] = value;
        }

        /// <summary>
        /// The enum's name, such as "Arm64".
        /// </summary>
        public string Architecture => RuntimeInformation.ProcessArchitecture.ToString();

        public string PLATFORM => DeviceHelper.PLATFORM;

        /// <summary>
        /// A new TokenGenerator is made on every read of this property.
        /// </summary>
        public string AuthorizationToken => new TokenGenerator().GetToken();

        public bool HasModKey(string key)
        {
            return DeviceSettings.HasModKey(key);
        }

        public bool IsSage2018OrNewer => DeviceSettings.IsSage2018OrNewer;

        public bool IsSage2019OrNewer => DeviceSettings.IsSage2019OrNewer;

        public bool IsSage2020OrNewer => DeviceSettings.IsSage2020OrNewer;

        public bool IsSage2021OrNewer => DeviceSettings.IsSage2021OrNewer;

        public bool IsSage2020ExpirationEnabled(string companyCode)
        {
            return DeviceSettings.IsSage2020ExpirationEnabled(companyCode);
        }
    }
}
