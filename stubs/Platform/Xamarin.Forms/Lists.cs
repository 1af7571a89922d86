// Stand-in for Xamarin.Forms (Core): list views with their items, data templates and cells,
// selection and taps. Cells are made from the template for an item when the host shows it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
	/// <summary>
	/// Builds list rows lazily: GetCell looks an item up with Equals among the cells already made,
	/// and otherwise creates one from ItemTemplate (applying the template's stored bindings),
	/// parents it, gives it the item as BindingContext and raises the cell's and the list's
	/// appearing events. Setting ItemsSource or ItemTemplate empties that cache, so later calls
	/// build fresh cells and raise appearing again. A host tap goes through NotifyItemTapped in a
	/// fixed order: the cell's Tapped, then SelectedItem, whose change raises ItemSelected, then
	/// ItemTapped.
	/// </summary>
	public class ItemTappedEventArgs : EventArgs
	{
		public ItemTappedEventArgs (object group, object item) { Group = group; Item = item; }
		public object Group { get; }
		public object Item { get; }
	}

	public class SelectedItemChangedEventArgs : EventArgs
	{
		public SelectedItemChangedEventArgs (object selectedItem) { SelectedItem = selectedItem; }
		public object SelectedItem { get; }
	}

	public class ItemVisibilityEventArgs : EventArgs
	{
		public ItemVisibilityEventArgs (object item) { Item = item; }
		public object Item { get; }
	}

	public class DataTemplate
	{
		readonly Func<object> create;
		readonly List<KeyValuePair<BindableProperty, BindingBase>> bindings = new List<KeyValuePair<BindableProperty, BindingBase>> ();

		public DataTemplate (Type type) { create = () => Activator.CreateInstance (type); }
		public DataTemplate (Func<object> loadTemplate) { create = loadTemplate; }

		public void SetBinding (BindableProperty property, BindingBase binding) => bindings.Add (new KeyValuePair<BindableProperty, BindingBase> (property, binding));

		public object CreateContent ()
		{
			var content = create ();
			if (content is BindableObject bindable)
				foreach (var binding in bindings)
					bindable.SetBinding (binding.Key, binding.Value);
			return content;
		}
	}

	public static class TemplateExtensions
	{
		public static void SetBinding (this DataTemplate self, BindableProperty targetProperty, string path) => self.SetBinding (targetProperty, new Binding (path));
	}

	public abstract class Cell : Element
	{
		public event EventHandler Tapped;
		public event EventHandler Appearing;

		protected virtual void OnTapped () => Tapped?.Invoke (this, EventArgs.Empty);
		protected virtual void OnAppearing () => Appearing?.Invoke (this, EventArgs.Empty);

		internal void SendTapped () => OnTapped ();
		internal void SendAppearing () => OnAppearing ();
	}

	public class ViewCell : Cell
	{
		View view;

		public View View {
			get => view;
			set {
				if (view != null)
					RemoveChild (view);
				view = value;
				if (value != null)
					AddChild (value);
			}
		}

		public override IEnumerable<Element> LogicalChildren => view == null ? Enumerable.Empty<Element> () : new Element [] { view };
	}

	public abstract class ItemsView<TVisual> : View where TVisual : BindableObject
	{
		public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create (nameof (ItemsSource), typeof (IEnumerable), typeof (ItemsView<TVisual>), null, BindingMode.OneWay,
			(b, o, n) => ((ItemsView<TVisual>) b).OnItemsChanged ());

		DataTemplate itemTemplate;

		public IEnumerable ItemsSource { get => (IEnumerable) GetValue (ItemsSourceProperty); set => SetValue (ItemsSourceProperty, value); }

		public DataTemplate ItemTemplate {
			get => itemTemplate;
			set {
				itemTemplate = value;
				OnItemsChanged ();
			}
		}

		internal virtual void OnItemsChanged () { }
	}

	public class ListView : ItemsView<Cell>
	{
		public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create (nameof (SelectedItem), typeof (object), typeof (ListView), null, BindingMode.OneWayToSource,
			(b, o, n) => ((ListView) b).ItemSelected?.Invoke (b, new SelectedItemChangedEventArgs (n)));

		readonly List<KeyValuePair<object, Cell>> cells = new List<KeyValuePair<object, Cell>> ();

		public ListView () { }
		public ListView (ListViewCachingStrategy cachingStrategy) { CachingStrategy = cachingStrategy; }

		public ListViewCachingStrategy CachingStrategy { get; }
		public object SelectedItem { get => GetValue (SelectedItemProperty); set => SetValue (SelectedItemProperty, value); }
		public bool HasUnevenRows { get; set; }
		public SeparatorVisibility SeparatorVisibility { get; set; }
		public int RowHeight { get; set; } = -1;
		public bool IsRefreshing { get; set; }

		public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
		public event EventHandler<ItemTappedEventArgs> ItemTapped;
		public event EventHandler<ItemVisibilityEventArgs> ItemAppearing;

		public void BeginRefresh () => IsRefreshing = true;
		public void EndRefresh () => IsRefreshing = false;

		internal override void OnItemsChanged () => cells.Clear ();

		// The cell that shows an item (from ItemTemplate, with the item as BindingContext; null without a template).
		// The host asks for the items it shows: the first time, the item appears (ItemAppearing), as when scrolled to.
		public Cell GetCell (object item)
		{
			foreach (var pair in cells)
				if (Equals (pair.Key, item))
					return pair.Value;
			var cell = ItemTemplate?.CreateContent () as Cell;
			cells.Add (new KeyValuePair<object, Cell> (item, cell));
			if (cell != null) {
				cell.Parent = this;
				cell.BindingContext = item;
				cell.SendAppearing ();
			}
			ItemAppearing?.Invoke (this, new ItemVisibilityEventArgs (item));
			return cell;
		}

		// A tap on a row (the host's "tap" on a list item).
		public void NotifyItemTapped (object item)
		{
			GetCell (item)?.SendTapped ();
			SelectedItem = item;
			ItemTapped?.Invoke (this, new ItemTappedEventArgs (null, item));
		}
	}
}
