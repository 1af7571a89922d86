// Stand-in for Plugin.Vibrate: the device has no motor here, a vibration is printed.
using System;

namespace Plugin.Vibrate
{
	public interface IVibrate
	{
		void Vibration (TimeSpan? vibrateSpan = null);
	}

	public static class CrossVibrate
	{
		public static IVibrate Current { get; } = new Vibrator ();

		sealed class Vibrator : IVibrate
		{
			public void Vibration (TimeSpan? vibrateSpan = null) =>
				global::Platform.DeviceHost.Print ("[vibrate] " + (vibrateSpan ?? TimeSpan.FromMilliseconds (500)).TotalMilliseconds + " ms");
		}
	}
}
