// Stand-in for Mono.Android's Android.Views (+ .InputMethods), Android.Widget, Android.Text and the
// Android.Graphics members the app calls: views without pixels that keep their state (text, focus,
// input type, window flags) and raise their events; toasts are printed by the device.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views.InputMethods;

namespace Android.Views
{
	public partial class View
	{
		public View (Android.Content.Context context) { Context = context; }

		public Android.Content.Context Context { get; }
		/// <summary>
		/// Sizes are always 0 here, since nothing is laid out; on Android they give the view's size
		/// after layout.
		/// </summary>
		public int Width => 0;
		public int Height => 0;
		public int PaddingLeft => 0;
		public int PaddingRight => 0;
		public bool HasFocus { get; private set; }
		// The one view that has the input focus on the device (Activity.CurrentFocus).
		internal static View Focused { get; private set; }
		public bool HasWindowFocus => true;
		public bool Focusable { get; set; } = true;
		public bool FocusableInTouchMode { get; set; }
		public bool Clickable { get; set; }
		public bool LongClickable { get; set; }
		/// <summary>
		/// Always null here; on Android a view attached to a window returns that window's token.
		/// </summary>
		public IBinder WindowToken => null;

		public event EventHandler Click;
		public event EventHandler<LongClickEventArgs> LongClick;
		public event EventHandler<KeyEventArgs> KeyPress;
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public event EventHandler<LayoutChangeEventArgs> LayoutChange;

		/// <summary>
		/// Focus is taken even when Focusable is false, and true is always returned; Android
		/// refuses focus to a view that can't take it and then returns false.
		/// </summary>
		public bool RequestFocus ()
		{
			SetFocus (true);
			return true;
		}

		public void ClearFocus () => SetFocus (false);

		void SetFocus (bool focus)
		{
			if (HasFocus == focus)
				return;
			HasFocus = focus;
			if (focus)
				Focused = this;
			else if (Focused == this)
				Focused = null;
			FocusChange?.Invoke (this, new FocusChangeEventArgs (focus));
		}

		public bool PerformClick ()
		{
			Click?.Invoke (this, EventArgs.Empty);
			return Click != null;
		}

		public class KeyEventArgs : EventArgs
		{
			public KeyEventArgs (KeyEvent e) { Event = e; }
			public KeyEvent Event { get; }
			public Keycode KeyCode => Event.KeyCode;
			public bool Handled { get; set; }
		}

		public class LongClickEventArgs : EventArgs
		{
			public bool Handled { get; set; }
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs (bool hasFocus) { HasFocus = hasFocus; }
			public bool HasFocus { get; }
		}

		public class LayoutChangeEventArgs : EventArgs { }
	}

	public abstract partial class ViewGroup
	{
		protected ViewGroup () { }
		protected ViewGroup (Android.Content.Context context) : base (context) { }
	}

	public class Window : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; private set; }
		public SoftInput SoftInputMode { get; private set; }

		public void SetFlags (WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
		public void SetSoftInputMode (SoftInput mode) => SoftInputMode = mode;
	}

	[Flags]
	public enum SoftInput
	{
		StateHidden = 2,
		StateAlwaysHidden = 3,
		StateVisible = 4,
		AdjustResize = 0x10,
	}

	[Flags]
	public enum WindowManagerFlags
	{
		DrawsSystemBarBackgrounds = unchecked ((int) 0x80000000),
	}

	public enum WindowFeatures
	{
		ActionBar = 8,
	}

	public interface IMenu : Android.Runtime.IJavaObject { }

	public interface IMenuItem : Android.Runtime.IJavaObject
	{
		int ItemId { get; }
	}

	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent (KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
		}

		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
	}

	public enum Keycode
	{
		Enter = 66,
	}

	public class ViewConfiguration : Java.Lang.Object
	{
		public static ViewConfiguration Get (Android.Content.Context context) => new ViewConfiguration ();
	}

	public sealed class ViewTreeObserver : Java.Lang.Object { }
}

namespace Android.Views.InputMethods
{
	// There is no soft keyboard to show: the requests succeed.
	public sealed class InputMethodManager : Java.Lang.Object
	{
		public static InputMethodManager FromContext (Android.Content.Context context) => new InputMethodManager ();

		public bool ShowSoftInput (Android.Views.View view, ShowFlags flags) => true;
		public bool HideSoftInputFromWindow (IBinder windowToken, HideSoftInputFlags flags) => true;
	}

	[Flags]
	public enum ShowFlags
	{
		Implicit = 1,
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
	}

	public enum ImeAction
	{
		Next = 5,
		Done = 6,
	}
}

namespace Android.Widget
{
	public class TextView : Android.Views.View
	{
		string text = "";

		public TextView (Android.Content.Context context) : base (context) { }

		public string Text {
			get => text;
			set {
				text = value ?? "";
				AfterTextChanged?.Invoke (this, new AfterTextChangedEventArgs ());
			}
		}

		public InputTypes InputType { get; set; } = InputTypes.ClassText;
		public ImeAction ImeOptions { get; set; }
		public bool ShowSoftInputOnFocus { get; set; } = true;
		public float TextSize { get; private set; } = 42;
		public Paint Paint => new Paint { TextSize = TextSize };
		public IMovementMethod MovementMethod { get; set; }
		public Typeface Typeface { get; set; }

		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
		public event EventHandler<EditorActionEventArgs> EditorAction;

		// What the keyboard's action key (Done, Next) does.
		public void OnEditorAction (ImeAction actionCode) => EditorAction?.Invoke (this, new EditorActionEventArgs (actionCode));

		/// <summary>
		/// The unit is ignored and the size is kept as given; Android converts the size to pixels
		/// by its unit, so only with Px does TextSize there equal the argument.
		/// </summary>
		public void SetTextSize (ComplexUnitType unit, float size) => TextSize = size;
		/// <summary>
		/// These line and selection settings are ignored here; on Android they change how the text
		/// is laid out or selected.
		/// </summary>
		public void SetMaxLines (int maxLines) { }
		public void SetMinLines (int minLines) { }
		public void SetSingleLine (bool singleLine) { }
		public void SetHorizontallyScrolling (bool whether) { }
		public void SetSelectAllOnFocus (bool selectAllOnFocus) { }
		public void SetTextIsSelectable (bool selectable) { }

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (ImeAction actionId) { ActionId = actionId; }
			public ImeAction ActionId { get; }
			public bool Handled { get; set; }
		}
	}

	public class EditText : TextView
	{
		public EditText (Android.Content.Context context) : base (context) { }

		// No selection is kept: the whole text is what a scan or typing replaces.
		public void SelectAll () { }
	}

	public class Toast : Java.Lang.Object
	{
		readonly string text;

		Toast (string text) { this.text = text; }

		public static Toast MakeText (Android.Content.Context context, string text, ToastLength duration) => new Toast (text);

		public void Show () => global::Platform.DeviceHost.Print ("[toast] " + text);
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}
}

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		ClassText = 1,
		TextFlagCapCharacters = 0x1000,
		TextFlagMultiLine = 0x20000,
		TextFlagNoSuggestions = 0x80000,
	}

	public class AfterTextChangedEventArgs : EventArgs { }
}

namespace Android.Text.Method
{
	public interface IMovementMethod : Android.Runtime.IJavaObject { }

	public class ArrowKeyMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public static IMovementMethod Instance { get; } = new ArrowKeyMovementMethod ();
	}
}

namespace Android.Graphics
{
	public partial class Paint
	{
		public float TextSize { get; set; }
		public void Set (Paint src) => TextSize = src.TextSize;
		// A plain measure: half the text size per character.
		public float MeasureText (string text) => text.Length * TextSize / 2;
	}

	public partial class Bitmap
	{
		public Task<bool> CompressAsync (CompressFormat format, int quality, Stream stream) => Task.FromResult (Compress (format, quality, stream));

		public sealed class CompressFormat : Java.Lang.Object
		{
			public static CompressFormat Jpeg { get; } = new CompressFormat ();
		}
	}

	public static partial class BitmapFactory
	{
		public static Bitmap DecodeResource (Resources res, int id) => new Bitmap ();
	}
}
