/*
 * A lookup page that shows a list of records and hands the user's choice back through tsc, a task
 * completion source that callers await. The constructor builds a three-row grid: a caption header
 * or a search bar with segments on top, the list in the middle, and a toolbar with optional Yes/No
 * buttons at the bottom. SetupDataSource then uses reflection on the item type and the CaptionText
 * value to decide which properties the cells and captions show. Drill-down cells can open a second
 * lookup whose result becomes this page's selection. Every selection path goes through
 * Item_Selected, which records the item and pops the page, and OnDisappearing completes tsc with
 * either "Ok" and the item or "cancel".
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.Models;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using XLabs.Forms.Controls;
using XLabs.Platform.Controls;
using Evtetro.WMS.Desktop.Interfaces;
using Color = Xamarin.Forms.Color;
using Microsoft.AppCenter.Analytics;
using Evtetro.WMS.Desktop.DataAccess;
using static Evtetro.WMS.Desktop.DesktopClient;

namespace Evtetro.WMS.Desktop
{
	public class LookupForm : ContentPage
	{
		Label _message;
		Label _CaptionHeader;
		Label _CaptionDetail;
		Label _CaptionOpt1;
		Label _CaptionOpt2;

		/// <summary>
		/// Set by SetupDataSource to the first item of the data source, or to the default value
		/// when the source is empty; the Yes button returns it as the selection.
		/// </summary>
		object firstObject;
		Grid vGrid;

		public string CaptionText { get; set; }
		public SearchBar SearchBar;
		public SegmentControl SegmentedControl;
		StackLayout _searchStack;

		object _selectedItem;
		DialogResult _result = DialogResult.Cancel;

		public virtual SortableBindingList<DelItemLookupFull> DataSourcePrimary { get; set; }
		public virtual SortableBindingList<DelItemLookupFull> DataSourceSecondary { get; set; }

		/// <summary>
		/// The "No" button also goes through Item_Selected with non-null event args, so the page
		/// still records an OK result and the caller receives "Ok" with a null SelectedItem rather
		/// than "cancel".
		/// </summary>
		public void SendButtonPressed() {
			Item_Selected(null, new SelectedItemChangedEventArgs(firstObject));
		}
		public void NoCancelButtonPressed() {
			Item_Selected(null, new SelectedItemChangedEventArgs(null));
		}

		/// <summary>
		/// These caption properties write straight to the header labels. CreateHeader always runs
		/// in the constructor, so the labels exist even on a search-bar form, where the header is
		/// never added to the grid.
		/// </summary>
		public string Message
		{
			get { return _message.Text; }
			set { _message.Text = value; }
		}
		public string CaptionHeader
		{
			get { return _CaptionHeader.Text; }
			set { _CaptionHeader.Text = value; }
		}
		public string CaptionDetail
		{
			get { return _CaptionDetail.Text; }
			set { _CaptionDetail.Text = value; }
		}

		public string CaptionOpt1
		{
			get { return _CaptionOpt1.Text; }
			set { _CaptionOpt1.Text = value; }
		}

		public string CaptionOpt2
		{
			get { return _CaptionOpt2.Text; }
			set { _CaptionOpt2.Text = value; }
		}

		public string SearchBarMain
		{
			get { return _searchBarMain; }
			// The comparison ignores case, so setting "code" while "Code" is stored keeps the old
			// text and skips the rebuild.
			set { if (!string.Equals(_searchBarMain, value, StringComparison.OrdinalIgnoreCase)) { _searchBarMain = value; BuildSegmentedControl(); } }
		}

		public string SearchBarDetails
		{
			get { return _searchBarDetails; }
			set { if (!string.Equals(_searchBarDetails, value, StringComparison.OrdinalIgnoreCase)) { _searchBarDetails = value; BuildSegmentedControl(); } }
		}

		public string SearchBarOpt2
		{
			get { return _searchBarOpt2; }
			set { if (!string.Equals(_searchBarOpt2, value, StringComparison.OrdinalIgnoreCase)) { _searchBarOpt2 = value; BuildSegmentedControl(); } }
		}

		public string SearchBarOpt3
		{
			get { return _searchBarOpt3; }
			set { if (!string.Equals(_searchBarOpt3, value, StringComparison.OrdinalIgnoreCase)) { _searchBarOpt3 = value; BuildSegmentedControl(); } }
		}

		private string _searchBarMain = "Code";

		private string _searchBarDetails = "Details";

		/// <summary>
		/// The two optional segments are empty by default, so only two segments appear until one of
		/// them is given text.
		/// </summary>
		private string _searchBarOpt2 = "";

		private string _searchBarOpt3 = "";

		ListView _dataLayout;
		public ListView DataLayout
		{
			get { return _dataLayout; }
			// The handler is removed from the old list before the new one is attached. Assigning
			// the same ListView again detaches Item_Selected without attaching it again.
			set
			{
				if (_dataLayout != null)
				{
					_dataLayout.ItemSelected -= Item_Selected;
				}
				if (_dataLayout != value)
				{
					_dataLayout = value;
					_dataLayout.ItemSelected += Item_Selected;
				}
			}
		}

		/// <summary>
		/// OnDisappearing fills this with PressedButton set to "Ok" or "cancel".
		/// </summary>
		public class LookupResult
		{
			public string PressedButton { get; set; }
			public object SelectedItem { get; set; }
		}

		/// <summary>
		/// Created once per form in the constructor. It is completed at most once, in
		/// OnDisappearing, and callers await its Task.
		/// </summary>
		public TaskCompletionSource<LookupResult> tsc { get; set; }

		public INavigation Navigator { get; set; }
		/// <summary>
		/// Both shorter constructors end in the three-argument one with no button configuration;
		/// the first also has no search bar.
		/// </summary>
		public LookupForm(INavigation nav) : this(null, nav) { }
		public LookupForm(INavigation nav, bool showsSearchBar) : this((LookupButtons)null, nav, showsSearchBar) { }
		public LookupForm(LookupButtons buttons, INavigation nav, bool showsSearchBar = false) {
			tsc = new TaskCompletionSource<LookupResult>();
			
			Navigator = nav;

			// Grid rows: row 0 holds the header or the search stack, row 1 holds the list, row 2
			// holds the toolbar.
			vGrid = CreateContentGrid();
			var header = CreateHeader();
			if (showsSearchBar)
			{
				SearchBar = new SearchBar { Placeholder = "Search" };
				AutomationProperties.SetName(SearchBar, "Search");
				AutomationProperties.SetIsInAccessibleTree(SearchBar, true);
				// _searchStack is still null during this call, so the segmented control is only
				// built here and is placed into the stack on the next line.
				BuildSegmentedControl();
				_searchStack = new StackLayout { Children = { SearchBar, SegmentedControl } };
				vGrid.Children.Add(_searchStack, 0, 0);
			}
			else
			{
				vGrid.Children.Add(header, 0, 0);
			}
			// Assigning through the DataLayout property hooks Item_Selected to the list, so
			// tapping a row ends the lookup.
			DataLayout = new ListView { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, HasUnevenRows = true };
			vGrid.Children.Add(DataLayout, 0, 1);
			var toolbar = CreateToolBar();
			vGrid.Children.Add(toolbar, 0, 2);
			// The buttons are added only for the YesNo configuration. Otherwise the toolbar stays
			// empty and a selection can only come from the list.
			if (buttons != null && buttons.Configuration == LookupButtons.Config.YesNo)
			{
				var editableOption = new Button
				{
					Text = "Yes",
					BackgroundColor = Color.Green,
					TextColor = Color.White,
					WidthRequest = 100,
					Command = new Command(() => SendButtonPressed())
				};
				toolbar.Children.Add(editableOption);
				var cancelOption = new Button
				{
					Text = "No",
					BackgroundColor = Color.Red,
					TextColor = Color.White,
					WidthRequest = 100,
					Command = new Command(() => NoCancelButtonPressed())
				};
				toolbar.Children.Add(cancelOption);
			}

			Content = vGrid;
			// Both checks guard the chained access, so a form opened with no current application
			// or no current field does not throw here.
			if (DesktopClient.CurrentApplication != null && DesktopClient.CurrentApplication.CurrentField != null)
			{
				DesktopClient.CurrentApplication.CurrentField.RequireStripLeadChar = false;
			}
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			DependencyService.Get<IForceKeyboardDismissalService>().DismissKeyboard();
			vGrid.Focus();
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			DependencyService.Get<IForceKeyboardDismissalService>().DismissKeyboard();
		}

		/// <summary>
		/// The list columns come from the readable instance properties of T, in the order
		/// reflection returns them. Properties whose names start with HIDEME_ and the ID property
		/// are excluded.
		/// </summary>
		public virtual void SetupDataSource<T>(IEnumerable<T> dataSource)
		{

			firstObject = dataSource.FirstOrDefault();
			var type = typeof(T);
			var aTemplate = new DataTemplate(typeof(LookupCell));
			var properties = type.GetProperties()
				.Where(p => p.CanRead && !p.GetGetMethod().IsStatic && !p.Name.StartsWith("HIDEME_", StringComparison.OrdinalIgnoreCase) && !p.Name.Equals("ID", StringComparison.OrdinalIgnoreCase))
				.ToArray();

			var index = -1;
			PropertyInfo fontColorProp = null;
            // When T has a LineCount property, the cells bind their navigation state to it and use
            // DependsOn mode; otherwise the cells never navigate.
            index = Array.FindIndex(properties, p => p.Name.Equals("LineCount", StringComparison.OrdinalIgnoreCase));
            switch (this.CaptionText)
			{
				// Company lookups bind fixed Code and Description paths, whatever properties T
				// has.
				case "Company Lookup":
					aTemplate.SetBinding(LookupCell.HeaderProperty, "Code");
					aTemplate.SetBinding(LookupCell.DetailProperty, "Description");
					DataLayout.ItemTemplate = aTemplate;
					CaptionHeader = "Code";
					CaptionDetail = "Description";
					break;
				case "Batch Lookup":
					aTemplate.SetBinding(LookupCell.HeaderProperty, "Batch");
					aTemplate.SetBinding(LookupCell.DetailProperty, $"Comment\nSalesOrder");
					// Tapping a navigation cell finds the primary row with the same ID, using
					// dynamic because the cell item's type is not known here. It collects the
					// secondary rows of that batch ordered by sales order and shows them in a
					// nested lookup. The nested result is then passed on as this page's selection.
					// For example, description "Widget" and order "SO1" give the Details text
					// "Widget\n  SalesOrder: SO1".
					aTemplate = new DataTemplate(() => { return new NavigationLookupCell((sender, ev) =>
						{
							if (this.DataSourceSecondary != null && this.DataSourcePrimary != null)
							{
								Device.BeginInvokeOnMainThread(async () =>
								{
									var item = this.DataSourcePrimary.FirstOrDefault(i => i.ID == ((dynamic)ev.Item).ID);
									var batchOrders = (from s in this.DataSourceSecondary
													   where s.BatchNo == item.BatchNo
													   orderby s.SalesOrderNo
													   select new { BatchNo = s.BatchNo, Details = string.Format("{0}\n  SalesOrder: {1}", s.ItemDescription, s.SalesOrderNo), ID = s.ID, LineCount = "1" }).ToList();
									var result = await DesktopClient.ShowLookupAsync(this.CaptionText, "Batch Orders", batchOrders).ConfigureAwait(true);
									Item_Selected(this, new SelectedItemChangedEventArgs(result));
								});
							}
						}, index > -1 ? NavigationLookupCell.NavigationMode.DependsOn : NavigationLookupCell.NavigationMode.Never); });
					if (index > -1)
					{
						aTemplate.SetBinding(NavigationLookupCell.NavProperty, "LineCount");
					}
					fontColorProp = properties.FirstOrDefault(p => p.Name == "FONT_COLOR");
					if (fontColorProp != null)
					{
						aTemplate.SetBinding(LookupCell.HeaderTextColorProperty, fontColorProp.Name);
					}
					// The helper columns are removed before choosing the header and detail
					// columns. This case needs at least two columns to remain, or the indexing
					// below throws.
					properties = properties.Where(p => !p.Name.Equals("LineCount", StringComparison.OrdinalIgnoreCase) &&
					!p.Name.Equals("FONT_COLOR", StringComparison.OrdinalIgnoreCase) &&
					!p.Name.Equals("Assigned", StringComparison.OrdinalIgnoreCase) &&
					!p.Name.Equals("ShipExpireDateByYear", StringComparison.OrdinalIgnoreCase)).ToArray();
					aTemplate.SetBinding(LookupCell.HeaderProperty, properties[0].Name);
					aTemplate.SetBinding(LookupCell.DetailProperty, properties[1].Name);
					DataLayout.ItemTemplate = aTemplate;
					CaptionHeader = properties[0].Name;
					CaptionDetail = properties[1].Name;

					break;
				case "Unassign Lookup":
				case "Item Lookup":
				case "Transfer Lookup":
				case "Bin Unavailable Lookup":
				case "Bin Lookup":
				case "Item Master Lookup":
				default:
					// The drill-down matches secondary rows on item code, warehouses, bins and lot
					// number. A primary row with no lot number matches rows of every lot. For
					// example, description "Bolt", bin "A1", no alternate bin, lot "L9", no
					// package and quantity 5 give "Bolt\n  Bin From: A1\n  Lot/Ser: L9\n  Qty: 5".
					aTemplate = new DataTemplate(() => { return new NavigationLookupCell(async (sender, ev) =>
						{
							if (this.DataSourceSecondary != null && this.DataSourcePrimary != null)
							{
								var item = this.DataSourcePrimary.FirstOrDefault(i => i.ID == ((dynamic)ev.Item).ID);
								var btsOrders = (from s in this.DataSourceSecondary
												 where s.ItemCode == item.ItemCode &&
													 s.WarehouseCode.NullToEmptyString() == item.WarehouseCode.NullToEmptyString() &&
													 s.ToWarehouseCode.NullToEmptyString() == item.ToWarehouseCode.NullToEmptyString() &&
													 s.AlternateBinLocation.NullToEmptyString() == item.AlternateBinLocation.NullToEmptyString() &&
													 s.BinLocation.NullToEmptyString() == item.BinLocation.NullToEmptyString() &&
													 (s.LotSerialNo.NullToEmptyString() == item.LotSerialNo.NullToEmptyString()
													 || String.IsNullOrEmpty(item.LotSerialNo.NullToEmptyString()))
												 select new { ItemCode = s.ItemCode, Details = string.Format("{0}\n  Bin From: {1}{2}{3}{4}\n  Qty: {5}", s.ItemDescription, s.BinLocation, s.AlternateBinLocation.IsNullOrEmpty() ? "" : string.Format("\n  Bin To: {0}", s.AlternateBinLocation), string.IsNullOrEmpty(s.LotSerialNo) ? "" : "\n  Lot/Ser: " + s.LotSerialNo, s.PackageNo.IsNullOrEmpty() ? "" : string.Format("\n  Box No: {0}", s.PackageNo), s.TransactionQuantity), ID = s.ID, LineCount = "1" });
								// Unlike the batch case, this handler awaits the nested lookup
								// directly rather than through BeginInvokeOnMainThread, and it
								// passes an empty caption.
								var result = await DesktopClient.Form.ShowLookupIntAsync(this.CaptionText, "", btsOrders);
								Item_Selected(this, new SelectedItemChangedEventArgs(result));
							}
						}, index > -1 ? NavigationLookupCell.NavigationMode.DependsOn : NavigationLookupCell.NavigationMode.Never); });
					if (index > -1)
					{
						aTemplate.SetBinding(NavigationLookupCell.NavProperty, "LineCount");
					}
					fontColorProp = properties.FirstOrDefault(p => p.Name == "FONT_COLOR");
					if (fontColorProp != null)
					{
						// Here the colour property drives both the header and the detail text,
						// while the batch case colours only the header.
						aTemplate.SetBinding(LookupCell.HeaderTextColorProperty, fontColorProp.Name);
						aTemplate.SetBinding(LookupCell.DetailTextColorProperty, fontColorProp.Name);
					}
					properties = properties.Where(p => !p.Name.Equals("LineCount", StringComparison.OrdinalIgnoreCase) &&
					!p.Name.Equals("FONT_COLOR", StringComparison.OrdinalIgnoreCase) &&
					!p.Name.Equals("Assigned", StringComparison.OrdinalIgnoreCase) &&
					!p.Name.Equals("ShipExpireDateByYear", StringComparison.OrdinalIgnoreCase)).ToArray();
					// With more than four remaining columns, neither the template nor the captions
					// are set, so ItemTemplate keeps its previous value, which is none after
					// construction.
					if (properties.Length <= 4)
					{
						if (properties.Length > 3)
						{
							aTemplate.SetBinding(LookupCell.HeaderProperty, properties[0].Name);
							aTemplate.SetBinding(LookupCell.DetailProperty, properties[1].Name);
							// The "{0}" format converts the option values to text, so non-string
							// properties such as quantities display.
							aTemplate.SetBinding(LookupCell.Opt1Property, new Binding(properties[2].Name, stringFormat: "{0}"));
							aTemplate.SetBinding(LookupCell.Opt2Property, new Binding(properties[3].Name, stringFormat: "{0}"));
							CaptionOpt1 = properties[2].Name;
							CaptionOpt2 = properties[3].Name;
						}
						else if (properties.Length > 2)
						{
							aTemplate.SetBinding(LookupCell.HeaderProperty, properties[0].Name);
							aTemplate.SetBinding(LookupCell.DetailProperty, properties[1].Name);
							// With exactly three columns, Opt1 is bound without a format string.
							aTemplate.SetBinding(LookupCell.Opt1Property, properties[2].Name);
							CaptionOpt1 = properties[2].Name;
						}
						else if (properties.Length > 1)
						{
							aTemplate.SetBinding(LookupCell.HeaderProperty, properties[0].Name);
							aTemplate.SetBinding(LookupCell.DetailProperty, properties[1].Name);


						}
						else if (properties.Length > 0)
						{
							aTemplate.SetBinding(LookupCell.HeaderProperty, properties[0].Name);
						}

						// With zero columns, no template is assigned.
						if (properties.Length >= 1)
						{
							DataLayout.ItemTemplate = aTemplate;

							CaptionHeader = properties[0].Name;
							if (properties.Length >= 2)
							{
								CaptionDetail = properties[1].Name;
							}
						}
					}

					break;
			}
			// ItemsSource is set after the template so the rows are created with the chosen cell
			// layout.
			DataLayout.ItemsSource = dataSource;
			DataLayout.HasUnevenRows = true;

		}

		/// <summary>
		/// A new control is created on each call. In the search stack, index 0 is the SearchBar and
		/// index 1 is the previous segmented control, so removing index 1 swaps controls without
		/// touching the search bar. On a form without a search bar, the control is built but never
		/// shown.
		/// </summary>
		private void BuildSegmentedControl()
		{
			SegmentedControl = new SegmentControl { TintColor = Color.FromRgb(22, 136, 255) };
			SegmentedControl.AddSegment(_searchBarMain);
			SegmentedControl.AddSegment(_searchBarDetails);
			if (!string.IsNullOrEmpty(_searchBarOpt2))
			{
				SegmentedControl.AddSegment(_searchBarOpt2);
			}
			if (!string.IsNullOrEmpty(_searchBarOpt3))
			{
				SegmentedControl.AddSegment(_searchBarOpt3);
			}
			if (_searchStack != null)
			{
				if (_searchStack.Children.Count > 1)
				{
					_searchStack.Children.RemoveAt(1);
				}
				_searchStack.Children.Add(SegmentedControl);
			}
			DependencyService.Get<IForceKeyboardDismissalService>().DismissKeyboard();
		}

		private void OnSearchBarButtonPressed(object sender, EventArgs args)
		{
			String searchString = ((SearchBar)sender).Text;

		}

		/// <summary>
		/// Unsubscribing first means later selection changes on the list no longer reach this
		/// handler, so only the first selection is handled. The button and drill-down paths
		/// unsubscribe the same way.
		/// </summary>
		public void Item_Selected(object sender, SelectedItemChangedEventArgs e)
		{
			DataLayout.ItemSelected -= Item_Selected;
			Item_SelectedAsync(sender, e);
		}
		/// <summary>
		/// Any non-null args count as OK, including a null SelectedItem. The pop is queued on the
		/// main thread rather than awaited, and the caller's task is completed later, in
		/// OnDisappearing.
		/// </summary>
		public void Item_SelectedAsync(object sender, SelectedItemChangedEventArgs e)
		{
			if (e != null)
			{
				_result = DialogResult.OK;

				_selectedItem = e.SelectedItem;
				DesktopClient.SkipFieldFocus = true;
				Device.BeginInvokeOnMainThread(() => Navigator.PopAsync());
				DesktopClient.SkipFieldFocus = false;
			}
		}

		/// <summary>
		/// Only logs the tapped item and changes no state.
		/// </summary>
		public void Navigation_Tapped(object sender, ItemTappedEventArgs ev)
		{
			if (ev != null)
			{
				Console.WriteLine(String.Format("Navigation_tapped: {0}", ev.Item));
			}
		}

		Grid CreateContentGrid()
		{
			// Auto, Star, Auto: the header and toolbar take their natural height, and the list
			// fills the rest.
			var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.0, GridUnitType.Auto) });
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.0, GridUnitType.Star) });
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.0, GridUnitType.Auto) });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
			grid.Padding = new Thickness(5, 5, 5, 5);
			return grid;
		}
		StackLayout CreateToolBar()
		{
			var toolBar = new StackLayout { Orientation = StackOrientation.Horizontal };
			toolBar.HorizontalOptions = LayoutOptions.Center;
			toolBar.Spacing = 5;
			toolBar.Padding = new Thickness(5, 5, 5, 5);
			return toolBar;
		}
		View CreateHeader()
		{
			var header = new StackLayout { Orientation = StackOrientation.Vertical };
			header.Padding = new Xamarin.Forms.Thickness(5, 5, 5, 5);
			header.Spacing = 2;
			header.BackgroundColor = Color.FromRgb(200, 200, 200);

			var captions = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 2 };
			_message = new Label
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.StartAndExpand,
				FontAttributes = FontAttributes.Bold,
				BackgroundColor = Color.Transparent,
#pragma warning disable 618
				TextColor = Color.DarkSlateBlue,
#pragma warning restore 618
				FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)) * 1.25,
				FontFamily = FontFamily,
			};
			_CaptionHeader = new Label
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center,
				FontAttributes = FontAttributes.Bold,
				FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
				Margin = new Thickness(10, 5),
				FontFamily = FontFamily,

			};
			_CaptionDetail = new Label
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.FillAndExpand,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				FontFamily = FontFamily,
			};
			_CaptionOpt1 = new Label
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center,
				FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
				FontFamily = FontFamily,
			};
			_CaptionOpt2 = new Label
			{
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
				FontFamily = FontFamily,
			};
			// Opt1 aligns at the start and Opt2 at the end of one horizontal row below the detail
			// caption.
			captions.Children.Add(_CaptionOpt1);
			captions.Children.Add(_CaptionOpt2);
			header.Children.Add(_message);
			header.Children.Add(_CaptionHeader);
			header.Children.Add(_CaptionDetail);
			header.Children.Add(captions);
			return header;
		}

		/// <summary>
		/// On an OK result, the task receives "Ok" and the stored item, unless it has already
		/// finished. Otherwise it receives "cancel" only when the page below is not another
		/// LookupForm. For example, with a stack of [Main, Lookup], Count is 2, index 0 is Main,
		/// and the task is cancelled; if a LookupForm is below, the task stays pending. Reading
		/// Count - 2 needs at least two pages; any exception is swallowed, so base.OnDisappearing
		/// still runs.
		/// </summary>
		protected override void OnDisappearing()
		{
			try
			{
				if (_result != DialogResult.OK)
				{
					if (tsc.Task.Status != TaskStatus.Canceled && tsc.Task.Status != TaskStatus.Faulted && tsc.Task.Status != TaskStatus.RanToCompletion)
					{
						var index = Navigator.NavigationStack.Count;
						var prevPage = Navigator.NavigationStack[index - 2];
						if (!(prevPage is LookupForm) && tsc.Task.Status != TaskStatus.Canceled && tsc.Task.Status != TaskStatus.Faulted && tsc.Task.Status != TaskStatus.RanToCompletion)
						{
							tsc.TrySetResult(new LookupResult { PressedButton = "cancel", SelectedItem = null });
						}
					}
				}
				else
				{
					if (tsc.Task.Status != TaskStatus.Canceled && tsc.Task.Status != TaskStatus.Faulted && tsc.Task.Status != TaskStatus.RanToCompletion)
					{
						tsc.SetResult(new LookupResult { PressedButton = "Ok", SelectedItem = _selectedItem });
					}
					Console.WriteLine("Task: {0}", tsc.ToString());
				}
			}
			catch (Exception)
			{

			}
			base.OnDisappearing();
		}
	}
}
