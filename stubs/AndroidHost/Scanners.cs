// Stand-in for the scanners of the device, played by the host: the Java side of the Honeywell AIDC
// service (manager, barcode reader, read events) and of a Cognex MX reader on USB (reader device,
// its DataMan system answering DMCC commands, read results). The app reaches them through its
// bindings (parts 002 and 003) and they call its listeners back through the bindings' connectors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.Runtime;

namespace AndroidHost
{
	// The Honeywell AIDC service of a Honeywell model (D75e, CT…): AidcManager.create answers its callback
	// with a manager, whose barcode reader keeps its listeners, properties and whether the app claimed it.
	public class HoneywellScanner
	{
		public Reader BarcodeReader { get; private set; }

		public HoneywellScanner ()
		{
			DeviceObject.ProvideStatic ("com/honeywell/aidc/AidcManager", "create", args => {
				var callback = DeviceObject.Reference (args [1]);
				global::Platform.DeviceHost.Post (() => DeviceObject.Callback (callback, "onCreated", new Manager (this)));
				return null;
			});
		}

		// A scan: the claimed reader hands it to its listeners, on the service's thread; unclaimed, it reads nothing.
		public void Scan (string data)
		{
			var reader = BarcodeReader;
			if (reader != null && reader.Claimed)
				foreach (var listener in reader.Listeners.ToList ())
					Task.Run (() => DeviceObject.Callback (listener, "onBarcodeEvent", new ReadEvent (data)));
		}

		class Manager : DeviceObject
		{
			readonly HoneywellScanner scanner;

			public Manager (HoneywellScanner scanner) { this.scanner = scanner; }

			public override object Call (string method, JValue [] args) =>
				method == "createBarcodeReader" ? scanner.BarcodeReader = new Reader () : null;
		}

		public class Reader : DeviceObject
		{
			public List<IntPtr> Listeners { get; } = new List<IntPtr> ();
			public Dictionary<string, object> Properties { get; } = new Dictionary<string, object> ();
			public bool Claimed { get; private set; }
			public bool Closed { get; private set; }

			public override object Call (string method, JValue [] args)
			{
				switch (method) {
				case "addBarcodeListener": Listeners.Add (Reference (args [0])); break;
				case "removeBarcodeListener": Listeners.Remove (Reference (args [0])); break;
				case "setProperty": Properties [Text (args [0])] = Text (args [1]); break;
				case "setProperties":
					foreach (var property in (IDictionary<string, Java.Lang.Object>) Value (args [0]))
						Properties [property.Key] = property.Value;
					break;
				case "claim": Claimed = !Closed; break;
				case "release": Claimed = false; break;
				case "close": Claimed = false; Closed = true; break;
				}
				return null;
			}
		}

		class ReadEvent : DeviceObject
		{
			readonly string data;

			public ReadEvent (string data) { this.data = data; }

			public override object Call (string method, JValue [] args) => method == "getBarcodeData" ? data : null;
		}
	}

	// A Cognex MX reader attached on USB: available, it connects when asked, answers the DMCC commands
	// the app sends (recorded in Commands) and reports each scan as read results with an image and its graphics.
	public class CognexReader : DeviceObject
	{
		const string States = "com/cognex/dataman/sdk/ConnectionState";
		IntPtr listener;
		readonly DataMan system;

		public bool Connected { get; private set; }
		public bool ImageEnabled { get; private set; }
		public List<string> Commands => system.Commands;

		public CognexReader ()
		{
			system = new DataMan ();
			ProvideStatic ("com/cognex/mobile/barcode/sdk/ReaderDevice", "getMXDevice", args => this);
		}

		public override object Call (string method, JValue [] args)
		{
			switch (method) {
			case "getAvailability": return StaticField ("com/cognex/mobile/barcode/sdk/ReaderDevice$Availability", "AVAILABLE");
			case "getConnectionState": return StaticField (States, Connected ? "CONNECTED" : "DISCONNECTED");
			case "getDataManSystem": return system;
			case "startAvailabilityListening": return true;
			case "setReaderDeviceListener": listener = Reference (args [0]); break;
			case "enableImage": ImageEnabled = Flag (args [0]); break;
			case "connect": SetConnected (true); break;
			case "disconnect": SetConnected (false); break;
			}
			return null;
		}

		void SetConnected (bool connected)
		{
			if (Connected == connected)
				return;
			Connected = connected;
			global::Platform.DeviceHost.Post (() => Callback (listener, "onConnectionStateChanged", this));
		}

		public void Scan (string data)
		{
			var results = new Results (new Result (data, ImageEnabled));
			if (Connected)
				Task.Run (() => Callback (listener, "onReadResultReceived", this, results));
		}

		// The reader's DataMan system: each command is recorded and, when the app waits for it, answered.
		class DataMan : DeviceObject
		{
			public List<string> Commands { get; } = new List<string> ();

			public override object Call (string method, JValue [] args)
			{
				if (method != "sendCommand")
					return null;
				var command = Text (args [0]);
				lock (Commands)
					Commands.Add (command);
				var responseListener = Reference (args [args.Length - 1]);
				if (args.Length > 1 && responseListener != IntPtr.Zero)
					Task.Run (() => Callback (responseListener, "onResponseReceived", this, new Response (command)));
				return null;
			}
		}

		class Response : DeviceObject
		{
			readonly string command;

			public Response (string command) { this.command = command; }

			public override object Call (string method, JValue [] args)
			{
				if (method == "getPayLoad")
					return command == "GET DEVICE.TYPE" ? "MX-1502" : "";
				if (method == "getBinaryData" && command.StartsWith ("GET BATTERY.INFO"))
					return Encoding.UTF8.GetBytes ($"<battery-info><battery><charge-status>{(command.EndsWith ("1") ? 60 : 80)}</charge-status></battery></battery-info>");
				return null;
			}
		}

		class Results : DeviceObject
		{
			readonly Result result;

			public Results (Result result) { this.result = result; }

			public override object Call (string method, JValue [] args) =>
				method == "getCount" ? 1 : method == "getResultAt" ? result : (object) null;
		}

		class Result : DeviceObject
		{
			readonly string data;
			readonly bool withImage;

			public Result (string data, bool withImage)
			{
				this.data = data;
				this.withImage = withImage;
			}

			public override object Call (string method, JValue [] args)
			{
				switch (method) {
				case "isGoodRead": return true;
				case "getReadString": return data;
				// A blank placeholder image, and the outline of the code on it.
				case "getImage": return withImage ? Android.Graphics.BitmapFactory.DecodeByteArray (new byte [1], 0, 1) : null;
				case "getImageGraphics": return withImage ? "<svg xmlns=\"http://www.w3.org/2000/svg\"><polygon points=\"10,10 90,10 90,40 10,40\"/></svg>" : null;
				}
				return null;
			}
		}
	}
}
