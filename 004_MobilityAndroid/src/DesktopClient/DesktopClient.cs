namespace Evtetro.WMS.Desktop
{
	// The app's client (static members); members come in with the code that calls them.
	public partial class DesktopClient
	{
		// Set when the server is reached through its relay: request paths then go through "api/Relay?path=".
		public static bool IsRelayed { get; set; }

		// A line for the server's device log (Utilities/PostDeviceLogMessage); until the REST client is in, it goes to the device log.
		public static System.Threading.Tasks.Task SendDeviceLogToServer(string module, string message)
		{
			global::Android.Util.Log.Info(module, message);
			return System.Threading.Tasks.Task.CompletedTask;
		}

		public static void TrackError(System.Exception ex, string module, string message) => global::Android.Util.Log.Info(module, message + ": " + ex);
	}
}
