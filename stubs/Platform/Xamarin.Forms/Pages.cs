// Stand-in for Xamarin.Forms (Core): pages (title, toolbar, content, appearing, back button,
// alerts and action sheets answered on the host screen), navigation, and the Application with
// its lifecycle and its Properties kept in a file in the device's data folder.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Platform;

namespace Xamarin.Forms
{
	/// <summary>
	/// Tracks whether each page is shown, so SendAppearing and SendDisappearing act only on a
	/// change, and a NavigationPage passes each to its top page, after its own Appearing and before
	/// its own Disappearing. PushAsync and PopAsync hand appearing from the old top page to the new
	/// one only when the old one was shown, then raise Pushed or Popped; the root is never popped,
	/// and popping it gives null. A push completes after a 250 ms delay and a pop at once.
	/// Application.MainPage swaps the page in the element tree and, while the app is shown, moves
	/// appearing to the new page. Properties are read from the JSON file on first access, each
	/// value stored as its type's full name and invariant text (DateTime in round-trip form), and
	/// entries whose type does not resolve are skipped. SavePropertiesAsync writes back only
	/// IConvertible values, synchronously, and SendSleep calls it after OnSleep.
	/// </summary>
	public class NavigationEventArgs : EventArgs
	{
		public NavigationEventArgs (Page page) { Page = page; }
		public Page Page { get; }
	}

	public interface INavigation
	{
		IReadOnlyList<Page> NavigationStack { get; }
		Task PushAsync (Page page);
		Task<Page> PopAsync ();
	}

	public class Page : VisualElement
	{
		// The screen size the pages are laid out with (a portrait phone).
		internal static readonly Rectangle Screen = new Rectangle (0, 0, 360, 640);

		public static readonly BindableProperty TitleProperty = BindableProperty.Create (nameof (Title), typeof (string), typeof (Page));
		public static readonly BindableProperty IsBusyProperty = BindableProperty.Create (nameof (IsBusy), typeof (bool), typeof (Page), false);

		bool shown;

		internal bool IsShown => shown;

		public Page ()
		{
			var items = new ObservableCollection<ToolbarItem> ();
			items.CollectionChanged += (s, e) => OnPropertyChanged (nameof (ToolbarItems));
			ToolbarItems = items;
		}

		public string Title { get => (string) GetValue (TitleProperty); set => SetValue (TitleProperty, value); }
		public bool IsBusy { get => (bool) GetValue (IsBusyProperty); set => SetValue (IsBusyProperty, value); }
		public Thickness Padding { get; set; }
		public IList<ToolbarItem> ToolbarItems { get; }

		public event EventHandler Appearing;
		public event EventHandler Disappearing;

		protected virtual void OnAppearing () { }
		protected virtual void OnDisappearing () { }
		protected virtual bool OnBackButtonPressed () => false;

		public void SendAppearing ()
		{
			if (shown)
				return;
			shown = true;
			Layout (Screen);
			OnAppearing ();
			Appearing?.Invoke (this, EventArgs.Empty);
			(this as NavigationPage)?.CurrentPage?.SendAppearing ();
		}

		public void SendDisappearing ()
		{
			if (!shown)
				return;
			shown = false;
			(this as NavigationPage)?.CurrentPage?.SendDisappearing ();
			OnDisappearing ();
			Disappearing?.Invoke (this, EventArgs.Empty);
		}

		public virtual bool SendBackButtonPressed () => OnBackButtonPressed ();

		// Alerts and action sheets wait for the host's "answer".
		public Task DisplayAlert (string title, string message, string cancel)
			=> DeviceHost.OpenDialog (title, message, cancel).Answer.Task;

		public async Task<bool> DisplayAlert (string title, string message, string accept, string cancel)
			=> await DeviceHost.OpenDialog (title, message, accept, cancel).Answer.Task == accept;

		public Task<string> DisplayActionSheet (string title, string cancel, string destruction, params string [] buttons)
			=> DeviceHost.OpenDialog (title, null, (buttons ?? new string [0]).Concat (new [] { destruction, cancel }).ToArray ()).Answer.Task;
	}

	public class ContentPage : Page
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

	public class NavigationPage : Page
	{
		public static readonly BindableProperty BackButtonTitleProperty = BindableProperty.CreateAttached ("BackButtonTitle", typeof (string), typeof (NavigationPage));
		public static readonly BindableProperty HasBackButtonProperty = BindableProperty.CreateAttached ("HasBackButton", typeof (bool), typeof (NavigationPage), true);

		readonly List<Page> stack = new List<Page> ();

		public NavigationPage () { NavigationProxy = new Proxy (this); }

		public NavigationPage (Page root) : this () { PushAsync (root); }

		internal INavigation NavigationProxy { get; }

		public Page CurrentPage => stack.LastOrDefault ();
		public Color BarBackgroundColor { get; set; } = Color.Default;
		public Color BarTextColor { get; set; } = Color.Default;

		public event EventHandler<NavigationEventArgs> Pushed;
		public event EventHandler<NavigationEventArgs> Popped;

		public override IEnumerable<Element> LogicalChildren => stack;

		public static void SetBackButtonTitle (BindableObject page, string value) => page.SetValue (BackButtonTitleProperty, value);
		public static bool GetHasBackButton (Page page) => (bool) page.GetValue (HasBackButtonProperty);
		public static void SetHasBackButton (Page page, bool value) => page.SetValue (HasBackButtonProperty, value);

		public Task PushAsync (Page page)
		{
			if (stack.Contains (page))
				throw new InvalidOperationException ("The page is already on the navigation stack.");
			var old = CurrentPage;
			bool shown = old != null && old.IsShown;
			old?.SendDisappearing ();
			stack.Add (page);
			AddChild (page);
			OnPropertyChanged (nameof (CurrentPage));
			if (shown)
				page.SendAppearing ();
			Pushed?.Invoke (this, new NavigationEventArgs (page));
			// As on the device, the push ends when the page has slid in.
			return Task.Delay (TransitionMilliseconds);
		}

		const int TransitionMilliseconds = 250;

		public Task<Page> PopAsync ()
		{
			if (stack.Count <= 1)
				return Task.FromResult<Page> (null);
			var page = CurrentPage;
			bool shown = page.IsShown;
			page.SendDisappearing ();
			stack.RemoveAt (stack.Count - 1);
			RemoveChild (page);
			OnPropertyChanged (nameof (CurrentPage));
			if (shown)
				CurrentPage.SendAppearing ();
			Popped?.Invoke (this, new NavigationEventArgs (page));
			return Task.FromResult (page);
		}

		// Back: the page may handle it, otherwise the top page is popped; false when there is nothing to pop.
		public override bool SendBackButtonPressed ()
		{
			if (CurrentPage != null && CurrentPage.SendBackButtonPressed ())
				return true;
			if (stack.Count <= 1)
				return OnBackButtonPressed ();
			PopAsync ();
			return true;
		}

		sealed class Proxy : INavigation
		{
			readonly NavigationPage owner;
			public Proxy (NavigationPage owner) { this.owner = owner; }
			public IReadOnlyList<Page> NavigationStack => owner.stack.ToList ();
			public Task PushAsync (Page page) => owner.PushAsync (page);
			public Task<Page> PopAsync () => owner.PopAsync ();
		}

		// The navigation of a page outside any NavigationPage.
		internal static readonly INavigation Unavailable = new NoNavigation ();

		sealed class NoNavigation : INavigation
		{
			public IReadOnlyList<Page> NavigationStack => new Page [0];
			public Task PushAsync (Page page) => throw new InvalidOperationException ("PushAsync needs the page to be inside a NavigationPage.");
			public Task<Page> PopAsync () => throw new InvalidOperationException ("PopAsync needs the page to be inside a NavigationPage.");
		}
	}

	public interface IConfigPlatform { }

	public interface IPlatformElementConfiguration<out TPlatform, out TElement> where TPlatform : IConfigPlatform where TElement : Element
	{
		TElement Element { get; }
	}

	public class Application : Element
	{
		sealed class Configuration<TPlatform> : IPlatformElementConfiguration<TPlatform, Application> where TPlatform : IConfigPlatform
		{
			public Configuration (Application element) { Element = element; }
			public Application Element { get; }
		}

		Page mainPage;
		IDictionary<string, object> properties;

		public Application () { Current = this; }

		public static Application Current { get; set; }

		public Page MainPage {
			get => mainPage;
			set {
				var old = mainPage;
				mainPage = value;
				if (old != null)
					RemoveChild (old);
				if (value != null)
					AddChild (value);
				if (IsShown) {
					old?.SendDisappearing ();
					value?.SendAppearing ();
				}
				OnPropertyChanged ();
			}
		}

		public override IEnumerable<Element> LogicalChildren => mainPage == null ? Enumerable.Empty<Element> () : new Element [] { mainPage };

		public IPlatformElementConfiguration<T, Application> On<T> () where T : IConfigPlatform => new Configuration<T> (this);

		protected virtual void OnStart () { }
		protected virtual void OnSleep () { }
		protected virtual void OnResume () { }

		// Set by the activity: loaded (its pages get renderers), and while the app is on screen.
		internal bool IsLoaded { get; set; }
		internal bool IsShown { get; private set; }

		internal void SendStart () => OnStart ();

		internal void SendResume () => OnResume ();

		internal void SendSleep ()
		{
			OnSleep ();
			SavePropertiesAsync ();
		}

		internal void Show (bool shown)
		{
			IsShown = shown;
			if (shown)
				mainPage?.SendAppearing ();
			else
				mainPage?.SendDisappearing ();
		}

		// Application.Properties: values kept between runs in a file of the data folder, with their types.
		static string PropertiesFile => Path.Combine (DeviceHost.DataFolder, "Application.Properties.json");

		public IDictionary<string, object> Properties {
			get {
				if (properties == null) {
					properties = new Dictionary<string, object> ();
					if (File.Exists (PropertiesFile))
						foreach (var entry in JsonSerializer.Deserialize<Dictionary<string, string []>> (File.ReadAllText (PropertiesFile))) {
							var type = Type.GetType (entry.Value [0]);
							if (type != null)
								properties [entry.Key] = type == typeof (DateTime)
									? DateTime.Parse (entry.Value [1], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
									: Convert.ChangeType (entry.Value [1], type, CultureInfo.InvariantCulture);
						}
				}
				return properties;
			}
		}

		public Task SavePropertiesAsync ()
		{
			var stored = new Dictionary<string, string []> ();
			foreach (var entry in Properties)
				if (entry.Value is IConvertible value)
					stored [entry.Key] = new [] { value.GetType ().FullName, value is DateTime time ? time.ToString ("o") : Convert.ToString (value, CultureInfo.InvariantCulture) };
			Directory.CreateDirectory (DeviceHost.DataFolder);
			File.WriteAllText (PropertiesFile, JsonSerializer.Serialize (stored));
			return Task.CompletedTask;
		}
	}
}

namespace Xamarin.Forms.PlatformConfiguration
{
	public sealed class Android : IConfigPlatform { }
}

namespace Xamarin.Forms.PlatformConfiguration.AndroidSpecific
{
	public enum WindowSoftInputModeAdjust { Pan, Resize, Unspecified }

	public static class Application
	{
		public static readonly BindableProperty WindowSoftInputModeAdjustProperty = BindableProperty.Create ("WindowSoftInputModeAdjust", typeof (WindowSoftInputModeAdjust), typeof (Application), WindowSoftInputModeAdjust.Pan);

		public static IPlatformElementConfiguration<Android, global::Xamarin.Forms.Application> UseWindowSoftInputModeAdjust (this IPlatformElementConfiguration<Android, global::Xamarin.Forms.Application> config, WindowSoftInputModeAdjust value)
		{
			config.Element.SetValue (WindowSoftInputModeAdjustProperty, value);
			return config;
		}
	}
}
