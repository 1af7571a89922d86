// Stand-in for Mono.Android's Android.App: the Activity with its lifecycle (run by the host), the
// process-wide Application context, the [Activity] attribute, services and the notifications the app posts.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public partial class Activity
	{
		public Intent Intent { get; set; } = new Intent ();
		public Window Window { get; } = new Window ();
		public bool IsFinishing { get; private set; }

		public void RunOnUiThread (Action action) => global::Platform.DeviceHost.RunOnUiThread (action);
		public View CurrentFocus => View.Focused;
		public ActionBar ActionBar { get; } = new ActionBar ();
		// Finishes an activity this one started for a result; it starts none here.
		public void FinishActivity (int requestCode) { }
		/// <summary>
		/// This only marks the activity as finishing. Android would go on to pause, stop and
		/// destroy it, but this method runs no lifecycle step itself.
		/// </summary>
		public virtual void Finish () => IsFinishing = true;

		// The host plays Android's activity manager: it calls these on the UI thread, in Android's order
		// (PerformCreate, PerformStart, PerformResume ... PerformPause, PerformStop, PerformDestroy);
		// OnBackPressed is public and is called directly.
		public void PerformCreate (Bundle savedInstanceState = null)
		{
			// The theme passed is an empty Theme with resource id 0, where Android passes the
			// activity's own theme resource.
			OnApplyThemeResource (new Resources.Theme (), 0, true);
			OnCreate (savedInstanceState);
		}
		public void PerformStart () => OnStart ();
		public void PerformResume ()
		{
			OnResume ();
			OnPostResume ();
		}
		public void PerformPause () => OnPause ();
		public void PerformStop () => OnStop ();
		public void PerformDestroy () => OnDestroy ();
		public void PerformNewIntent (Intent intent) => OnNewIntent (intent);

		protected virtual void OnApplyThemeResource (Resources.Theme theme, int resid, bool first) { }
		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPostResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnSaveInstanceState (Bundle outState) { }
		protected virtual void OnNewIntent (Intent intent) { }
		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) { }
		public virtual void OnConfigurationChanged (Configuration newConfig) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults) { }
		public virtual bool OnMenuOpened (int featureId, IMenu menu) => true;
		public virtual bool OnPrepareOptionsMenu (IMenu menu) => true;
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual void OnBackPressed () => Finish ();
	}

	// The activity's title bar; the host always shows the page title.
	public class ActionBar : Java.Lang.Object
	{
		public void Show () { }
	}

	// A background service, started and stopped through Context.StartService/StopService.
	public abstract class Service : Android.Content.Context
	{
		static readonly System.Collections.Generic.Dictionary<Type, Service> running = new System.Collections.Generic.Dictionary<Type, Service> ();
		int lastStartId;

		public abstract IBinder OnBind (Intent intent);
		public virtual void OnCreate () { }
		public virtual StartCommandResult OnStartCommand (Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public virtual void OnDestroy () { }
		public void StopSelf () => Stop (GetType ());

		internal static void Start (Intent intent)
		{
			Service service;
			lock (running)
				if (!running.TryGetValue (intent.Component, out service))
					running [intent.Component] = service = (Service)Activator.CreateInstance (intent.Component);
			if (service.lastStartId == 0)
				service.OnCreate ();
			// Start ids count from 1 for each instance, so OnCreate runs only before an instance's
			// first start. The returned StartCommandResult is ignored, where Android uses it to
			// decide whether to restart the service after its process is killed.
			service.OnStartCommand (intent, 0, ++service.lastStartId);
		}

		internal static bool Stop (Type type)
		{
			Service service;
			lock (running)
				if (type == null || !running.Remove (type, out service))
					return false;
			global::Platform.DeviceHost.Post (service.OnDestroy);
			return true;
		}
	}

	public enum StartCommandResult
	{
		NotSticky = 2,
		Sticky = 1,
	}

	[Flags]
	public enum StartCommandFlags
	{
		Redelivery = 1,
		Retry = 2,
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute { }

	public enum Result
	{
		Canceled = 0,
		Ok = -1,
		FirstUser = 1,
	}

	// The application-wide context (preferences, broadcasts and system services work without an activity).
	public class Application : Android.Content.Context
	{
		public static Android.Content.Context Context { get; } = new Application ();
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Theme { get; set; }
		public string Icon { get; set; }
		public bool MainLauncher { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
		public LaunchMode LaunchMode { get; set; }
	}

	public class Notification : Java.Lang.Object
	{
		string title, text;

		public class Style : Java.Lang.Object { }

		public class InboxStyle : Style
		{
			internal readonly System.Collections.Generic.List<string> Lines = new System.Collections.Generic.List<string> ();
			public InboxStyle AddLine (string line)
			{
				Lines.Add (line);
				return this;
			}
		}

		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification ();
			InboxStyle style;

			public Builder (Android.Content.Context context) { }

			public Builder SetAutoCancel (bool autoCancel) => this;
			public Builder SetContentTitle (string title) { notification.title = title; return this; }
			public Builder SetContentText (string text) { notification.text = text; return this; }
			public Builder SetSmallIcon (int icon) => this;
			public Builder SetLargeIcon (Android.Graphics.Bitmap icon) => this;
			public Builder SetContentIntent (PendingIntent intent) => this;
			public Builder SetStyle (Style style) { this.style = style as InboxStyle; return this; }

			public Notification Build ()
			{
				// Inbox lines are appended to the text with line breaks. For example, text "2 new"
				// with lines "a" and "b" gives "2 new\na\nb", where Android shows such lines in
				// the expanded notification instead.
				if (style != null)
					notification.text = string.Join ("\n", new [] { notification.text }.Concat (style.Lines));
				return notification;
			}
		}

		public override string ToString () => title + ": " + text;
	}

	// Posted notifications are printed by the device.
	public class NotificationManager : Java.Lang.Object
	{
		/// <summary>
		/// The id is not kept, so a second Notify with the same id prints again, where Android
		/// would replace the posted notification.
		/// </summary>
		public void Notify (int id, Notification notification) =>
			global::Platform.DeviceHost.Print ("[notification] " + notification);
		public void Cancel (int id) => global::Platform.DeviceHost.Print ("[notification] cancelled #" + id);
		public void CancelAll () => global::Platform.DeviceHost.Print ("[notification] all cancelled");
	}

	public sealed class PendingIntent : Java.Lang.Object
	{
		public static PendingIntent GetActivity (Android.Content.Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent ();
	}

	[Flags]
	public enum PendingIntentFlags
	{
		OneShot = 0x40000000,
	}
}
