// Stand-in for Mono.Android's Android.* types that the bindings name as values
// (graphics, context, handler, views, USB and Bluetooth devices).
using System;
using Android.Runtime;

namespace Android.Graphics
{
	public partial class Bitmap : Java.Lang.Object { }
	public partial class Canvas : Java.Lang.Object { }
	/// <summary>
	/// Matrix, Path, Picture, Point and PointF have no members here, unlike Android's, so the app
	/// can only pass them along as values and cannot use them.
	/// </summary>
	public class Matrix : Java.Lang.Object { }
	public partial class Paint : Java.Lang.Object { }
	public class Path : Java.Lang.Object { }
	public class Picture : Java.Lang.Object { }
	public class Point : Java.Lang.Object { }
	public class PointF : Java.Lang.Object { }
	public sealed partial class Rect : Java.Lang.Object { }
	public partial class RectF : Java.Lang.Object { }
}

namespace Android.Content
{
	public abstract partial class Context : Java.Lang.Object
	{
		protected Context () { }
		protected Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Android.OS
{
	public partial class Handler : Java.Lang.Object { }
}

namespace Android.Views
{
	public partial class View : Java.Lang.Object
	{
		public View () { }
		protected View (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public abstract partial class ViewGroup : View { }
}

namespace Android.App
{
	public partial class Activity : Android.Content.Context { }
}

namespace Android.Bluetooth
{
	public sealed class BluetoothDevice : Java.Lang.Object { }
}

namespace Android.Hardware.Usb
{
	public class UsbDevice : Java.Lang.Object { }
	public class UsbAccessory : Java.Lang.Object { }
}

namespace Android.Content.Res
{
	public sealed class AssetManager : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object { }
}

namespace Android.Webkit
{
	public class WebView : Android.Views.ViewGroup { }
}
