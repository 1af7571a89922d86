using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Evtetro.Common;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
	// The screens' common layout (header, indicator strip, body, info bar, tool bar) and UI-thread helpers.
	public static partial class ExtensionMethod
	{
		// Rows: 0 header, 1 indicator strip, 2 body, 3 info bar, 4 tool bar (or the tool grid, which opens when it gets tools).
		public static Grid CreateContentGrid(this Page page, bool showToolBar)
		{
			var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, RowSpacing = 0 };
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			// Fixed at 5 whatever it holds, so the indicator strip neither grows nor collapses.
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			// Without a tool bar the row is 0 high, not removed, so the info bar stays in row 3
			// and children placed by row number land where they did.
			grid.RowDefinitions.Add(new RowDefinition { Height = showToolBar ? GridLength.Auto : new GridLength(0) });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			return grid;
		}

		// Title, connection, user and company of the page's ApplicationHeaderModel (its BindingContext).
		public static Grid CreateHeaderGrid(this Page page)
		{
			var grid = new Grid { Padding = new Thickness(5, 2) };
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			// Column 0 takes the spare width and column 1 only what its text needs; the 18-point
			// title sits top left.
			grid.Children.Add(HeaderLabel("Title", 18), 0, 0);
			grid.Children.Add(HeaderLabel("ConnectionText", 14), 1, 0);
			grid.Children.Add(HeaderLabel("UserId", 14), 0, 1);
			grid.Children.Add(HeaderLabel("CompanyCode", 14), 1, 1);
			return grid;
		}

		static Label HeaderLabel(string path, double fontSize)
		{
			var label = new Label { FontSize = fontSize, VerticalOptions = LayoutOptions.Center };
			label.SetBinding(Label.TextProperty, path);
			return label;
		}

		public static StackLayout CreateToolBar(this Page page)
		{
			return new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 5, Padding = new Thickness(5) };
		}

		// Messages and "please wait" texts; empty and transparent while there is none.
		public static Label CreateInfoBar(this Page page)
		{
			return new Label { HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Transparent, TextColor = Color.Black };
		}

		// The field actions' buttons, side by side.
		public static Grid CreateToolGrid(this Page page)
		{
			return new Grid { HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 2, RowSpacing = 0 };
		}

		// Plain forms for the pages that import this class with "using static" (see ExtensionMethod.cs).
		public static Grid CreateContentGrid<TPage>(TPage page, bool showToolBar) where TPage : Page => page.CreateContentGrid(showToolBar);

		public static Grid CreateHeaderGrid<TPage>(TPage page) where TPage : Page => page.CreateHeaderGrid();

		public static StackLayout CreateToolBar<TPage>(TPage page) where TPage : Page => page.CreateToolBar();

		public static Label CreateInfoBar<TPage>(TPage page) where TPage : Page => page.CreateInfoBar();

		public static Grid CreateToolGrid<TPage>(TPage page) where TPage : Page => page.CreateToolGrid();

		public static TResult SafeInvoke<TResult>(Page page, Func<Page, TResult> call, string module, string info) => page.SafeInvoke(call, module, info);

		// UI work goes where the target, or else the main form, says (ISynchronizeInvoke); the main form does it in place, so off the main thread it goes to Xamarin.Forms' main thread.
		static ISynchronizeInvoke Invoker<T>(T target) => target as ISynchronizeInvoke ?? DesktopClient.Form;

		// Runs the action on the UI thread's terms; when it has to be passed on, it is not waited for.
		public static void SafeInvokeV<T>(this T target, Action<T> action, string module = null, string info = null)
		{
			Action run = () =>
			{
				try
				{
					action(target);
				}
				catch (Exception ex)
				{
					// A null or empty module logs under this method's name; an exception from the
					// action never leaves run, even when run was passed on.
					LogWriterClass.WriteErrorLog(module.IsNullOrEmpty() ? "SafeInvokeV" : module, ex, info ?? "None");
				}
			};
			var invoker = Invoker(target);
			// The target's own invoker is asked first, then Xamarin.Forms; the action runs here
			// only when neither asks for a switch.
			if (invoker != null && invoker.InvokeRequired)
				invoker.BeginInvoke(run, null);
			else if (Device.IsInvokeRequired)
				Device.BeginInvokeOnMainThread(run);
			else
				run();
		}

		// Runs the call for its result: through the invoker when it asks for that, else in place.
		public static TResult SafeInvoke<T, TResult>(this T target, Func<T, TResult> call, string module = null, string info = null)
		{
			try
			{
				var invoker = Invoker(target);
				if (invoker != null && invoker.InvokeRequired)
					return (TResult)invoker.EndInvoke(invoker.BeginInvoke(call, new object[] { target }));
				return call(target);
			}
			catch (Exception ex)
			{
				LogWriterClass.WriteErrorLog(module.IsNullOrEmpty() ? "SafeInvoke" : module, ex, info ?? "None");
				// A failure returns default(TResult), null or 0, which the caller cannot tell from
				// a real result of that value.
				return default(TResult);
			}
		}

		// Closes the page as a form is closed: it leaves the navigation stack when it is on top.
		public static void Close(this ContentPage page)
		{
			// A page that is not on top, or not on the stack, is left as it is; the pop is not
			// awaited and its failure is only logged.
			if (page.Navigation.NavigationStack.LastOrDefault() == page)
				page.Navigation.PopAsync().LogExceptions();
		}

		// A colour by its name ("Red", "Green", ...); Color.Default for an empty or unknown name.
		public static Color ColorFromName(this string name)
		{
			// Looked up among Color's public static fields, ignoring case and surrounding spaces,
			// so " red " gives Color.Red.
			var field = name.IsNullOrEmpty() ? null : typeof(Color).GetField(name.Trim(), BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
			// The type check keeps a static field of another type from being cast to a colour.
			return field != null && field.FieldType == typeof(Color) ? (Color)field.GetValue(null) : Color.Default;
		}
	}
}
