// Stand-in for the CipherLab barcode SDK (Com.Cipherlab.Barcode): this device has no CipherLab reader,
// so its service never connects (no SERVICE_CONNECTED broadcast); the manager keeps the settings it is given.
using Com.Cipherlab.Barcode.Decoder;
using Com.Cipherlab.Barcode.Decoderparams;

namespace Com.Cipherlab.Barcode
{
	/// <summary>
	/// ReaderManager keeps the output and beep settings it is given in its own objects, copying the
	/// fields in on each Set call and back out on each Get call, and reports reader type None.
	/// </summary>
	public class ReaderManager : Java.Lang.Object
	{
		readonly ReaderOutputConfiguration output = new ReaderOutputConfiguration ();
		readonly NotificationParams notification = new NotificationParams ();

		public static ReaderManager InitInstance (Android.Content.Context context) => new ReaderManager ();

		public ReaderType ReaderType => ReaderType.None;

		public void Get_ReaderOutputConfiguration (ReaderOutputConfiguration settings)
		{
			settings.EnableKeyboardEmulation = output.EnableKeyboardEmulation;
			settings.AutoEnterWay = output.AutoEnterWay;
		}

		public void Set_ReaderOutputConfiguration (ReaderOutputConfiguration settings)
		{
			output.EnableKeyboardEmulation = settings.EnableKeyboardEmulation;
			output.AutoEnterWay = settings.AutoEnterWay;
		}

		public void Get_NotificationParams (NotificationParams settings) => settings.ReaderBeep = notification.ReaderBeep;
		public void Set_NotificationParams (NotificationParams settings) => notification.ReaderBeep = settings.ReaderBeep;

		public void Release () { }
	}
}

namespace Com.Cipherlab.Barcode.Decoderparams
{
	public class ReaderOutputConfiguration : Java.Lang.Object
	{
		public KeyboardEmulationType EnableKeyboardEmulation { get; set; }
		public OutputEnterWay AutoEnterWay { get; set; }
	}

	public class NotificationParams : Java.Lang.Object
	{
		public BeepType ReaderBeep { get; set; }
	}
}

namespace Com.Cipherlab.Barcode.Decoder
{
	public enum ReaderType { None }
	public enum KeyboardEmulationType { None }
	public enum OutputEnterWay { Disable }
	public enum BeepType { Default }
}
