/*
 * Builds a one-line description of the Android device in a static constructor and exposes it
 * through PLATFORM. The constructor reads the OS release string and maps the SDK level to a
 * release name. It then adds the model text from GetDeviceModelName. The value is fixed when the
 * class is first touched, though code in this assembly may still set PLATFORM.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Java.Lang;

namespace Evtetro.WMS.Desktop
{
    public static class DeviceHelper
    {
        public static string PLATFORM { get; internal set; }

        /// <summary>
        /// Runs once, before the first use of any member, so PLATFORM is already filled when read.
        /// If anything here throws, later uses of the type fail with a TypeInitializationException.
        /// </summary>
        static DeviceHelper()
        {
            string OSVersion = string.Empty;
            string OSCode = string.Empty;
            string OSDeviceMode = string.Empty;

            // If reading the release fails, OSVersion stays empty and the text is still built,
            // with nothing after "Android:".
            try
            {
                OSVersion = Android.OS.Build.VERSION.Release;
            }
            catch (System.Exception)
            {
            }
            var VersionNumber = Android.OS.Build.VERSION.SdkInt;

            // Some SDK levels share a name: Gingerbread and GingerbreadMr1 both give
            // "Gingerbread", and all three Honeycomb levels give "Honeycomb".
            switch (Android.OS.Build.VERSION.SdkInt)
            {
                case BuildVersionCodes.Froyo:
                    OSCode = "Froyo";
                    break;
                case BuildVersionCodes.Gingerbread:
                    OSCode = "Gingerbread";
                    break;
                case BuildVersionCodes.GingerbreadMr1:
                    OSCode = "Gingerbread";
                    break;
                case BuildVersionCodes.Honeycomb:
                    OSCode = "Honeycomb";
                    break;
                case BuildVersionCodes.HoneycombMr1:
                    OSCode = "Honeycomb";
                    break;
                case BuildVersionCodes.HoneycombMr2:
                    OSCode = "Honeycomb";
                    break;
                case BuildVersionCodes.IceCreamSandwich:
                    OSCode = "Ice Cream Sandwich 4.0";
                    break;
                case BuildVersionCodes.IceCreamSandwichMr1:
                    OSCode = "Ice Cream Sandwich 4.0.3";
                    break;
                case BuildVersionCodes.JellyBean:
                    OSCode = "Jelly Bean 4.1";
                    break;
                case BuildVersionCodes.JellyBeanMr1:
                    OSCode = "Jelly Bean 4.2";
                    break;
                case BuildVersionCodes.JellyBeanMr2:
                    OSCode = "Jelly Bean 4.3";
                    break;
                case BuildVersionCodes.Kitkat:
                    OSCode = "Kit Kat";
                    break;
                case BuildVersionCodes.Lollipop:
                    OSCode = "Lollipop";
                    break;
                case BuildVersionCodes.M:
                    OSCode = "Marshmallow";
                    break;
                case BuildVersionCodes.N:
                    OSCode = "Nuget";
                    break;
                default:
                    // Levels not listed above use the enum value's text: the member name where the
                    // enum defines one, otherwise the number.
                    OSCode = VersionNumber.ToString();
                    break;
            }
            System.Console.WriteLine("=============================>> Code: {0}  sdk: {1}", VersionNumber, Android.OS.Build.VERSION.SdkInt);
            var ver = Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0).VersionName;
            // Example: release "6.0" at level M on a device whose model is "Maker X1" gives
            // "Android: 6.0  Code: Marshmallow  Device: Maker X1".
            PLATFORM = string.Format("Android: {0}  Code: {1}  Device: {2}", OSVersion, OSCode, GetDeviceModelName());
        }

        /// <summary>
        /// Keeps the maker's name from appearing twice. With manufacturer "Maker", model "Maker X1"
        /// is returned unchanged and model "X1" becomes "Maker X1". The prefix check is
        /// case-sensitive, so model "maker X1" becomes "Maker maker X1".
        /// </summary>
        public static string GetDeviceModelName()
        {
            string manufacturer = Android.OS.Build.Manufacturer;
            string model = Android.OS.Build.Model;
            if (model.StartsWith(manufacturer))
                return model;
            else
                return manufacturer + " " + model;
        }
    }
}
