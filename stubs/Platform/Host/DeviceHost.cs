// Stand-in infrastructure, not a real library: the hooks through which the console host
// (stubs/AndroidHost) plays the Android device for the platform stand-ins: its UI thread,
// its data folder and settings, what the device prints, and the dialogs that the user answers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Platform
{
	public static class DeviceHost
	{
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();
		static readonly object dialogsLock = new object ();
		static readonly List<Dialog> dialogs = new List<Dialog> ();

		// The app's data folder (files, preferences, Application.Properties).
		public static string DataFolder { get; set; } = System.IO.Path.GetFullPath (".device");

		// The app's Android resources (layout/NAME.xml), read by LayoutInflater.
		public static string ResourcesFolder { get; set; } = System.IO.Path.Combine (AppContext.BaseDirectory, "Resources");

		// Plays the activity manager for Context.StartActivity (without it the start is printed).
		public static Action<Android.Content.Intent> StartActivity { get; set; }

		// Host settings such as the Wi-Fi MAC address; read by the Android stand-ins.
		public static IDictionary<string, string> Settings { get; } = new ConcurrentDictionary<string, string> ();

		public static int UiThreadId { get; set; } = -1;

		public static bool IsUiThread => Thread.CurrentThread.ManagedThreadId == UiThreadId;

		// Work queued for the UI thread; the host runs it in RunPending.
		public static void Post (Action action) => queue.Add (action);

		public static void RunOnUiThread (Action action)
		{
			if (IsUiThread)
				action ();
			else
				Post (action);
		}

		// Runs queued UI work until nothing more comes for idleMilliseconds, or maxMilliseconds have passed.
		// The UI is not idle while the app waits for the server: HTTP requests in flight count as pending work.
		public static void RunPending (int idleMilliseconds = 200, int maxMilliseconds = 10000)
		{
			var watch = Stopwatch.StartNew ();
			while (watch.ElapsedMilliseconds < maxMilliseconds) {
				if (!queue.TryTake (out var action, idleMilliseconds)) {
					if (HttpWatch.InFlight > 0)
						continue;
					return;
				}
				try {
					action ();
				} catch (Exception e) {
					Print ("[unhandled] " + e);
				}
			}
		}

		// Counts the HTTP requests on the way, from the runtime's HttpClient diagnostics (RestSharp and WebClient go through it).
		sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
		{
			static int inFlight;
			static readonly IDisposable subscription = DiagnosticListener.AllListeners.Subscribe (new HttpWatch ());

			public static int InFlight => subscription == null ? 0 : Volatile.Read (ref inFlight);

			public void OnNext (DiagnosticListener listener)
			{
				if (listener.Name == "HttpHandlerDiagnosticListener")
					listener.Subscribe (this);
			}

			public void OnNext (KeyValuePair<string, object> e)
			{
				if (e.Key == "System.Net.Http.HttpRequestOut.Start")
					Interlocked.Increment (ref inFlight);
				else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
					Interlocked.Decrement (ref inFlight);
			}

			public void OnCompleted () { }
			public void OnError (Exception error) { }
		}

		// Lines the device shows outside the page: toasts, logs.
		public static event Action<string> Output;

		public static void Print (string line)
		{
			if (Output != null)
				Output (line);
			else
				Console.WriteLine (line);
		}

		public static Dialog OpenDialog (string title, string message, params string [] buttons)
		{
			var dialog = new Dialog (title, message, buttons);
			lock (dialogsLock)
				dialogs.Add (dialog);
			dialog.Answer.Task.ContinueWith (_ => { lock (dialogsLock) dialogs.Remove (dialog); });
			return dialog;
		}

		public static Dialog TopDialog {
			get { lock (dialogsLock) return dialogs.Count == 0 ? null : dialogs [dialogs.Count - 1]; }
		}
	}

	// An alert, confirmation, action sheet or prompt that waits for the user; Answer gets the button pressed.
	public class Dialog
	{
		public Dialog (string title, string message, IEnumerable<string> buttons)
		{
			Title = title;
			Message = message;
			Buttons = new List<string> ();
			foreach (var button in buttons)
				if (!string.IsNullOrEmpty (button))
					Buttons.Add (button);
		}

		public string Title { get; }
		public string Message { get; }
		public List<string> Buttons { get; }
		// A prompt's text field (null when the dialog has none); the host's "type" fills it.
		public string Input { get; set; }
		public TaskCompletionSource<string> Answer { get; } = new TaskCompletionSource<string> (TaskCreationOptions.RunContinuationsAsynchronously);
	}
}
