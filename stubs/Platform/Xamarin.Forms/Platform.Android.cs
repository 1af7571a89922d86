// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init, the activity that hosts the Forms
// application (lifecycle to Application.OnStart/OnSleep/OnResume, page appearing, back button),
// and the renderers: once the application is loaded, an element whose type has an
// [assembly: ExportRenderer] (or a date picker, which has its own) gets its renderer and native control
// (without pixels) when it joins the tree.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
	/// <summary>
	/// Attaches renderers when LoadApplication marks the application loaded and walks its tree, and
	/// afterwards whenever an element joins a loaded application's tree, which OnAttached finds by
	/// climbing Parent links. Nothing is attached before Forms.Init, which only records the
	/// context. The renderer map is built on the first attach from a date picker default and every
	/// ExportRenderer in the assemblies loaded at that moment, keyed by the first type each names,
	/// with a later export replacing an earlier one. An element takes the renderer of its most
	/// derived registered type that fits it; the renderer is made once per element and kept in a
	/// weak table, and the walk goes on into the element's logical children. The activity sends
	/// OnStart once and OnResume only after a pause, shows the main page on every resume, and
	/// sleeps the application on each pause.
	/// </summary>
	public static class Forms
	{
		public static global::Android.Content.Context Context { get; private set; }
		public static bool IsInitialized { get; private set; }

		public static void Init (global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
		{
			Context = activity;
			IsInitialized = true;
		}
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : Attribute
	{
		public ExportRendererAttribute (Type handler, Type target) { Handler = handler; Target = target; }
		public Type Handler { get; }
		public Type Target { get; }
	}

	public abstract partial class Element
	{
		// An element joining a loaded application's tree gets the renderers it is registered for.
		partial void OnAttached ()
		{
			for (Element e = this; e != null; e = e.Parent)
				if (e is Application application) {
					if (application.IsLoaded)
						Renderers.Attach (this);
					return;
				}
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	internal static class Renderers
	{
		static Dictionary<Type, Type> handlers;
		static readonly ConditionalWeakTable<Element, object> made = new ConditionalWeakTable<Element, object> ();

		public static void Attach (Element element)
		{
			if (!Forms.IsInitialized)
				return;
			if (handlers == null) {
				// The date picker's own renderer opens its dialog; the app's exports come on top.
				handlers = new Dictionary<Type, Type> { [typeof (DatePicker)] = typeof (DatePickerRenderer) };
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ())
					foreach (var export in assembly.GetCustomAttributes<ExportRendererAttribute> ())
						handlers [export.Handler] = export.Target;
			}
			if (!made.TryGetValue (element, out _))
				for (var type = element.GetType (); type != null; type = type.BaseType)
					if (handlers.TryGetValue (type, out var rendererType) && Fits (rendererType, element)) {
						var renderer = rendererType.GetConstructor (new [] { typeof (global::Android.Content.Context) }) != null
							? Activator.CreateInstance (rendererType, Forms.Context) : Activator.CreateInstance (rendererType);
						made.Add (element, renderer);
						if (renderer is IVisualElementRenderer visual)
							visual.SetElement ((VisualElement) element);
						else
							((CellRenderer) renderer).GetCell ((Cell) element, null, null, Forms.Context);
						break;
					}
			foreach (var child in element.LogicalChildren)
				Attach (child);
		}

		// A renderer registered for an element it can't render (its element type doesn't match) is passed over.
		static bool Fits (Type rendererType, Element element)
		{
			if (typeof (CellRenderer).IsAssignableFrom (rendererType))
				return element is Cell;
			for (var type = rendererType; type != null; type = type.BaseType)
				if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof (VisualElementRenderer<>))
					return type.GetGenericArguments () [0].IsInstanceOfType (element);
			return false;
		}
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public interface IVisualElementRenderer
	{
		VisualElement Element { get; }
		void SetElement (VisualElement element);
	}

	public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer () : base (Forms.Context) { }
		protected VisualElementRenderer (global::Android.Content.Context context) : base (context) { }

		public TElement Element { get; private set; }

		VisualElement IVisualElementRenderer.Element => Element;

		public void SetElement (VisualElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= OnElementPropertyChanged;
			Element = (TElement) element;
			if (Element != null)
				Element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<TElement> (old, Element));
		}

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e) { }

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e) { }
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
	{
		protected ViewRenderer () { }
		protected ViewRenderer (global::Android.Content.Context context) : base (context) { }

		public TNativeView Control { get; private set; }

		protected void SetNativeControl (TNativeView control) => Control = control;
	}

	// Keeps the entry and its EditText in step (text, focus); the editor's Done/Next key completes the entry.
	public class EntryRenderer : ViewRenderer<Entry, global::Android.Widget.EditText>
	{
		public EntryRenderer (global::Android.Content.Context context) : base (context) { }

		protected override void OnElementChanged (ElementChangedEventArgs<Entry> e)
		{
			base.OnElementChanged (e);
			if (e.OldElement != null) {
				e.OldElement.Focused -= OnFocusChanged;
				e.OldElement.Unfocused -= OnFocusChanged;
				e.OldElement.ReturnKey = null;
			}
			if (e.NewElement == null)
				return;
			if (Control == null) {
				var control = new global::Android.Widget.EditText (Context);
				control.AfterTextChanged += (s, a) => {
					if (Element != null && (Element.Text ?? "") != control.Text)
						Element.Text = control.Text;
				};
				control.EditorAction += (s, a) => Element?.RaiseCompleted ();
				SetNativeControl (control);
			}
			Control.Text = e.NewElement.Text;
			e.NewElement.Focused += OnFocusChanged;
			e.NewElement.Unfocused += OnFocusChanged;
			e.NewElement.ReturnKey = () => Control.OnEditorAction (global::Android.Views.InputMethods.ImeAction.Done);
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == nameof (Entry.Text) && Control != null && Control.Text != (Element.Text ?? ""))
				Control.Text = Element.Text;
		}

		void OnFocusChanged (object sender, FocusEventArgs e)
		{
			if (e.IsFocused)
				Control?.RequestFocus ();
			else
				Control?.ClearFocus ();
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && Element != null) {
				Element.Focused -= OnFocusChanged;
				Element.Unfocused -= OnFocusChanged;
				Element.ReturnKey = null;
			}
			base.Dispose (disposing);
		}
	}

	// The activity of a Forms app: LoadApplication hands it the Application; Android's lifecycle
	// then starts it (OnStart), shows its MainPage (OnResume), puts it to sleep (OnPause) and
	// gives the back key to the pages first.
	public class FormsApplicationActivity : global::Android.App.Activity
	{
		Application application;
		bool started, paused;

		protected void LoadApplication (Application application)
		{
			this.application = application ?? throw new ArgumentNullException (nameof (application));
			Application.Current = application;
			application.IsLoaded = true;
			Renderers.Attach (application);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			if (!started && application != null) {
				started = true;
				application.SendStart ();
			}
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			if (paused) {
				paused = false;
				application?.SendResume ();
			}
			application?.Show (true);
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			paused = true;
			application?.SendSleep ();
		}

		public override void OnBackPressed ()
		{
			if (application?.MainPage != null && application.MainPage.SendBackButtonPressed ())
				return;
			base.OnBackPressed ();
		}
	}

	public class FormsAppCompatActivity : FormsApplicationActivity { }
}
