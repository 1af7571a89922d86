// Stand-in for Mono.Android's Android.Content (+ .PM, .Res, Android.Preferences): Context with its
// broadcasts (receivers registered through an IntentFilter get each sent Intent, with its extras, on the
// UI thread), system services and shared preferences kept as files under the host's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
	public abstract partial class Context
	{
		public const string WifiService = "wifi";
		public const string NotificationService = "notification";
		public const string InputMethodService = "input_method";

		// Registered receivers are process-wide, as Android's are system-wide.
		static readonly List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> receivers = new List<(BroadcastReceiver, IntentFilter, Context)> ();

		public Resources Resources { get; } = new Resources ();
		public PackageManager PackageManager { get; } = new PackageManager ();
		public string PackageName => Android.OS.Build.Setting ("PackageName", "com.evtetro.wms.android");

		public Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			// A new manager comes back on each call, where Android returns the same service
			// object.
			case WifiService: return new Android.Net.Wifi.WifiManager ();
			case NotificationService: return new Android.App.NotificationManager ();
			case InputMethodService: return new Android.Views.InputMethods.InputMethodManager ();
			default: return null;
			}
		}

		// With a null receiver this only answers the sticky intent (the battery state) for the filter.
		public Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			if (receiver != null)
				lock (receivers)
					receivers.Add ((receiver, filter, this));
			// Unlike Android, a receiver registered for the battery action is not sent this sticky
			// intent at once and gets only later broadcasts. The battery here always reads full,
			// level 100 of scale 100.
			if (filter.Actions.Contains (Intent.ActionBatteryChanged))
				return new Intent (Intent.ActionBatteryChanged).PutExtra ("level", 100).PutExtra ("scale", 100);
			return null;
		}

		public void UnregisterReceiver (BroadcastReceiver receiver)
		{
			// A receiver that was never registered is ignored here, where Android throws
			// IllegalArgumentException.
			lock (receivers)
				receivers.RemoveAll (r => r.receiver == receiver);
		}

		public void SendBroadcast (Intent intent)
		{
			List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> targets;
			lock (receivers)
				targets = receivers.Where (r => r.filter.Actions.Contains (intent.Action)).ToList ();
			foreach (var target in targets)
				global::Platform.DeviceHost.Post (() => {
					bool registered;
					lock (receivers)
						registered = receivers.Contains (target);
					if (registered)
						target.receiver.OnReceive (target.context, intent);
				});
		}

		// Services run as Android's do: one instance a class, created on the first start (OnCreate) and given each
		// start (OnStartCommand) on the UI thread; StopService or the service's StopSelf destroys it (OnDestroy).
		public void StartService (Intent service) => global::Platform.DeviceHost.Post (() => Android.App.Service.Start (service));

		public bool StopService (Intent service) => Android.App.Service.Stop (service.Component);

		public AssetManager Assets { get; } = new AssetManager ();

		// The host plays the activity manager (Platform.DeviceHost.StartActivity).
		public void StartActivity (Intent intent)
		{
			if (global::Platform.DeviceHost.StartActivity != null)
				global::Platform.DeviceHost.StartActivity (intent);
			else
				global::Platform.DeviceHost.Print ("[activity] start " + (intent.Component?.Name ?? intent.Action + " " + intent.Data));
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		ReorderToFront = 0x20000,
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive (Context context, Intent intent);
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public string Name { get; set; }
	}

	public class IntentFilter : Java.Lang.Object
	{
		internal readonly List<string> Actions = new List<string> ();

		public IntentFilter () { }
		public IntentFilter (string action) { AddAction (action); }

		public void AddAction (string action) => Actions.Add (action);
		// Intents sent here carry no categories, so a filter's categories never exclude one.
		public void AddCategory (string category) { }
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";
		public const string CategoryDefault = "android.intent.category.DEFAULT";

		Bundle extras;

		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (string action, Android.Net.Uri uri) : this (action) { Data = uri; }
		public Intent (Context packageContext, Type type) { Component = type; }

		public string Action { get; private set; }
		public Android.Net.Uri Data { get; }
		public Type Component { get; }
		public Bundle Extras => extras;
		public ActivityFlags Flags { get; private set; }

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent SetAction (string action)
		{
			Action = action;
			return this;
		}

		public Intent PutExtra (string name, string value) => Put (name, value);
		public Intent PutExtra (string name, int value) => Put (name, value);

		Intent Put (string name, object value)
		{
			extras = extras ?? new Bundle ();
			extras.Values [name] = value;
			return this;
		}

		public string GetStringExtra (string name) => extras?.GetString (name);
		public int GetIntExtra (string name, int defaultValue) => extras?.Values.TryGetValue (name, out var value) == true && value is int i ? i : defaultValue;
		public void RemoveExtra (string name) => extras?.Values.Remove (name);
	}

	public interface ISharedPreferences : Android.Runtime.IJavaObject
	{
		string GetString (string key, string defValue);
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
	{
		ISharedPreferencesEditor PutString (string key, string value);
		void Apply ();
	}

	// A preferences file: DataFolder/shared_prefs/NAME.json, read on each get, written by Apply.
	sealed class SharedPreferencesFile : Java.Lang.Object, ISharedPreferences
	{
		static readonly object fileLock = new object ();
		readonly string name;

		internal SharedPreferencesFile (string name) { this.name = name; }

		string FilePath => Path.Combine (global::Platform.DeviceHost.DataFolder, "shared_prefs", name + ".json");

		/// <summary>
		/// Values are stored as JSON strings rather than Android's XML. Unlike Android, which
		/// serves gets from memory, a change made to the file outside the app shows at the next
		/// get.
		/// </summary>
		Dictionary<string, string> Read () =>
			File.Exists (FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (FilePath)) : new Dictionary<string, string> ();

		public string GetString (string key, string defValue)
		{
			lock (fileLock)
				return Read ().TryGetValue (key, out var value) ? value : defValue;
		}

		public ISharedPreferencesEditor Edit () => new Editor (this);

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferencesFile file;
			readonly Dictionary<string, string> changes = new Dictionary<string, string> ();

			public Editor (SharedPreferencesFile file) { this.file = file; }

			public ISharedPreferencesEditor PutString (string key, string value)
			{
				changes [key] = value;
				return this;
			}

			/// <summary>
			/// The file is written before Apply returns, where Android writes it in the background.
			/// Changes are merged over the values then on disk, so two editors touching different
			/// keys both keep theirs.
			/// </summary>
			public void Apply ()
			{
				lock (fileLock) {
					var values = file.Read ();
					foreach (var change in changes)
						values [change.Key] = change.Value;
					Directory.CreateDirectory (Path.GetDirectoryName (file.FilePath));
					File.WriteAllText (file.FilePath, JsonSerializer.Serialize (values));
				}
			}
		}
	}
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static Android.Content.ISharedPreferences GetDefaultSharedPreferences (Android.Content.Context context) =>
			new Android.Content.SharedPreferencesFile (context.PackageName + "_preferences");
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		ScreenSize = 0x400,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}

	public class PackageManager : Java.Lang.Object
	{
		/// <summary>
		/// Any package name gives this app's info, where Android throws NameNotFoundException for a
		/// package that is not installed. A VersionCode setting that is not a whole number makes
		/// int.Parse throw FormatException.
		/// </summary>
		public PackageInfo GetPackageInfo (string packageName, int flags) =>
			new PackageInfo { VersionName = Android.OS.Build.Setting ("VersionName", "1.0"), VersionCode = int.Parse (Android.OS.Build.Setting ("VersionCode", "1")) };
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
	}
}

namespace Android.Content.Res
{
	/// <summary>
	/// GetString throws ArgumentException for an unknown id, where Android throws
	/// Resources.NotFoundException.
	/// </summary>
	public class Resources : Java.Lang.Object
	{
		// Only the system strings the app shows are known.
		public string GetString (int id) => id == Android.Resource.String.Ok ? "OK" : throw new ArgumentException ("No string resource #0x" + id.ToString ("x"));

		public class Theme : Java.Lang.Object { }
	}

	public class Configuration : Java.Lang.Object { }
}
