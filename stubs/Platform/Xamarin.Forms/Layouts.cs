// Stand-in for Xamarin.Forms (Core): the layouts; they keep their children (with grid row/column,
// absolute bounds) so that the host can walk and print the page. No measuring or drawing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
	public abstract class Layout : View
	{
		public static readonly BindableProperty PaddingProperty = BindableProperty.Create (nameof (Padding), typeof (Thickness), typeof (Layout), default (Thickness));

		public Thickness Padding { get => (Thickness) GetValue (PaddingProperty); set => SetValue (PaddingProperty, value); }
	}

	public abstract class Layout<T> : Layout where T : View
	{
		ElementCollection<T> children;

		public IList<T> Children => children ??= CreateChildren ();

		internal virtual ElementCollection<T> CreateChildren () => new ElementCollection<T> (this);

		public override IEnumerable<Element> LogicalChildren => Children;
	}

	public class StackLayout : Layout<View>
	{
		public static readonly BindableProperty OrientationProperty = BindableProperty.Create (nameof (Orientation), typeof (StackOrientation), typeof (StackLayout), StackOrientation.Vertical);
		public static readonly BindableProperty SpacingProperty = BindableProperty.Create (nameof (Spacing), typeof (double), typeof (StackLayout), 6.0);

		public StackOrientation Orientation { get => (StackOrientation) GetValue (OrientationProperty); set => SetValue (OrientationProperty, value); }
		public double Spacing { get => (double) GetValue (SpacingProperty); set => SetValue (SpacingProperty, value); }
	}

	public class RowDefinition : BindableObject
	{
		public GridLength Height { get; set; } = GridLength.Star;
	}

	public class ColumnDefinition : BindableObject
	{
		public GridLength Width { get; set; } = GridLength.Star;
	}

	public class DefinitionCollection<T> : ObservableCollection<T> where T : BindableObject { }

	public sealed class RowDefinitionCollection : DefinitionCollection<RowDefinition> { }

	public sealed class ColumnDefinitionCollection : DefinitionCollection<ColumnDefinition> { }

	public class Grid : Layout<View>
	{
		public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached ("Row", typeof (int), typeof (Grid), 0);
		public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached ("Column", typeof (int), typeof (Grid), 0);
		public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached ("RowSpan", typeof (int), typeof (Grid), 1);
		public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached ("ColumnSpan", typeof (int), typeof (Grid), 1);

		public RowDefinitionCollection RowDefinitions { get; set; } = new RowDefinitionCollection ();
		public ColumnDefinitionCollection ColumnDefinitions { get; set; } = new ColumnDefinitionCollection ();
		public double RowSpacing { get; set; } = 6;
		public double ColumnSpacing { get; set; } = 6;

		public new IGridList<View> Children => (IGridList<View>) base.Children;

		internal override ElementCollection<View> CreateChildren () => new GridList (this);

		public static int GetRow (BindableObject view) => (int) view.GetValue (RowProperty);
		public static int GetColumn (BindableObject view) => (int) view.GetValue (ColumnProperty);
		public static void SetRow (BindableObject view, int value) => view.SetValue (RowProperty, value);
		public static void SetColumn (BindableObject view, int value) => view.SetValue (ColumnProperty, value);
		public static void SetRowSpan (BindableObject view, int value) => view.SetValue (RowSpanProperty, value);
		public static void SetColumnSpan (BindableObject view, int value) => view.SetValue (ColumnSpanProperty, value);

		public interface IGridList<T> : IList<T> where T : View
		{
			void Add (View view, int left, int top);
			void Add (View view, int left, int right, int top, int bottom);
		}

		sealed class GridList : ElementCollection<View>, IGridList<View>
		{
			public GridList (Grid owner) : base (owner) { }

			public void Add (View view, int left, int top) => Add (view, left, left + 1, top, top + 1);

			/// <summary>
			/// This stub does no range checks: Xamarin.Forms throws ArgumentOutOfRangeException for
			/// a negative left or top, or when right is not above left or bottom not above top,
			/// while here such values become zero or negative spans.
			/// </summary>
			public void Add (View view, int left, int right, int top, int bottom)
			{
				SetColumn (view, left);
				SetRow (view, top);
				SetColumnSpan (view, right - left);
				SetRowSpan (view, bottom - top);
				Add (view);
			}
		}
	}

	public class AbsoluteLayout : Layout<View>
	{
		public static readonly BindableProperty LayoutBoundsProperty = BindableProperty.CreateAttached ("LayoutBounds", typeof (Rectangle), typeof (AbsoluteLayout), default (Rectangle));
		public static readonly BindableProperty LayoutFlagsProperty = BindableProperty.CreateAttached ("LayoutFlags", typeof (AbsoluteLayoutFlags), typeof (AbsoluteLayout), AbsoluteLayoutFlags.None);

		public new IAbsoluteList<View> Children => (IAbsoluteList<View>) base.Children;

		internal override ElementCollection<View> CreateChildren () => new AbsoluteList (this);

		public interface IAbsoluteList<T> : IList<T> where T : View
		{
			void Add (View view, Rectangle bounds, AbsoluteLayoutFlags flags = AbsoluteLayoutFlags.None);
		}

		sealed class AbsoluteList : ElementCollection<View>, IAbsoluteList<View>
		{
			public AbsoluteList (AbsoluteLayout owner) : base (owner) { }

			public void Add (View view, Rectangle bounds, AbsoluteLayoutFlags flags = AbsoluteLayoutFlags.None)
			{
				view.SetValue (LayoutBoundsProperty, bounds);
				view.SetValue (LayoutFlagsProperty, flags);
				Add (view);
			}
		}
	}

	public class ContentView : Layout
	{
		View content;

		public View Content {
			get => content;
			set {
				if (content == value)
					return;
				if (content != null)
					RemoveChild (content);
				content = value;
				if (value != null)
					AddChild (value);
				OnPropertyChanged ();
			}
		}

		public override IEnumerable<Element> LogicalChildren => content == null ? Enumerable.Empty<Element> () : new Element [] { content };
	}

	public class Frame : ContentView
	{
		public bool HasShadow { get; set; } = true;
		public float CornerRadius { get; set; } = -1;
		public Color BorderColor { get; set; } = Color.Default;
	}

	public class ScrollView : ContentView
	{
		public ScrollOrientation Orientation { get; set; }
		public double ScrollX { get; private set; }
		public double ScrollY { get; private set; }

		public Task ScrollToAsync (double x, double y, bool animated)
		{
			ScrollX = x;
			ScrollY = y;
			return Task.CompletedTask;
		}

		/// <summary>
		/// This overload does nothing in this stub and leaves ScrollX and ScrollY as they were,
		/// unlike Xamarin.Forms, which scrolls to the element.
		/// </summary>
		public Task ScrollToAsync (Element element, ScrollToPosition position, bool animated) => Task.CompletedTask;
	}
}
