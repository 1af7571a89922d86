// Stand-in for Xamarin.Forms (Core): the element tree (parents, logical children, binding-context
// inheritance), visual state (visible, enabled, focus, size) and the views' layout properties.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
	public class ElementEventArgs : EventArgs
	{
		public ElementEventArgs (Element element) { Element = element; }
		public Element Element { get; }
	}

	public class FocusEventArgs : EventArgs
	{
		public FocusEventArgs (VisualElement visualElement, bool isFocused) { VisualElement = visualElement; IsFocused = isFocused; }
		public VisualElement VisualElement { get; }
		public bool IsFocused { get; }
	}

	public abstract partial class Element : BindableObject
	{
		Element parent;

		public string ClassId { get; set; }
		public string StyleId { get; set; }

		public Element Parent {
			get => parent;
			set {
				if (parent == value)
					return;
				parent = value;
				if (value != null)
					SetInheritedBindingContext (value.BindingContext);
				OnParentSet ();
				OnPropertyChanged (nameof (Parent));
				if (value != null)
					OnAttached ();
			}
		}

		partial void OnAttached ();

		// The elements this one holds (layout children, page content, navigation stack...); the host walks these.
		public virtual IEnumerable<Element> LogicalChildren => Enumerable.Empty<Element> ();

		public event EventHandler<ElementEventArgs> ChildAdded;
		public event EventHandler<ElementEventArgs> ChildRemoved;

		protected virtual void OnParentSet () { }

		protected override void OnBindingContextChanged ()
		{
			foreach (var child in LogicalChildren.ToList ())
				child.SetInheritedBindingContext (BindingContext);
			base.OnBindingContextChanged ();
		}

		internal void AddChild (Element child)
		{
			child.Parent = this;
			ChildAdded?.Invoke (this, new ElementEventArgs (child));
		}

		internal void RemoveChild (Element child)
		{
			if (child.Parent == this)
				child.Parent = null;
			ChildRemoved?.Invoke (this, new ElementEventArgs (child));
		}
	}

	// A collection that makes its owner the parent of what it holds.
	public class ElementCollection<T> : ObservableCollection<T> where T : Element
	{
		readonly Element owner;

		public ElementCollection (Element owner) { this.owner = owner; }

		// Adding a child that is already in the list changes nothing (as Xamarin.Forms' child lists do).
		protected override void InsertItem (int index, T item)
		{
			if (index == Count && Contains (item))
				return;
			base.InsertItem (index, item);
			owner.AddChild (item);
		}

		protected override void SetItem (int index, T item)
		{
			var old = this [index];
			base.SetItem (index, item);
			owner.RemoveChild (old);
			owner.AddChild (item);
		}

		protected override void RemoveItem (int index)
		{
			var old = this [index];
			base.RemoveItem (index);
			owner.RemoveChild (old);
		}

		protected override void ClearItems ()
		{
			var old = this.ToList ();
			base.ClearItems ();
			foreach (var item in old)
				owner.RemoveChild (item);
		}
	}

	public abstract class NavigableElement : Element
	{
		public Style Style { get; set; }

		// The navigation of the NavigationPage this element sits in.
		public INavigation Navigation {
			get {
				for (Element e = this; e != null; e = e.Parent)
					if (e is NavigationPage page)
						return page.NavigationProxy;
				return NavigationPage.Unavailable;
			}
		}
	}

	public abstract class VisualElement : NavigableElement
	{
		static VisualElement focused;

		public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create (nameof (IsVisible), typeof (bool), typeof (VisualElement), true);
		public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create (nameof (IsEnabled), typeof (bool), typeof (VisualElement), true);
		public static readonly BindablePropertyKey IsFocusedPropertyKey = BindableProperty.CreateReadOnly (nameof (IsFocused), typeof (bool), typeof (VisualElement), false);
		public static readonly BindableProperty IsFocusedProperty = IsFocusedPropertyKey.BindableProperty;
		public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create (nameof (BackgroundColor), typeof (Color), typeof (VisualElement), Color.Default);
		/// <summary>
		/// This stub does no coercion, so Opacity keeps any value set, while Xamarin.Forms clamps
		/// it to the range 0 to 1.
		/// </summary>
		public static readonly BindableProperty OpacityProperty = BindableProperty.Create (nameof (Opacity), typeof (double), typeof (VisualElement), 1.0);
		public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create (nameof (HeightRequest), typeof (double), typeof (VisualElement), -1.0);
		public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create (nameof (WidthRequest), typeof (double), typeof (VisualElement), -1.0);

		public bool IsVisible { get => (bool) GetValue (IsVisibleProperty); set => SetValue (IsVisibleProperty, value); }
		public bool IsEnabled { get => (bool) GetValue (IsEnabledProperty); set => SetValue (IsEnabledProperty, value); }
		public bool IsFocused => (bool) GetValue (IsFocusedProperty);
		public Color BackgroundColor { get => (Color) GetValue (BackgroundColorProperty); set => SetValue (BackgroundColorProperty, value); }
		public double Opacity { get => (double) GetValue (OpacityProperty); set => SetValue (OpacityProperty, value); }
		public double HeightRequest { get => (double) GetValue (HeightRequestProperty); set => SetValue (HeightRequestProperty, value); }
		public double WidthRequest { get => (double) GetValue (WidthRequestProperty); set => SetValue (WidthRequestProperty, value); }
		public double MinimumWidthRequest { get; set; } = -1;
		public double Scale { get; set; } = 1;
		public double Width { get; private set; } = -1;
		public double Height { get; private set; } = -1;

		public event EventHandler<FocusEventArgs> Focused;
		public event EventHandler<FocusEventArgs> Unfocused;

		// The one element that has the input focus on the device.
		public static VisualElement FocusedElement => focused;

		/// <summary>
		/// This stub grants focus itself and records it in one static field; in Xamarin.Forms the
		/// platform renderer handles the request, and Focus returns false when no renderer is
		/// attached.
		/// </summary>
		public bool Focus ()
		{
			if (IsFocused)
				return true;
			if (!IsEnabled)
				return false;
			focused?.SetFocused (false);
			SetFocused (true);
			return true;
		}

		public void Unfocus () => SetFocused (false);

		void SetFocused (bool value)
		{
			if (IsFocused == value)
				return;
			if (value)
				focused = this;
			else if (focused == this)
				focused = null;
			SetValue (IsFocusedPropertyKey, value);
			(value ? Focused : Unfocused)?.Invoke (this, new FocusEventArgs (this, value));
		}

		// The layout pass: gives the element its size (the host's screen has no pixels; pages get the device size).
		public void Layout (Rectangle bounds)
		{
			// Only the size is kept: bounds.X and bounds.Y are ignored, whereas Xamarin.Forms also
			// stores the position in X, Y and Bounds.
			if (Width == bounds.Width && Height == bounds.Height)
				return;
			Width = bounds.Width;
			Height = bounds.Height;
			OnSizeAllocated (Width, Height);
		}

		protected virtual void OnSizeAllocated (double width, double height) { }
	}

	public interface IGestureRecognizer { }

	public class TapGestureRecognizer : Element, IGestureRecognizer
	{
		public int NumberOfTapsRequired { get; set; } = 1;
		public ICommand Command { get; set; }
		public object CommandParameter { get; set; }

		public event EventHandler Tapped;

		// What a tap on the view does (the host calls this for "tap").
		public void SendTapped (View sender)
		{
			if (Command != null && Command.CanExecute (CommandParameter))
				Command.Execute (CommandParameter);
			// Handlers get EventArgs.Empty in this stub, while Xamarin.Forms passes
			// TappedEventArgs carrying CommandParameter.
			Tapped?.Invoke (sender, EventArgs.Empty);
		}
	}

	public class View : VisualElement
	{
		public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create (nameof (HorizontalOptions), typeof (LayoutOptions), typeof (View), LayoutOptions.Fill);
		public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create (nameof (VerticalOptions), typeof (LayoutOptions), typeof (View), LayoutOptions.Fill);
		public static readonly BindableProperty MarginProperty = BindableProperty.Create (nameof (Margin), typeof (Thickness), typeof (View), default (Thickness));

		public LayoutOptions HorizontalOptions { get => (LayoutOptions) GetValue (HorizontalOptionsProperty); set => SetValue (HorizontalOptionsProperty, value); }
		public LayoutOptions VerticalOptions { get => (LayoutOptions) GetValue (VerticalOptionsProperty); set => SetValue (VerticalOptionsProperty, value); }
		public Thickness Margin { get => (Thickness) GetValue (MarginProperty); set => SetValue (MarginProperty, value); }

		public IList<IGestureRecognizer> GestureRecognizers { get; } = new List<IGestureRecognizer> ();
	}
}
