// Stand-in for the Android device and OS: creates the app's MainActivity, runs its lifecycle,
// runs the UI thread (this thread) and takes the host's commands: show, type, enter, tap, answer,
// scan, back, wait, quit. After each command it lets the UI thread go idle and returns the top page as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Android.Content;
using Platform;
using Xamarin.Forms;

namespace AndroidHost
{
	public class Device
	{
		readonly int idleMilliseconds;
		Evtetro.WMS.Desktop.MainActivity activity;

		public Device (string dataFolder, IDictionary<string, string> settings = null)
		{
			DeviceHost.DataFolder = Path.GetFullPath (dataFolder);
			Directory.CreateDirectory (DeviceHost.DataFolder);
			// The app's own files (Environment.SpecialFolder.Personal, $HOME/Documents here) go to the data folder too.
			Environment.SetEnvironmentVariable ("HOME", DeviceHost.DataFolder);
			Directory.CreateDirectory (Path.Combine (DeviceHost.DataFolder, "Documents"));
			DeviceHost.Settings ["WifiMacAddress"] = "02:00:00:00:00:01";
			// This device's network is this machine: the Settings screen's server search probes it, not the LAN.
			Evtetro.WMS.Desktop.DesktopClient.ServerSearchAddress = System.Net.IPAddress.Loopback;
			idleMilliseconds = 800;
			foreach (var setting in settings ?? new Dictionary<string, string> ()) {
				if (setting.Key == "mac")
					DeviceHost.Settings ["WifiMacAddress"] = setting.Value;
				else if (setting.Key == "model") {
					DeviceHost.Settings ["Model"] = setting.Value;
					if (setting.Value.ToUpperInvariant ().Contains ("D75E") || setting.Value.ToUpperInvariant ().StartsWith ("CT"))
						Honeywell = new HoneywellScanner ();
				}
				else if (setting.Key == "search-address")
					Evtetro.WMS.Desktop.DesktopClient.ServerSearchAddress = System.Net.IPAddress.Parse (setting.Value);
				else if (setting.Key == "idle")
					idleMilliseconds = int.Parse (setting.Value);
				else if (setting.Key == "cognex")
					Cognex = new CognexReader ();
				else
					DeviceHost.Settings [setting.Key] = setting.Value;
			}
		}

		// A Honeywell model (--model D75E, CT60…) reads through its AIDC reader, a device with --cognex through its MX reader.
		public HoneywellScanner Honeywell { get; private set; }
		public CognexReader Cognex { get; private set; }

		// The broadcast intents a scanner can send, with the extra that carries the data.
		static readonly Dictionary<string, string> scanExtras = new Dictionary<string, string> {
			["com.evtetro.SCAN"] = "com.motorolasolutions.emdk.datawedge.data_string",
			["com.barcode.sendBroadcast"] = "BARCODE",
			["com.honeywell.scantointent.intent.action.SCAN_ACTION"] = "com.honeywell.scantointent.intent.extra.DATA",
			["com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA"] = "Decoder_Data",
			["com.cipherlab.barcodebaseapi.PASS_DATA_2_APP"] = "Decoder_Data",
			["com.evtetro.receiver.DECODE_HOME"] = "com.evtetro.receiver.EXTRA_PARAMETER",
		};

		// scan [ACTION] DATA: without an action, the device's scanner reads DATA (a Honeywell model's AIDC reader once
		// the app claimed it, the MX reader once connected, else DataWedge's com.evtetro.SCAN broadcast); with one,
		// that intent carries it.
		// <GS> in DATA is the GS1 group separator (0x1D).
		void Scan (string argument)
		{
			var words = argument.Split (new [] { ' ' }, 2);
			var action = words.Length == 2 && scanExtras.ContainsKey (words [0]) ? words [0] : null;
			var data = (action == null ? argument : words [1]).Replace ("<GS>", "\u001D");
			if (action == null && Honeywell != null) {
				Honeywell.Scan (data);
				return;
			}
			if (action == null && Cognex != null) {
				Cognex.Scan (data);
				return;
			}
			var intent = new Intent (action ?? "com.evtetro.SCAN");
			if (intent.Action == "com.evtetro.SCAN")
				intent.PutExtra ("com.motorolasolutions.emdk.datawedge.source", "scanner");
			intent.PutExtra (scanExtras [intent.Action], data);
			if (intent.Action == "com.evtetro.receiver.DECODE_HOME")
				activity.PerformNewIntent (intent);
			else
				activity.SendBroadcast (intent);
		}

		// Starts the app as Android does, on this thread as the UI thread, and returns the first screen.
		public string Start ()
		{
			DeviceHost.UiThreadId = Thread.CurrentThread.ManagedThreadId;
			SynchronizationContext.SetSynchronizationContext (new UiThreadContext ());
			activity = new Evtetro.WMS.Desktop.MainActivity ();
			activity.PerformCreate ();
			activity.PerformStart ();
			activity.PerformResume ();
			Settle (idleMilliseconds);
			return Screen ();
		}

		public void Stop ()
		{
			if (activity == null)
				return;
			activity.PerformPause ();
			activity.PerformStop ();
			Settle (idleMilliseconds);
			activity = null;
		}

		// Runs one command; returns the screen after it, or null for quit.
		public string Execute (string line)
		{
			var space = line.IndexOf (' ');
			var command = (space < 0 ? line : line.Substring (0, space)).Trim ().ToLowerInvariant ();
			var argument = space < 0 ? "" : line.Substring (space + 1);
			string error = null;
			switch (command) {
			case "show":
				break;
			case "type":
				error = Type (argument);
				break;
			case "enter":
				error = Enter ();
				break;
			case "tap":
				error = Tap (argument.Trim ());
				break;
			case "answer":
				error = Answer (argument.Trim ());
				break;
			case "scan":
				Scan (argument);
				break;
			case "back":
				activity.OnBackPressed ();
				break;
			case "wait":
				Settle (int.TryParse (argument.Trim (), out var ms) ? ms : 1000, true);
				return Screen ();
			case "quit":
				Stop ();
				return null;
			default:
				error = "unknown command: " + command;
				break;
			}
			Settle (idleMilliseconds);
			return error == null ? Screen () : "! " + error + "\n" + Screen ();
		}

		// Lets queued UI work and async continuations run: until idle, or for the whole time when waiting.
		static void Settle (int milliseconds, bool whole = false)
		{
			if (!whole) {
				DeviceHost.RunPending (milliseconds, 30000);
				return;
			}
			var watch = Stopwatch.StartNew ();
			while (watch.ElapsedMilliseconds < milliseconds)
				DeviceHost.RunPending (Math.Max (1, milliseconds - (int) watch.ElapsedMilliseconds), milliseconds);
		}

		string Type (string text)
		{
			var dialog = DeviceHost.TopDialog;
			if (dialog != null && dialog.Input != null) {
				dialog.Input = text;
				return null;
			}
			if (VisualElement.FocusedElement is InputView input && Visible (input)) {
				DeviceHost.RunOnUiThread (() => input.Text = text);
				return null;
			}
			return "no entry has the focus";
		}

		string Enter ()
		{
			if (DeviceHost.TopDialog is Dialog dialog && dialog.Input != null)
				return Answer (dialog.Buttons.FirstOrDefault ());
			switch (VisualElement.FocusedElement is VisualElement focused && Visible (focused) ? focused : null) {
			case Entry entry:
				entry.SendCompleted ();
				return null;
			case SearchBar search:
				search.OnSearchButtonPressed ();
				return null;
			}
			return "no entry has the focus";
		}

		string Answer (string text)
		{
			var dialog = DeviceHost.TopDialog;
			if (dialog == null)
				return "no alert is open";
			var button = dialog.Buttons.FirstOrDefault (b => string.Equals (b, text, StringComparison.OrdinalIgnoreCase));
			if (button == null)
				return "the alert has no button " + text;
			dialog.Answer.TrySetResult (button);
			return null;
		}

		string Tap (string text)
		{
			if (DeviceHost.TopDialog != null)
				return "an alert is open: answer it";
			var page = TopPage ();
			if (page == null)
				return "no page is shown";
			var toolbarItem = page.ToolbarItems.FirstOrDefault (t => Same (t.Text, text) && t.IsEnabled);
			if (toolbarItem != null) {
				toolbarItem.Activate ();
				return null;
			}
			// A switch is tapped by the label of its prompt (the InputPanel it sits in).
			var toggle = Walk (page).OfType<Xamarin.Forms.Switch> ().FirstOrDefault (t => t.Parent != null && Walk (t.Parent).OfType<Label> ().Any (l => Same (l.Text, text)));
			if (toggle != null) {
				if (!toggle.IsEnabled)
					return text + " is disabled";
				DeviceHost.RunOnUiThread (() => toggle.IsToggled = !toggle.IsToggled);
				return null;
			}
			// Buttons first, then an entry by the label of its prompt (it takes the focus, as a touch on the box does),
			// then any other view that takes a tap (a prompt's panel may carry the same text as a button).
			foreach (var generic in new [] { false, true }) {
			var entry = generic ? Walk (page).OfType<Entry> ().FirstOrDefault (e => e.Parent != null && Walk (e.Parent).OfType<Label> ().Any (l => Same (l.Text, text))) : null;
			if (entry != null) {
				if (!entry.IsEnabled)
					return text + " is disabled";
				DeviceHost.RunOnUiThread (() => entry.Focus ());
				return null;
			}
			foreach (var element in Walk (page)) {
				switch (element) {
				case Button button when Same (button.Text, text) || Same (AutomationProperties.GetName (button), text):
					if (!button.IsEnabled)
						return text + " is disabled";
					button.SendClicked ();
					return null;
				case Layout named when IsImageButton (named) && (Same (AutomationProperties.GetName (named), text) || Walk (named).OfType<Label> ().Any (l => Same (l.Text, text))):
					if (!named.IsEnabled)
						return text + " is disabled";
					foreach (var view in Walk (named).OfType<View> ().Where (v => v.IsEnabled).ToList ())
						foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer> ().ToList ())
							tap.SendTapped (view);
					return null;
				case ListView list:
					// A list item by its whole text, or by its first words (a lookup row by its code).
					var item = Items (list).FirstOrDefault (i => Same (i.Value, text))
						is var whole && whole.Key != null ? whole : Items (list).FirstOrDefault (i => OneLine (i.Value).StartsWith (OneLine (text) + " ", StringComparison.OrdinalIgnoreCase));
					if (item.Key != null) {
						list.NotifyItemTapped (item.Key);
						return null;
					}
					break;
				case View view when generic && view.GestureRecognizers.OfType<TapGestureRecognizer> ().Any ()
					&& (Same (AutomationProperties.GetName (view), text) || Same ((view as Label)?.Text, text) || Walk (view).OfType<Label> ().Any (l => Same (l.Text, text))):
					if (!view.IsEnabled)
						return text + " is disabled";
					foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer> ().ToList ())
						tap.SendTapped (view);
					return null;
				}
			}
			}
			return "nothing to tap called " + text;
		}

		// Texts match without regard to case or to how they break into lines ("Test /\nReload" is "Test / Reload").
		static bool Same (string a, string b) => a != null && string.Equals (OneLine (a), OneLine (b), StringComparison.OrdinalIgnoreCase);

		static string OneLine (string text) => string.Join (" ", (text ?? "").Split ((char []) null, StringSplitOptions.RemoveEmptyEntries));

		static Page TopPage ()
		{
			Page page = Xamarin.Forms.Application.Current?.MainPage;
			while (page is NavigationPage navigation && navigation.CurrentPage != null)
				page = navigation.CurrentPage;
			return page;
		}

		// Shown on the top page: keys don't reach the entries of a page below it, nor of one still being built.
		static bool Visible (VisualElement element)
		{
			var page = TopPage ();
			for (Element e = element; e != null; e = e.Parent)
				if (e is VisualElement visual && !visual.IsVisible)
					return false;
				else if (e == page)
					return true;
			return false;
		}

		// The visible elements below root, in order.
		static IEnumerable<Element> Walk (Element root)
		{
			foreach (var child in root.LogicalChildren) {
				if (child is VisualElement visual && !visual.IsVisible)
					continue;
				yield return child;
				if (child is ListView)
					continue;
				foreach (var below in Walk (child))
					yield return below;
			}
		}

		static bool IsImageButton (Element element) => element is Layout layout && AutomationProperties.GetName (layout) != null
			&& layout.GetValue (AutomationProperties.IsInAccessibleTreeProperty) as bool? == true
			&& Walk (layout).OfType<View> ().Any (v => v.GestureRecognizers.OfType<TapGestureRecognizer> ().Any ());

		static IEnumerable<Element> Ancestors (Element element)
		{
			for (; element != null; element = element.Parent)
				yield return element;
		}

		static IEnumerable<KeyValuePair<object, string>> Items (ListView list)
		{
			if (list.ItemsSource == null)
				yield break;
			foreach (var item in list.ItemsSource.Cast<object> ().ToList ()) {
				var cell = list.GetCell (item);
				string text;
				if (cell != null)
					text = string.Join (" ", Walk (cell).OfType<Label> ().Select (l => l.Text).Where (t => !string.IsNullOrEmpty (t)));
				else
					text = item?.ToString ();
				yield return new KeyValuePair<object, string> (item, text);
			}
		}

		// The top page as text: title, toolbar, labels, entries (* = focused), buttons, switches, list items, and the open alert.
		public string Screen ()
		{
			var text = new StringBuilder ();
			var page = TopPage ();
			if (page == null) {
				text.AppendLine ("(no page)");
			} else {
				text.AppendLine ("== " + (page.Title ?? "") + " ==");
				var toolbar = page.ToolbarItems.Select (t => t.IsEnabled ? OneLine (t.Text) : OneLine (t.Text) + " (disabled)").ToList ();
				if (toolbar.Count > 0)
					text.AppendLine ("toolbar: " + string.Join (" | ", toolbar));
				foreach (var element in Walk (page))
					Describe (element, text);
			}
			var dialog = DeviceHost.TopDialog;
			if (dialog != null) {
				text.AppendLine ("-- alert: " + (dialog.Title ?? "") + " --");
				if (!string.IsNullOrEmpty (dialog.Message))
					text.AppendLine (dialog.Message);
				if (dialog.Input != null)
					text.AppendLine ("[input] " + dialog.Input);
				if (dialog.Buttons.Count > 0)
					text.AppendLine (string.Join (" ", dialog.Buttons.Select (b => "[" + b + "]")));
			}
			return text.ToString ().TrimEnd ();
		}

		static void Describe (Element element, StringBuilder text)
		{
			switch (element) {
			// A button made of an image and its caption, shown to accessibility by its name (the home menu's buttons).
			case Layout named when IsImageButton (named):
				text.AppendLine ("(" + AutomationProperties.GetName (named) + ")" + (named.IsEnabled ? "" : " disabled"));
				break;
			case Label label when !string.IsNullOrWhiteSpace (label.Text) && !Ancestors (label.Parent).Any (IsImageButton):
				text.AppendLine (label.Text);
				break;
			case InputView input:
				var focused = input.IsFocused ? "*" : " ";
				var shown = input is Entry entry && entry.IsPassword ? new string ('*', (input.Text ?? "").Length) : input.Text;
				text.AppendLine (focused + "[" + (input.Placeholder ?? "") + "] " + shown);
				break;
			case Button button:
				text.AppendLine ("(" + (button.Text ?? AutomationProperties.GetName (button)) + ")" + (button.IsEnabled ? "" : " disabled"));
				break;
			// An image button: tappable, or shown to accessibility as a button (the launcher's disabled Login).
			case Image image when AutomationProperties.GetName (image) != null && (image.GestureRecognizers.Count > 0 || image.GetValue (AutomationProperties.IsInAccessibleTreeProperty) as bool? == true):
				text.AppendLine ("(" + AutomationProperties.GetName (image) + ")" + (image.IsEnabled ? "" : " disabled"));
				break;
			case Xamarin.Forms.Switch toggle:
				text.AppendLine (toggle.IsToggled ? "(on)" : "(off)");
				break;
			case ListView list:
				foreach (var item in Items (list))
					text.AppendLine ("- " + item.Value);
				break;
			}
		}

		// Posts await continuations of the UI thread back to it.
		class UiThreadContext : SynchronizationContext
		{
			public override void Post (SendOrPostCallback d, object state) => DeviceHost.Post (() => d (state));

			public override void Send (SendOrPostCallback d, object state)
			{
				if (DeviceHost.IsUiThread)
					d (state);
				else
					using (var done = new ManualResetEventSlim ()) {
						DeviceHost.Post (() => { try { d (state); } finally { done.Set (); } });
						done.Wait ();
					}
			}

			public override SynchronizationContext CreateCopy () => this;
		}
	}
}
