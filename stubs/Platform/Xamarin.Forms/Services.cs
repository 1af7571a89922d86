// Stand-in for Xamarin.Forms (Core): Device (UI thread, timers, platform, sizes), MessagingCenter
// and DependencyService, working in process with the host's UI thread (Platform.DeviceHost).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Platform;

namespace Xamarin.Forms
{
	public static partial class Device
	{
		public const string Android = "Android";
		public const string iOS = "iOS";

		/// <summary>
		/// Always reports Android in this stub, whereas Xamarin.Forms reports the platform the app
		/// is actually running on.
		/// </summary>
		public static string RuntimePlatform => Android;
		public static TargetIdiom Idiom { get; set; } = TargetIdiom.Phone;
		public static bool IsInvokeRequired => !DeviceHost.IsUiThread;

		// Always queued to the UI thread, even from the UI thread, as Android's handler does.
		public static void BeginInvokeOnMainThread (Action action) => DeviceHost.Post (action);

		static readonly HashSet<Timer> timers = new HashSet<Timer> ();

		// Each tick runs on the UI thread; the timer stops when the callback returns false.
		public static void StartTimer (TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer (_ => DeviceHost.Post (() => {
				bool again = false;
				try {
					again = callback ();
				} finally {
					if (again)
						timer.Change (interval, Timeout.InfiniteTimeSpan);
					else
						lock (timers) {
							timers.Remove (timer);
							timer.Dispose ();
						}
				}
			}));
			lock (timers)
				timers.Add (timer);
			timer.Change (interval, Timeout.InfiniteTimeSpan);
		}

		/// <summary>
		/// This stub returns fixed sizes and ignores the target element type, whereas Xamarin.Forms
		/// asks the platform's services for each named size.
		/// </summary>
		public static double GetNamedSize (NamedSize size, Type targetElementType)
		{
			switch (size) {
			case NamedSize.Micro: return 10;
			case NamedSize.Medium: return 17;
			case NamedSize.Large: return 22;
			default: return 14;
			}
		}

		public static double GetNamedSize (NamedSize size, Element targetElement) => GetNamedSize (size, targetElement?.GetType ());
	}

	public static class MessagingCenter
	{
		sealed class Subscription
		{
			public object Subscriber;
			public string Message;
			public Type Sender;
			public Type Args;
			public object Source;
			public Action<object, object> Callback;
		}

		/// <summary>
		/// Subscribers are held by strong references here, so a subscriber stays alive and
		/// subscribed until Unsubscribe removes it; Xamarin.Forms holds subscribers by weak
		/// references.
		/// </summary>
		static readonly List<Subscription> subscriptions = new List<Subscription> ();

		static void Add (object subscriber, string message, Type sender, Type args, object source, Action<object, object> callback)
		{
			lock (subscriptions)
				subscriptions.Add (new Subscription { Subscriber = subscriber, Message = message, Sender = sender, Args = args, Source = source, Callback = callback });
		}

		static void Deliver (object sender, string message, Type senderType, Type argsType, object args)
		{
			List<Subscription> matching;
			lock (subscriptions)
				matching = subscriptions.Where (s => s.Message == message && s.Sender == senderType && s.Args == argsType && (s.Source == null || s.Source == sender)).ToList ();
			foreach (var s in matching)
				s.Callback (sender, args);
		}

		static void Remove (object subscriber, string message, Type sender, Type args)
		{
			lock (subscriptions)
				subscriptions.RemoveAll (s => s.Subscriber == subscriber && s.Message == message && s.Sender == sender && s.Args == args);
		}

		public static void Subscribe<TSender> (object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class
			=> Add (subscriber, message, typeof (TSender), null, source, (s, a) => callback ((TSender) s));

		public static void Send<TSender> (TSender sender, string message) where TSender : class
			=> Deliver (sender, message, typeof (TSender), null, null);

		public static void Unsubscribe<TSender> (object subscriber, string message) where TSender : class
			=> Remove (subscriber, message, typeof (TSender), null);

	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public class DependencyAttribute : Attribute
	{
		public DependencyAttribute (Type implementorType) { Implementor = implementorType; }
		public Type Implementor { get; }
	}

	// Implementations come from Register calls and from [assembly: Dependency(typeof(X))] in the loaded assemblies.
	public static class DependencyService
	{
		static readonly List<Type> implementors = new List<Type> ();
		static readonly Dictionary<Type, object> instances = new Dictionary<Type, object> ();

		public static void Register<T> () where T : class => Register<T, T> ();

		public static void Register<T, TImpl> () where T : class where TImpl : class, T
		{
			lock (implementors)
				if (!implementors.Contains (typeof (TImpl)))
					implementors.Insert (0, typeof (TImpl));
		}

		// One shared instance per implementation.
		public static T Get<T> () where T : class
		{
			lock (implementors) {
				var type = Find (typeof (T));
				if (type == null) {
					foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ())
						foreach (var attribute in assembly.GetCustomAttributes<DependencyAttribute> ())
							if (!implementors.Contains (attribute.Implementor))
								implementors.Add (attribute.Implementor);
					type = Find (typeof (T));
				}
				if (type == null)
					return null;
				if (!instances.TryGetValue (type, out var instance))
					instances [type] = instance = Activator.CreateInstance (type);
				return (T) instance;
			}
		}

		static Type Find (Type service) => implementors.FirstOrDefault (service.IsAssignableFrom);
	}
}

// Namespaces the app imports without using a type from them; a type keeps each one in the assembly.
namespace Xamarin.Forms.Internals { internal sealed class NamespacePlaceholder { } }
namespace Xamarin.Forms.Xaml { internal sealed class NamespacePlaceholder { } }
