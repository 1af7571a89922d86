// Stand-in for Xamarin.Essentials: the app's version, the device's model and display, the UI thread check, and
// SecureStorage, kept (unencrypted) as a preferences file under the host's data folder.
using System.Threading.Tasks;
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
	public static class Platform
	{
		public static void Init (Activity activity, Bundle bundle) { }

		// No runtime permissions are asked here.
		public static void OnRequestPermissionsResult (int requestCode, string [] permissions, Android.Content.PM.Permission [] grantResults) { }
	}

	public static class AppInfo
	{
		static Android.Content.PM.PackageInfo Package => Android.App.Application.Context.PackageManager.GetPackageInfo (Android.App.Application.Context.PackageName, 0);

		public static string VersionString => Package.VersionName;
		public static string BuildString => Package.VersionCode.ToString ();
	}

	public static class DeviceInfo
	{
		public static string Model => Build.Model;
	}

	public static class DeviceDisplay
	{
		public static DisplayInfo MainDisplayInfo => new DisplayInfo (720, 1280);
	}

	public readonly struct DisplayInfo
	{
		public DisplayInfo (double width, double height)
		{
			Width = width;
			Height = height;
		}

		public double Width { get; }
		public double Height { get; }
	}

	public static class MainThread
	{
		public static bool IsMainThread => global::Platform.DeviceHost.IsUiThread;
	}

	public static class SecureStorage
	{
		static Android.Content.ISharedPreferences Store => new Android.Content.SharedPreferencesFile ("securestorage");

		public static Task<string> GetAsync (string key) => Task.FromResult (Store.GetString (key, null));

		public static Task SetAsync (string key, string value)
		{
			Store.Edit ().PutString (key, value).Apply ();
			return Task.CompletedTask;
		}
	}
}
