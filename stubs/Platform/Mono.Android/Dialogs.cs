// Stand-in for Mono.Android's dialogs (Android.App.Dialog, AlertDialog + Builder, DatePickerDialog,
// Android.Content.DialogClickEventArgs): a shown dialog is a dialog on the host screen
// (Platform.DeviceHost.OpenDialog) with its title, message (or the texts of its custom view), the items
// of the lists in its view and its buttons; the user's answer clicks the list item or presses the button.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Platform;

namespace Android.Content
{
	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}

	public enum DialogButtonType
	{
		Neutral = -3,
		Negative = -2,
		Positive = -1,
	}
}

namespace Android.App
{
	public class Dialog : Java.Lang.Object
	{
		global::Platform.Dialog shown;

		public Dialog (Context context) { Context = context; }

		public Context Context { get; }
		public bool IsShowing => shown != null;

		public event EventHandler DismissEvent;

		public void Show ()
		{
			if (shown != null)
				return;
			var dialog = Open ();
			shown = dialog;
			dialog.Answer.Task.ContinueWith (t => DeviceHost.Post (() => {
				if (shown == dialog)
					OnAnswer (dialog, t.Result);
			}));
		}

		public void Dismiss ()
		{
			var dialog = shown;
			if (dialog == null)
				return;
			shown = null;
			dialog.Answer.TrySetResult (null);
			DismissEvent?.Invoke (this, EventArgs.Empty);
		}

		// Shows the dialog again after an answer that leaves it open.
		protected void Reopen ()
		{
			shown = null;
			Show ();
		}

		protected virtual global::Platform.Dialog Open () => DeviceHost.OpenDialog (null, null, "OK");

		// Called on the UI thread with the button or item the user chose (null: the dialog was closed).
		protected virtual void OnAnswer (global::Platform.Dialog dialog, string answer) => Dismiss ();
	}

	public class AlertDialog : Dialog
	{
		readonly SortedDictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> buttons = new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)> ();
		View view;
		string title, message;

		protected AlertDialog (Context context) : base (context) { }

		public bool Cancelable { get; private set; } = true;

		public void SetTitle (string title) => this.title = title;
		public void SetMessage (string message) => this.message = message;
		public void SetView (View view) => this.view = view;
		public void SetCancelable (bool flag) => Cancelable = flag;

		public void SetButton (int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
		{
			if (text == null)
				buttons.Remove (whichButton);
			else
				buttons [whichButton] = (text, handler);
		}

		// The views of the custom view, depth first.
		IEnumerable<View> Views ()
		{
			var pending = new Stack<View> ();
			if (view != null)
				pending.Push (view);
			while (pending.Count > 0) {
				var v = pending.Pop ();
				yield return v;
				if (v is ViewGroup group)
					for (int i = group.ChildCount - 1; i >= 0; i--)
						pending.Push (group.GetChildAt (i));
			}
		}

		IEnumerable<(AdapterView list, int position, string text)> Items () =>
			Views ().OfType<AdapterView> ().Where (l => l.Adapter != null)
				.SelectMany (l => Enumerable.Range (0, l.Adapter.Count).Select (i => (l, i, l.Adapter.GetItem (i)?.ToString ())));

		protected override global::Platform.Dialog Open ()
		{
			var text = message ?? string.Join ("\n", Views ().OfType<TextView> ().Where (t => !(t is EditText) && t.Text != "").Select (t => t.Text));
			// The buttons in Android's order of importance: positive, negative, neutral.
			return DeviceHost.OpenDialog (title, text, Items ().Select (i => i.text).Concat (buttons.Reverse ().Select (b => b.Value.text)).ToArray ());
		}

		protected override void OnAnswer (global::Platform.Dialog dialog, string answer)
		{
			foreach (var item in Items ())
				if (item.text == answer) {
					item.list.PerformItemClick (null, item.position, item.position);
					// A list click leaves the dialog open, as on the device.
					if (IsShowing)
						Reopen ();
					return;
				}
			foreach (var button in buttons)
				if (button.Value.text == answer) {
					button.Value.handler?.Invoke (this, new DialogClickEventArgs (button.Key));
					Dismiss ();
					return;
				}
			if (Cancelable || answer == null)
				Dismiss ();
			else
				Reopen ();
		}

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder (Context context) { dialog = new AlertDialog (context); }

			public Builder SetView (View view) { dialog.SetView (view); return this; }
			public Builder SetCancelable (bool cancelable) { dialog.SetCancelable (cancelable); return this; }
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton ((int) DialogButtonType.Negative, text, handler); return this; }

			public AlertDialog Create () => dialog;
		}
	}

	// The date is typed into the dialog's field as yyyy-MM-dd; OK (unless replaced by SetButton) reports it through DateSet.
	public class DatePickerDialog : AlertDialog
	{
		readonly EventHandler<DateSetEventArgs> dateSet;

		public DatePickerDialog (Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base (context)
		{
			dateSet = callBack;
			DatePicker = new DatePicker (context) { DateTime = new DateTime (year, monthOfYear + 1, dayOfMonth) };
			SetTitle ("Date");
			SetButton ((int) DialogButtonType.Positive, "OK", (s, e) => dateSet?.Invoke (this, new DateSetEventArgs (DatePicker.DateTime)));
			SetButton ((int) DialogButtonType.Negative, "Cancel", null);
		}

		public DatePicker DatePicker { get; }

		protected override global::Platform.Dialog Open ()
		{
			var dialog = base.Open ();
			dialog.Input = DatePicker.DateTime.ToString ("yyyy-MM-dd", CultureInfo.InvariantCulture);
			return dialog;
		}

		protected override void OnAnswer (global::Platform.Dialog dialog, string answer)
		{
			if (DateTime.TryParse (dialog.Input, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
				DatePicker.DateTime = date.Date;
			base.OnAnswer (dialog, answer);
		}

		public class DateSetEventArgs : EventArgs
		{
			public DateSetEventArgs (DateTime date) { Date = date; }
			public DateTime Date { get; }
		}
	}
}
