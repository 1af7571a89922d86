// Stand-in for XLabs (XLabs.Ioc, XLabs.Forms, XLabs.Platform): the SimpleContainer/Resolver
// service registry, the ImageButton control and the media service names the app registers.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace XLabs.Ioc
{
	public interface IResolver
	{
		T Resolve<T> () where T : class;
		object Resolve (Type type);
	}

	public interface IDependencyContainer
	{
		IDependencyContainer Register<T> (T instance) where T : class;
		IDependencyContainer Register<T, TImpl> () where T : class where TImpl : class, T;
		IDependencyContainer RegisterSingle<T, TImpl> () where T : class where TImpl : class, T;
		IResolver GetResolver ();
	}

	// Services by type: an instance, a new TImpl per Resolve (Register) or one shared TImpl (RegisterSingle).
	// Constructor parameters of TImpl are resolved from the container.
	public class SimpleContainer : IDependencyContainer, IResolver
	{
		readonly Dictionary<Type, List<Func<object>>> services = new Dictionary<Type, List<Func<object>>> ();

		IDependencyContainer Add (Type type, Func<object> factory)
		{
			lock (services) {
				if (!services.TryGetValue (type, out var list))
					services [type] = list = new List<Func<object>> ();
				list.Add (factory);
			}
			return this;
		}

		public IDependencyContainer Register<T> (T instance) where T : class => Add (typeof (T), () => instance);

		public IDependencyContainer Register<T, TImpl> () where T : class where TImpl : class, T => Add (typeof (T), () => Create (typeof (TImpl)));

		public IDependencyContainer RegisterSingle<T, TImpl> () where T : class where TImpl : class, T
		{
			var single = new Lazy<object> (() => Create (typeof (TImpl)));
			return Add (typeof (T), () => single.Value);
		}

		public IResolver GetResolver () => this;

		public T Resolve<T> () where T : class => (T) Resolve (typeof (T));

		public object Resolve (Type type)
		{
			Func<object> factory;
			lock (services)
				factory = services.TryGetValue (type, out var list) ? list [0] : null;
			return factory?.Invoke ();
		}

		object Create (Type type)
		{
			foreach (var ctor in type.GetConstructors ().OrderByDescending (c => c.GetParameters ().Length)) {
				var parameters = ctor.GetParameters ();
				bool known;
				lock (services)
					known = parameters.All (p => services.ContainsKey (p.ParameterType));
				if (known)
					return ctor.Invoke (parameters.Select (p => Resolve (p.ParameterType)).ToArray ());
			}
			throw new InvalidOperationException ($"No constructor of {type} can be called with the registered services.");
		}
	}

	public static class Resolver
	{
		static IResolver resolver;

		public static bool IsSet => resolver != null;

		public static void SetResolver (IResolver resolver)
		{
			if (Resolver.resolver != null)
				throw new InvalidOperationException ("The resolver is already set.");
			Resolver.resolver = resolver;
		}

		public static T Resolve<T> () where T : class => Current.Resolve<T> ();

		public static object Resolve (Type type) => Current.Resolve (type);

		static IResolver Current => resolver ?? throw new InvalidOperationException ("The resolver has not been set.");
	}
}

namespace XLabs.Enums
{
	public enum ImageOrientation { ImageToLeft, ImageOnTop, ImageToRight, ImageOnBottom, ImageCentered }
}

namespace XLabs.Forms.Controls
{
	// A button with an image beside its text.
	public class ImageButton : Button
	{
		/// <summary>
		/// These are plain properties in this stub, unlike XLabs's ImageButton, whose properties
		/// are bindable, so setting them here raises no PropertyChanged and bindings or styles do
		/// not reach them.
		/// </summary>
		public ImageSource ImageSource { get; set; }
		public XLabs.Enums.ImageOrientation Orientation { get; set; }
		public Color ImageTintColor { get; set; } = Color.Default;
	}
}

namespace XLabs.Platform.Services.Media
{
	/// <summary>
	/// Empty in this stub, unlike XLabs's ISoundService, which declares sound playback members, so
	/// the app can register this service but has nothing to call on it.
	/// </summary>
	public interface ISoundService { }

	public class SoundService : ISoundService { }
}

// Namespaces the app imports without using a type from them; a type keeps each one in the assembly.
namespace XLabs { internal sealed class NamespacePlaceholder { } }
namespace XLabs.Platform.Device { internal sealed class NamespacePlaceholder { } }
namespace XLabs.Platform.Services { internal sealed class NamespacePlaceholder { } }
namespace XLabs.Platform.Services.Media.Contracts { internal sealed class NamespacePlaceholder { } }
namespace XLabs.Platform.Services.Media.Droid { internal sealed class NamespacePlaceholder { } }
namespace XLabs.Forms.Converters { internal sealed class NamespacePlaceholder { } }
namespace XLabs.Forms.Extensions { internal sealed class NamespacePlaceholder { } }
namespace XLabs.Forms.Mvvm { internal sealed class NamespacePlaceholder { } }
namespace XLabs.Forms.Validation { internal sealed class NamespacePlaceholder { } }
namespace XLabs.Platform.Controls { internal sealed class NamespacePlaceholder { } }
namespace XLabs.Platform.Functions { internal sealed class NamespacePlaceholder { } }
