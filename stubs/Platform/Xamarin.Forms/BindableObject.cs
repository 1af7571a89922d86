// Stand-in for Xamarin.Forms (Core): bindable properties with change notification and bindings
// from a property to a path on the BindingContext (or an explicit Source), as the app uses them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
	public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }

	public delegate void BindingPropertyChangedDelegate (BindableObject bindable, object oldValue, object newValue);

	public class PropertyChangingEventArgs : EventArgs
	{
		public PropertyChangingEventArgs (string propertyName) { PropertyName = propertyName; }
		public virtual string PropertyName { get; }
	}

	public delegate void PropertyChangingEventHandler (object sender, PropertyChangingEventArgs e);

	public sealed class BindableProperty
	{
		BindableProperty (string name, Type returnType, Type declaringType, object defaultValue, BindingMode mode, BindingPropertyChangedDelegate changed, bool readOnly)
		{
			PropertyName = name;
			ReturnType = returnType;
			DeclaringType = declaringType;
			DefaultValue = defaultValue ?? (returnType.IsValueType ? Activator.CreateInstance (returnType) : null);
			DefaultBindingMode = mode == BindingMode.Default ? BindingMode.OneWay : mode;
			PropertyChanged = changed;
			IsReadOnly = readOnly;
		}

		public string PropertyName { get; }
		public Type ReturnType { get; }
		public Type DeclaringType { get; }
		public object DefaultValue { get; }
		public BindingMode DefaultBindingMode { get; }
		public bool IsReadOnly { get; }
		internal BindingPropertyChangedDelegate PropertyChanged { get; }

		/// <summary>
		/// No argument checks are made here: a null name or a default value not of returnType is
		/// accepted, where Xamarin.Forms throws ArgumentNullException or ArgumentException.
		/// </summary>
		public static BindableProperty Create (string propertyName, Type returnType, Type declaringType, object defaultValue = null,
			BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null)
			=> new BindableProperty (propertyName, returnType, declaringType, defaultValue, defaultBindingMode, propertyChanged, false);

		public static BindableProperty CreateAttached (string propertyName, Type returnType, Type declaringType, object defaultValue = null,
			BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null)
			=> Create (propertyName, returnType, declaringType, defaultValue, defaultBindingMode, propertyChanged);

		public static BindablePropertyKey CreateReadOnly (string propertyName, Type returnType, Type declaringType, object defaultValue = null,
			BindingMode defaultBindingMode = BindingMode.OneWayToSource, BindingPropertyChangedDelegate propertyChanged = null)
			=> new BindablePropertyKey (new BindableProperty (propertyName, returnType, declaringType, defaultValue, defaultBindingMode, propertyChanged, true));

		public override string ToString () => PropertyName;
	}

	public sealed class BindablePropertyKey
	{
		internal BindablePropertyKey (BindableProperty property) { BindableProperty = property; }
		public BindableProperty BindableProperty { get; }
	}

	public interface IValueConverter
	{
		object Convert (object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture);
	}

	public abstract class BindingBase
	{
		public BindingMode Mode { get; set; }
		public string StringFormat { get; set; }
		internal abstract BindingExpression CreateExpression (BindableObject target, BindableProperty property);
	}

	public sealed class Binding : BindingBase
	{
		public Binding () { }

		public Binding (string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null, string stringFormat = null, object source = null)
		{
			Path = path;
			Mode = mode;
			Converter = converter;
			ConverterParameter = converterParameter;
			StringFormat = stringFormat;
			Source = source;
		}

		public string Path { get; set; }
		public IValueConverter Converter { get; set; }
		public object ConverterParameter { get; set; }
		public object Source { get; set; }

		internal override BindingExpression CreateExpression (BindableObject target, BindableProperty property) => new BindingExpression (this, target, property);
	}

	// One applied binding: watches its source (INotifyPropertyChanged) and, for two-way bindings, writes the target back.
	internal sealed class BindingExpression
	{
		readonly Binding binding;
		readonly BindableObject target;
		readonly BindableProperty property;
		INotifyPropertyChanged watched;
		object source;
		bool applying;

		public BindingExpression (Binding binding, BindableObject target, BindableProperty property)
		{
			this.binding = binding;
			this.target = target;
			this.property = property;
		}

		public bool UsesContext => binding.Source == null;

		BindingMode Mode => binding.Mode == BindingMode.Default ? property.DefaultBindingMode : binding.Mode;

		string [] Parts => string.IsNullOrEmpty (binding.Path) || binding.Path == "." ? new string [0] : binding.Path.Split ('.');

		public void Attach (object context)
		{
			Detach ();
			source = binding.Source ?? context;
			if (source == null)
				return;
			if (Mode == BindingMode.OneWayToSource) {
				ApplyToSource ();
				return;
			}
			if (Mode != BindingMode.OneTime && source is INotifyPropertyChanged npc) {
				watched = npc;
				npc.PropertyChanged += OnSourceChanged;
			}
			ApplyToTarget ();
		}

		public void Detach ()
		{
			if (watched != null)
				watched.PropertyChanged -= OnSourceChanged;
			watched = null;
			source = null;
		}

		/// <summary>
		/// Only the source object is watched and only the first path part is compared, so a change
		/// raised by an object further along a path such as A.B is not seen; Xamarin.Forms watches
		/// each INotifyPropertyChanged object on the path.
		/// </summary>
		void OnSourceChanged (object sender, PropertyChangedEventArgs e)
		{
			var parts = Parts;
			if (!string.IsNullOrEmpty (e.PropertyName) && (parts.Length == 0 || parts [0] != e.PropertyName))
				return;
			// Changes from background work reach the elements on the UI thread, as on the device.
			if (global::Platform.DeviceHost.UiThreadId != -1 && !global::Platform.DeviceHost.IsUiThread)
				global::Platform.DeviceHost.Post (ApplyToTarget);
			else
				ApplyToTarget ();
		}

		void ApplyToTarget ()
		{
			if (source == null)
				return;
			object value = source;
			foreach (var part in Parts) {
				if (value == null)
					break;
				// An indexer part such as Items[0] finds no property here, and the value becomes
				// null; Xamarin.Forms paths accept indexers.
				value = value.GetType ().GetProperty (part)?.GetValue (value);
			}
			if (binding.Converter != null)
				value = binding.Converter.Convert (value, property.ReturnType, binding.ConverterParameter, CultureInfo.CurrentUICulture);
			// StringFormat is applied whatever the property's type; Xamarin.Forms applies it only
			// when the target property is a string.
			if (binding.StringFormat != null)
				value = string.Format (binding.StringFormat, value);
			applying = true;
			try {
				target.SetValue (property, ConvertTo (value, property.ReturnType, property.DefaultValue));
			} finally {
				applying = false;
			}
		}

		public void TargetChanged ()
		{
			if (!applying && (Mode == BindingMode.TwoWay || Mode == BindingMode.OneWayToSource))
				ApplyToSource ();
		}

		void ApplyToSource ()
		{
			var parts = Parts;
			if (source == null || parts.Length == 0)
				return;
			object owner = source;
			for (int i = 0; i < parts.Length - 1 && owner != null; i++)
				owner = owner.GetType ().GetProperty (parts [i])?.GetValue (owner);
			var info = owner?.GetType ().GetProperty (parts [parts.Length - 1]);
			if (info == null || !info.CanWrite)
				return;
			object value = target.GetValue (property);
			if (binding.Converter != null)
				value = binding.Converter.ConvertBack (value, info.PropertyType, binding.ConverterParameter, CultureInfo.CurrentUICulture);
			info.SetValue (owner, ConvertTo (value, info.PropertyType, info.PropertyType.IsValueType ? Activator.CreateInstance (info.PropertyType) : null));
		}

		// A value of the property's type; what can't be converted (null for a value type too) gives the fallback.
		static object ConvertTo (object value, Type type, object fallback)
		{
			if (value == null)
				return type.IsValueType && Nullable.GetUnderlyingType (type) == null ? fallback : null;
			if (type.IsInstanceOfType (value))
				return value;
			if (type == typeof (string))
				return value.ToString ();
			try {
				var plain = Nullable.GetUnderlyingType (type) ?? type;
				return plain.IsEnum ? Enum.Parse (plain, value.ToString ()) : System.Convert.ChangeType (value, plain, CultureInfo.InvariantCulture);
			} catch (Exception) {
				return fallback;
			}
		}
	}

	public abstract class BindableObject : INotifyPropertyChanged
	{
		public static readonly BindableProperty BindingContextProperty = BindableProperty.Create ("BindingContext", typeof (object), typeof (BindableObject));

		readonly Dictionary<BindableProperty, object> values = new Dictionary<BindableProperty, object> ();
		readonly Dictionary<BindableProperty, BindingExpression> bindings = new Dictionary<BindableProperty, BindingExpression> ();
		object bindingContext;
		bool contextIsOwn;

		public event PropertyChangedEventHandler PropertyChanged;
		public event PropertyChangingEventHandler PropertyChanging;
		public event EventHandler BindingContextChanged;

		public object BindingContext {
			get => bindingContext;
			set {
				contextIsOwn = value != null;
				SetContext (value);
			}
		}

		// The context a parent hands down; an own BindingContext wins.
		internal void SetInheritedBindingContext (object value)
		{
			if (!contextIsOwn)
				SetContext (value);
		}

		void SetContext (object value)
		{
			if (ReferenceEquals (bindingContext, value))
				return;
			OnPropertyChanging (nameof (BindingContext));
			bindingContext = value;
			foreach (var expression in new List<BindingExpression> (bindings.Values))
				if (expression.UsesContext)
					expression.Attach (value);
			OnPropertyChanged (nameof (BindingContext));
			OnBindingContextChanged ();
		}

		protected virtual void OnBindingContextChanged () => BindingContextChanged?.Invoke (this, EventArgs.Empty);

		public object GetValue (BindableProperty property)
		{
			if (property == BindingContextProperty)
				return bindingContext;
			return values.TryGetValue (property, out var value) ? value : property.DefaultValue;
		}

		public void SetValue (BindableProperty property, object value)
		{
			if (property == BindingContextProperty) {
				BindingContext = value;
				return;
			}
			if (property.IsReadOnly)
				throw new InvalidOperationException ($"The property {property.PropertyName} is read-only.");
			SetValueCore (property, value);
		}

		public void SetValue (BindablePropertyKey key, object value) => SetValueCore (key.BindableProperty, value);

		/// <summary>
		/// The value is stored as given, with no check against or conversion to the property's
		/// return type, which Xamarin.Forms performs before storing.
		/// </summary>
		void SetValueCore (BindableProperty property, object value)
		{
			var old = GetValue (property);
			if (Equals (old, value))
				return;
			OnPropertyChanging (property.PropertyName);
			values [property] = value;
			property.PropertyChanged?.Invoke (this, old, value);
			OnPropertyChanged (property.PropertyName);
			if (bindings.TryGetValue (property, out var expression))
				expression.TargetChanged ();
		}

		public void SetBinding (BindableProperty targetProperty, BindingBase binding)
		{
			RemoveBinding (targetProperty);
			var expression = binding.CreateExpression (this, targetProperty);
			bindings [targetProperty] = expression;
			expression.Attach (bindingContext);
		}

		public void RemoveBinding (BindableProperty property)
		{
			if (bindings.TryGetValue (property, out var expression)) {
				expression.Detach ();
				bindings.Remove (property);
			}
		}

		protected virtual void OnPropertyChanged ([CallerMemberName] string propertyName = null)
			=> PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName));

		protected virtual void OnPropertyChanging ([CallerMemberName] string propertyName = null)
			=> PropertyChanging?.Invoke (this, new PropertyChangingEventArgs (propertyName));
	}

	public static class BindableObjectExtensions
	{
		public static void SetBinding (this BindableObject self, BindableProperty targetProperty, string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, string stringFormat = null)
			=> self.SetBinding (targetProperty, new Binding (path, mode, converter, null, stringFormat));
	}
}
