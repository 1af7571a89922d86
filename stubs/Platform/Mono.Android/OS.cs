// Stand-in for Mono.Android's Android.OS (Build, Bundle, Handler), Android.Net (Uri, Wifi) and
// Android.Util (Log): the device answers as a plain Android 9 phone; host settings (Platform.DeviceHost.Settings:
// "Model", "Manufacturer", "User", "PackageName", "VersionName", "VersionCode", "WifiMacAddress") override its answers.
using System;
using System.Collections.Generic;

namespace Android.OS
{
	public static class Build
	{
		internal static string Setting (string key, string fallback) =>
			global::Platform.DeviceHost.Settings.TryGetValue (key, out var value) && !string.IsNullOrEmpty (value) ? value : fallback;

		public static string Model => Setting ("Model", "Pixel 3");
		public static string Manufacturer => Setting ("Manufacturer", "Google");
		public static string User => Setting ("User", "android-build");
		public static string Tags => "release-keys";

		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => (BuildVersionCodes) 28;
			public static string Release => "9";
		}
	}

	public enum BuildVersionCodes
	{
		Froyo = 8,
		Gingerbread = 9,
		GingerbreadMr1 = 10,
		Honeycomb = 11,
		HoneycombMr1 = 12,
		HoneycombMr2 = 13,
		IceCreamSandwich = 14,
		IceCreamSandwichMr1 = 15,
		JellyBean = 16,
		JellyBeanMr1 = 17,
		JellyBeanMr2 = 18,
		Kitkat = 19,
		Lollipop = 21,
		M = 23,
		N = 24,
	}

	public sealed class Bundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object> ();

		public string GetString (string key) => GetString (key, null);
		public string GetString (string key, string defaultValue) => Values.TryGetValue (key, out var value) && value is string text ? text : defaultValue;
	}

	public partial class Handler
	{
		// Runs the action later on the UI thread.
		public bool Post (Action action)
		{
			global::Platform.DeviceHost.Post (action);
			return true;
		}
	}

	public interface IBinder : Android.Runtime.IJavaObject { }
}

namespace Android.Net
{
	public sealed class Uri : Java.Lang.Object
	{
		readonly string text;
		Uri (string text) { this.text = text; }
		public static Uri Parse (string uriString) => new Uri (uriString);
		public override string ToString () => text;
	}
}

namespace Android.Net.Wifi
{
	public class WifiManager : Java.Lang.Object
	{
		public WifiInfo ConnectionInfo => new WifiInfo ();
	}

	// Without the host setting the device answers as Android 6+ does to apps: 02:00:00:00:00:00.
	public class WifiInfo : Java.Lang.Object
	{
		public string MacAddress => Android.OS.Build.Setting ("WifiMacAddress", "02:00:00:00:00:00");
	}
}

namespace Android.Util
{
	public static class Log
	{
		public static int Info (string tag, string msg)
		{
			global::Platform.DeviceHost.Print ("[log] I/" + tag + ": " + msg);
			return 0;
		}
	}

	public enum ComplexUnitType
	{
		Px = 0,
	}
}
