// Stand-in for Mono.Android's view tree and list widgets (Android.Views.ViewGroup children, ids and
// FindViewById, LayoutInflater; Android.Widget LinearLayout, ListView with its ArrayAdapter and item
// clicks, DatePicker, typefaces) and Android.Resource. Layouts are inflated from the app's
// res/layout/NAME.xml under Platform.DeviceHost.ResourcesFolder, NAME and ids as the app's Resource class names them.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Widget;

namespace Android.Views
{
	public partial class View
	{
		public int Id { get; set; }

		public View FindViewById (int id)
		{
			if (Id == id)
				return this;
			if (this is ViewGroup group)
				for (int i = 0; i < group.ChildCount; i++)
					if (group.GetChildAt (i).FindViewById (id) is View found)
						return found;
			return null;
		}

		// Nothing is drawn here: invalidating asks for no drawing pass.
		public void Invalidate () { }
		public void SetWillNotDraw (bool willNotDraw) { }
		public virtual void Draw (Android.Graphics.Canvas canvas) { }

		public void GetDrawingRect (Android.Graphics.Rect outRect)
		{
			outRect.Left = outRect.Top = 0;
			outRect.Right = Width;
			outRect.Bottom = Height;
		}
	}

	public enum DescendantFocusability
	{
		BeforeDescendants = 0x20000,
		AfterDescendants = 0x40000,
		BlockDescendants = 0x60000,
	}

	public abstract partial class ViewGroup
	{
		readonly List<View> children = new List<View> ();

		public DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;
		public int ChildCount => children.Count;

		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;
		/// <summary>
		/// A child that already has a parent is added again here without complaint; Android throws
		/// IllegalStateException for it.
		/// </summary>
		public void AddView (View child) => children.Add (child);
	}

	public class InflateException : Exception
	{
		public InflateException (string message) : base (message) { }
	}

	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		readonly Context context;

		LayoutInflater (Context context) { this.context = context; }

		public static LayoutInflater FromContext (Context context) => new LayoutInflater (context);

		// With a root the layout is added to it and the root is returned, as Android does.
		public View Inflate (int resource, ViewGroup root)
		{
			var name = AppResource.Name ("Layout", resource) ?? throw new InflateException ("Unknown layout resource #0x" + resource.ToString ("x"));
			var file = Path.Combine (global::Platform.DeviceHost.ResourcesFolder, "layout", name + ".xml");
			if (!File.Exists (file))
				throw new InflateException ("The layout " + name + " is not in " + file);
			var view = Create (XElement.Load (file));
			if (root == null)
				return view;
			root.AddView (view);
			return root;
		}

		View Create (XElement element)
		{
			var tag = element.Name.LocalName;
			var type = typeof (View).Assembly.GetType ("Android.Widget." + tag) ?? typeof (View).Assembly.GetType ("Android.Views." + tag);
			if (type == null || !typeof (View).IsAssignableFrom (type))
				throw new InflateException ("Error inflating class " + tag);
			// Only android:id and android:text are read from the element; Android applies every
			// attribute and layout parameter. A fully qualified tag, as used for a custom view,
			// finds no type here and throws.
			var view = (View) Activator.CreateInstance (type, context);
			var id = (string) element.Attribute (android + "id");
			if (id != null)
				view.Id = AppResource.Id (id.Substring (id.IndexOf ('/') + 1));
			if (view is TextView text && (string) element.Attribute (android + "text") is string value)
				text.Text = value;
			foreach (var child in element.Elements ())
				((ViewGroup) view).AddView (Create (child));
			return view;
		}
	}

	// The app's generated Resource class (Resource.Layout, Resource.Id ...), read by reflection.
	static class AppResource
	{
		static readonly ConcurrentDictionary<string, int> newIds = new ConcurrentDictionary<string, int> ();

		static IEnumerable<FieldInfo> Fields (string kind) =>
			AppDomain.CurrentDomain.GetAssemblies ().Where (a => a != typeof (AppResource).Assembly)
				.SelectMany (a => { try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null).ToArray (); } })
				.Where (t => t.Name == kind && t.DeclaringType?.Name == "Resource")
				.SelectMany (t => t.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int)));

		public static string Name (string kind, int value) => Fields (kind).FirstOrDefault (f => (int) f.GetValue (null) == value)?.Name;

		// An id the Resource class doesn't list gets a new one, as "@+id/name" does.
		public static int Id (string name) =>
			(int?) Fields ("Id").FirstOrDefault (f => f.Name == name)?.GetValue (null) ?? newIds.GetOrAdd (name, _ => 0x7f0a8000 + newIds.Count);
	}
}

namespace Android.Widget
{
	public class LinearLayout : Android.Views.ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }
	}

	public class FrameLayout : Android.Views.ViewGroup
	{
		public FrameLayout (Context context) : base (context) { }
	}

	public interface IAdapter : Android.Runtime.IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem (int position);
	}

	public interface IListAdapter : IAdapter { }

	// The items' text is what a list row shows.
	public class ArrayAdapter : Java.Lang.Object, IListAdapter
	{
		readonly IList objects;

		public ArrayAdapter (Context context, int textViewResourceId, IList objects) { this.objects = objects; }

		public int Count => objects.Count;
		public Java.Lang.Object GetItem (int position) => objects [position] as Java.Lang.Object ?? objects [position]?.ToString ();
	}

	public abstract class AdapterView : Android.Views.ViewGroup
	{
		protected AdapterView (Context context) : base (context) { }

		public IListAdapter Adapter { get; set; }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public Java.Lang.Object GetItemAtPosition (int position) => Adapter?.GetItem (position);

		/// <summary>
		/// The view and id arguments are dropped, and the event args carry only the position;
		/// Mono.Android's also give the parent, view and id.
		/// </summary>
		public bool PerformItemClick (Android.Views.View view, int position, long id)
		{
			ItemClick?.Invoke (this, new ItemClickEventArgs (position));
			return ItemClick != null;
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (int position) { Position = position; }
			public int Position { get; }
		}
	}

	public abstract class AbsListView : AdapterView
	{
		protected AbsListView (Context context) : base (context) { }

		public TranscriptMode TranscriptMode { get; set; }
	}

	public class ListView : AbsListView
	{
		public ListView (Context context) : base (context) { }

		public int DividerHeight { get; set; } = 1;
	}

	public enum TranscriptMode
	{
		Disabled = 0,
		Normal = 1,
		AlwaysScroll = 2,
	}

	public class DatePicker : FrameLayout
	{
		public DatePicker (Context context) : base (context) { }

		public DateTime DateTime { get; set; } = DateTime.Today;
	}
}

namespace Android.Graphics
{
	// A font from the app's assets; nothing is drawn with it here.
	public sealed class Typeface : Java.Lang.Object
	{
		Typeface (string path) { Path = path; }

		public string Path { get; }

		public static Typeface CreateFromAsset (AssetManager mgr, string path) => new Typeface (path);
	}
}

namespace Android
{
	public sealed class Resource
	{
		public sealed class String
		{
			public const int Ok = 0x0104000a;
		}
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		// The app's resource ids are already the values its Resource class holds.
		public static void UpdateIdValues () { }
	}
}
