using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Android.Speech.Tts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Helpers;
using Evtetro.WMS.Desktop.Interfaces;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Sync.Actions;
using Evtetro.WMS.Sync.CommonDB;
using Evtetro.WMS.Sync.Constants;
using Evtetro.WMS.Sync.Messages;
using Evtetro.WMS.Sync.Model;

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm : ContentPage, ISynchronizeInvoke
	{
        /// <remarks>This will add a button to the next open cell in the grid.  Do not use if you have added items to back of cell collection;
		/// only used as the last column is the end.</remarks>
		protected void AddButton(View button)
		{
			// A null button returns before the counter moves, so it never uses up a grid slot.
			if (button == null)
			{
				return;
			}

			// Slots fill a 3 by 3 layout on a 6 by 6 grid, each button spanning two columns and
			// two rows. Slot n takes columns (n % 3) * 2 to +2 and rows (n / 3) * 2 to +2; for
			// example, _lastButton = 4 gives columns 2–4 and rows 2–4, the centre cell.
			switch (_lastButton)
			{
				case 0:
					_grid.Children.Add(button, 0, 2, 0, 2);
					break;
				case 1:
					_grid.Children.Add(button, 2, 4, 0, 2);
					break;
				case 2:
					_grid.Children.Add(button, 4, 6, 0, 2);
					break;
				case 3:
					_grid.Children.Add(button, 0, 2, 2, 4);
					break;
				case 4:
					_grid.Children.Add(button, 2, 4, 2, 4);
					break;
				case 5:
					_grid.Children.Add(button, 4, 6, 2, 4);
					break;
				case 6:
					_grid.Children.Add(button, 0, 2, 4, 6);
					break;
				case 7:
					_grid.Children.Add(button, 2, 4, 4, 6);
					break;
				case 8:
					_grid.Children.Add(button, 4, 6, 4, 6);
					break;
			}

			// The counter also advances for values above 8, which match no case and so add nothing
			// to the grid.
			_lastButton++;
		}
		protected override void OnAppearing()
		{
            // The prompt is spoken only when a user is signed in, and before base.OnAppearing
            // runs.
            if (DeviceSettings.CurrentUser != null )
            {
                if (!_readString.IsNullOrEmpty())
                {                    
                    DesktopClient.SpeakText(_readString);
                }
            }

            base.OnAppearing();

            // The import status check needs both a user and a company code; without them it is
            // skipped.
            if (DeviceSettings.CurrentUser != null && DeviceSettings.CurrentCompanyCode != null)
            {
                GetUserImportStatus(false, false);
            }

            Xamarin.Forms.DependencyService.Get<IForceKeyboardDismissalService>().DismissKeyboard();
        }

        void CheckForAssignedOrders()
        {
            if (DeviceSettings.CurrentUser != null && !DeviceSettings.CurrentUser.ERPCode.IsNullOrEmpty())
            {
                // Fire-and-forget on the thread pool: OnAppearing and other callers do not wait
                // for the queue counts, and the hub counts are set off the UI thread.
                Task.Run(async () =>
                {
                    var list = await DesktopClient.GetJsonAsync<Lookup<EnterpriseQueue>>($"Utilities/GetMyQueuedRecords?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}&userId={DeviceSettings.CurrentUser.ERPCode}");

                    // A null response or an empty list leaves the hub counts unchanged.
                    // Transaction codes not matched below are ignored.
                    if (list != null && list.RecordList.Any())
                    {
                        foreach (var item in list.RecordList)
                        {
                            switch (item.TransactionCode)
                            {
                                case TransactionCodesEnum.Picking:
                                    DesktopClient.Hub.PickingQueue = item.Count;
                                    MessagingCenter.Send(new EnterprisePickingQueueCount(item.Count), "EnterprisePickingQueueCount");
                                    break;
                                case TransactionCodesEnum.Packing:
                                    DesktopClient.Hub.PackingQueue = item.Count;
                                    MessagingCenter.Send(new EnterprisePackingQueueCount(item.Count), "EnterprisePackingQueueCount");
                                    break;
                                case TransactionCodesEnum.Receipts:
                                    DesktopClient.Hub.ReceivingQueue = item.Count;
                                    MessagingCenter.Send(new EnterprisePickingQueueCount(item.Count), "EnterpriseReceivingQueueCount");
                                    break;
                            }
                        }
                    }
                });
            }
        }

        #region ISynchronizeInvoke
        /// <summary>These are all originally dependent on the Control and its invoke capabilities, but in certain threads it doesn't have a 
        /// valid window handle.  We need instead to do this locally.</summary>
        /// <seealso>https://stackoverflow.com/questions/10775367/system-invalidoperationexception-cross-thread-operation-not-valid-control-acce </seealso>
        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            var result = new AsyncResult();
            var waitHandle = new ManualResetEvent(false);
            result.AsyncWaitHandle = waitHandle;
            // The delegate runs on a pool thread, not on the calling thread or the UI thread.
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    result.AsyncState = method.DynamicInvoke(args);
                }
                catch
                {
                }
                // The completion flag and the handle are set even when the delegate throws, so a
                // caller waiting in EndInvoke is always released. IsCompleted is set before Set()
                // so a woken waiter sees it as true.
                result.IsCompleted = true;
                waitHandle.Set();
            });
            return result;
        }

        public object EndInvoke(IAsyncResult result)
        {
            // If the call has not completed, this blocks the caller until the pool work item
            // signals the handle.
            if (!result.IsCompleted)
            {
                result.AsyncWaitHandle.WaitOne();
            }
            return result.AsyncState;
        }

        public object Invoke(Delegate method, object[] args)
        {
            // Runs synchronously on the caller's thread; the lock only serialises concurrent
            // Invoke calls on this form.
            lock (_sync)
            {
                return method.DynamicInvoke(args);
            }
        }

        /// <summary>
        /// Always false, so ISynchronizeInvoke callers call Invoke directly and never marshal to
        /// another thread.
        /// </summary>
        public bool InvokeRequired
        {
            get { return false; }
        }
        #endregion
        
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // A square size (width == height) counts as portrait.
            if (width > height)
            {
                _isLandscape = true;
            }
            else
            {
                _isLandscape = false;
            }
        }

        public async Task<T> ShowLookupIntAsync<T>(string caption, string msg, IEnumerable<T> dataSource, LookupButtons buttons = null, SortableBindingList<DelItemLookupFull> dataSourcePrimary = null, SortableBindingList<DelItemLookupFull> dataSourceSecondary = null)
        {
            LookupForm form = new LookupForm(buttons, Navigation);
            form.DataLayout.HasUnevenRows = true;
            form.DataSourcePrimary = dataSourcePrimary;
            form.DataSourceSecondary = dataSourceSecondary;
            form.Message = msg;
            form.Title = caption;
            form.CaptionText = caption;

            if (buttons != null)
            {
                // SendCancel adds a Send toolbar item and YesNo adds a Yes item. Any other
                // configuration, or null buttons, adds no toolbar items.
                if (buttons.Configuration == LookupButtons.Config.SendCancel)
                {
                    ToolbarItem saveItem = new ToolbarItem { Text = "Send", Name = "Send", Icon = Properties.Resources.Tool_Submit.Source as FileImageSource };
                    form.ToolbarItems.Add(saveItem);
                }
                else if (buttons.Configuration == LookupButtons.Config.YesNo)
                {
                    IList<ToolbarItem> toolBarItems = form.ToolbarItems;
                    toolBarItems.Add(new ToolbarItem { Text = "Yes" });
                }
            }

            // The data source is set on the form before it is shown, so the list is populated on
            // first display.
            form.SetupDataSource(dataSource);
            
            //return response of lookup type
            dynamic response = await ShowDynamicLookupAsync(form, caption, msg, dataSource, dataSourcePrimary, dataSourceSecondary).ConfigureAwait(true);

            // The dynamic result is cast at run time; it must be convertible to T.
            return (T)(response);
        }

        public async Task<ItemLookupMicro> ShowItemLookup(string caption, string msg, SortableBindingList<ItemLookupMicro> dataSource, SortableBindingList<DelItemLookupFull> dataSourcePrimary = null, SortableBindingList<DelItemLookupFull> dataSourceSecondary = null)
        {
            LookupItemForm form = new LookupItemForm(Navigation);

            //set format of first row - header
            ListView vData = form.DataLayout;
            // These bindings look up the properties "ItemCode" and "Details" by name on each row
            // object. If those properties are renamed, the cells show blank and no compile error
            // is raised.
            var firstColumn = new DataTemplate(typeof(LookupCell));
            firstColumn.SetBinding(LookupCell.HeaderProperty, "ItemCode");
            firstColumn.SetBinding(LookupCell.DetailProperty, "Details");
            vData.ItemTemplate = firstColumn;

            //set the caption header title
            //since the row format is defined in code, the title must also be defined here (calling customized within form if desired)
            form.CaptionHeader = "Item Code";
            form.CaptionDetail = "Details";

            vData.HasUnevenRows = true;
            vData.ItemsSource = dataSource;

            dynamic response = await ShowDynamicLookupAsync(form, caption, msg, dataSource, dataSourcePrimary, dataSourceSecondary);

            return (ItemLookupMicro)(response);
        }

        public async Task<ItemLookupMicro> ShowBoundItemLookup(string caption, ItemBindingService dataSource)
        {
            SortableBindingList<DelItemLookupFull> dataSourcePrimary = null;
            SortableBindingList<DelItemLookupFull> dataSourceSecondary = null;

            LookupItemForm form = new LookupItemForm(Navigation);

            //set format of first row - header
            ListView vData = form.DataLayout;
            var firstColumn = new DataTemplate(typeof(ItemLookupCell));
            firstColumn.SetBinding(ItemLookupCell.HeaderProperty, "ItemCode");
            firstColumn.SetBinding(ItemLookupCell.DetailProperty, "Details");
            vData.HasUnevenRows = true;
            // A value of -1 leaves the row height unset, so with uneven rows each row sizes to its
            // content.
            vData.RowHeight = -1;
            vData.ItemTemplate = firstColumn;

            //set the caption header title
            //since the row format is defined in code, the title must also be defined here (calling customized within form if desired)
            form.CaptionHeader = "Item Code";
            form.CaptionDetail = "Details";
                        
            vData.ItemsSource = dataSource.Items;

            #region SearchBar EventHandler
            if (form.SearchBar != null)
            {

                // The refresh calls bracket the filter change so the list redraws once for the new
                // filter. Any exception from the filter is swallowed and the list keeps showing
                // what it had.
                form.SearchBar.SearchButtonPressed += (sender, e) => {

                    try
                    {
                        vData.BeginRefresh();
                        dataSource.FilterText = form.SearchBar.Text;
                        vData.EndRefresh();
                    }
                    catch (Exception)
                    { }

                };

                form.SearchBar.TextChanged += (sender, e) => {

                    //reload default data if searchbar clicked
                    //.TextChanged to catch if any text is entered but not 'searched' or the user hits the X to clear the search and there is no event for this

                    if (e.NewTextValue.IsNullOrEmpty() && !e.OldTextValue.IsNullOrEmpty())
                    {
                        vData.BeginRefresh();
                        dataSource.FilterText = form.SearchBar.Text;
                        vData.EndRefresh();
                    }
                };
            }
            #endregion

            #region SegementedControl EventHandler
            if (form.SegmentedControl != null)
            {
                form.SegmentedControl.SelectedSegmentChanged += (sender, e) => {

                    // The selected segment value is converted straight to the enum, so segment
                    // positions must line up with the enum's underlying values. For example,
                    // segment 1 selects the member whose value is 1.
                    dataSource.ItemFilterEnum = (BindingServiceScopeEnum)System.Enum.ToObject(typeof(BindingServiceScopeEnum), e);

                };
            }
            #endregion

            #region Scroll load event
            // Each row that appears is passed to the service so it can decide whether to fetch the
            // next page. Rows of any other type are ignored.
            vData.ItemAppearing += (sender, e) => {
                if(e.Item is ItemLookupMicro item)
                dataSource.ShouldLoadMore(item);
            };
            #endregion

            // No message is passed, and there are no primary or secondary sources for this lookup.
            dynamic response = await ShowDynamicLookupAsync(form, caption, string.Empty, dataSource.Items, dataSourcePrimary, dataSourceSecondary);

            return (ItemLookupMicro)(response);
        }

        public async Task<ItemLookupMicro> ShowBoundLotLookup(string caption, LotPagedBindingService dataSource)
        {
            SortableBindingList<DelItemLookupFull> dataSourcePrimary = null;
            SortableBindingList<DelItemLookupFull> dataSourceSecondary = null;

            LookupItemForm form = new LookupItemForm(Navigation);

            //set format of first row - header
            ListView vData = form.DataLayout;
            var firstColumn = new DataTemplate(typeof(ItemLookupCell));
            firstColumn.SetBinding(ItemLookupCell.HeaderProperty, "ItemCode");
            firstColumn.SetBinding(ItemLookupCell.DetailProperty, "Details");
            vData.HasUnevenRows = true;
            vData.ItemTemplate = firstColumn;

            //set the caption header title
            //since the row format is defined in code, the title must also be defined here (calling customized within form if desired)
            form.CaptionHeader = "Lot Code";
            form.CaptionDetail = "Details";

            vData.ItemsSource = dataSource.Items;


            #region SearchBar EventHandler
            if (form.SearchBar != null)
            {
                // Unlike in the item lookup, exceptions from the filter are not caught here.
                form.SearchBar.SearchButtonPressed += (sender, e) => {



                    vData.BeginRefresh();
                    dataSource.FilterText = form.SearchBar.Text;
                    vData.EndRefresh();
                };

                // This reloads only when the text has been cleared, so the unfiltered lot list
                // returns.
                form.SearchBar.TextChanged += (sender, e) => {

                    //reload default data if searchbar clicked
                    //.TextChanged to catch if any text is entered but not 'searched' or the user hits the X to clear the search and there is no event for this

                    if (e.NewTextValue.IsNullOrEmpty() && !e.OldTextValue.IsNullOrEmpty())
                    {
                        vData.BeginRefresh();
                        dataSource.FilterText = form.SearchBar.Text;
                        vData.EndRefresh();
                    }
                };
            }
            #endregion

            #region SegementedControl EventHandler
            if (form.SegmentedControl != null)
            {
                form.SegmentedControl.SelectedSegmentChanged += (sender, e) => {

                    dataSource.ItemFilterEnum = (BindingServiceScopeEnum)System.Enum.ToObject(typeof(BindingServiceScopeEnum), e);

                };
            }
            #endregion

            #region Scroll load event
            vData.ItemAppearing += (sender, e) => {
                if (e.Item is ItemLookupMicro item)
                    dataSource.ShouldLoadMore(item);
            };
            #endregion

            dynamic response = await ShowDynamicLookupAsync(form, caption, string.Empty, dataSource.Items, dataSourcePrimary, dataSourceSecondary);

            return (ItemLookupMicro)(response);
        }

        public async Task<BinLookupMicro> ShowBoundBinLookup(string caption, string msg, BinBindingService dataSource)
        {
            SortableBindingList<DelItemLookupFull> dataSourcePrimary = null;
            SortableBindingList<DelItemLookupFull> dataSourceSecondary = null;

            LookupItemForm form = new LookupItemForm(Navigation);

            //set format of first row - header
            ListView vData = form.DataLayout;
            var firstColumn = new DataTemplate(typeof(ItemLookupCell));
            // Rows bind "BinID", so bin objects must expose a property with that name.
            firstColumn.SetBinding(ItemLookupCell.HeaderProperty, "BinID");
            firstColumn.SetBinding(ItemLookupCell.DetailProperty, "Details");
            vData.HasUnevenRows = true;
            vData.ItemTemplate = firstColumn;

            //set the caption header title
            //since the row format is defined in code, the title must also be defined here (calling customized within form if desired)
            form.CaptionHeader = "Bin";
            form.CaptionDetail = "Details";
            
            vData.ItemsSource = dataSource.Bins;

            #region SearchBar EventHandler
            if (form.SearchBar != null)
            {

                form.SearchBar.SearchButtonPressed += (sender, e) => {

                    vData.BeginRefresh();
                    dataSource.FilterText = form.SearchBar.Text;
                    vData.EndRefresh();
                };

                form.SearchBar.TextChanged += (sender, e) => {

                    //reload default data if searchbar clicked
                    //.TextChanged to catch if any text is entered but not 'searched' or the user hits the X to clear the search and there is no event for this

                    if (e.NewTextValue.IsNullOrEmpty() && !e.OldTextValue.IsNullOrEmpty())
                    {
                        vData.BeginRefresh();
                        dataSource.FilterText = form.SearchBar.Text;
                        vData.EndRefresh();
                    }

                   
                };
            }
            #endregion

            #region SegementedControl EventHandler
            if (form.SegmentedControl != null)
            {
                form.SegmentedControl.SelectedSegmentChanged += (sender, e) => {

                    // This sets BinFilterEnum rather than an item filter. Segment positions must
                    // match the enum's underlying values.
                    dataSource.BinFilterEnum = (BindingServiceScopeEnum)System.Enum.ToObject(typeof(BindingServiceScopeEnum), e);

                };
            }
            #endregion

            #region Scroll load event
            // Only BinLookupMicro rows trigger paging.
            vData.ItemAppearing += (sender, e) => {
                if (e.Item is BinLookupMicro item)
                    dataSource.ShouldLoadMore(item);
            };
            #endregion

            dynamic response = await ShowDynamicLookupAsync(form, caption, msg, dataSource.Bins, dataSourcePrimary, dataSourceSecondary);

            // The result is cast to BinLookupMicro and must be of that type.
            return (BinLookupMicro)(response);
        }

        public async Task<JobLookupMicro> ShowBoundJobLookup(string caption, JobBindingService dataSource)
        {
            SortableBindingList<DelItemLookupFull> dataSourcePrimary = null;
            SortableBindingList<DelItemLookupFull> dataSourceSecondary = null;

            LookupItemForm form = new LookupItemForm(Navigation);

            //set format of first row - header
            ListView vData = form.DataLayout;
            // The header binds "JobNo" while the caption reads "ID".
            var firstColumn = new DataTemplate(typeof(ItemLookupCell));
            firstColumn.SetBinding(ItemLookupCell.HeaderProperty, "JobNo");
            firstColumn.SetBinding(ItemLookupCell.DetailProperty, "Details");
            vData.HasUnevenRows = true;
            vData.ItemTemplate = firstColumn;

            //set the caption header title
            //since the row format is defined in code, the title must also be defined here (calling customized within form if desired)
            form.CaptionHeader = "ID";
            form.CaptionDetail = "Details";

            // No search, segment or paging handlers are attached, so the list shows exactly what
            // Jobs holds.
            vData.ItemsSource = dataSource.Jobs;

            dynamic response = await ShowDynamicLookupAsync(form, caption, string.Empty, dataSource.Jobs, dataSourcePrimary, dataSourceSecondary);

            return (JobLookupMicro)(response);
        }

         public async Task<ItemLookupMicro> ShowBoundLotPagedLookup(string caption, LotPagedBindingService dataSource)
        {
            SortableBindingList<DelItemLookupFull> dataSourcePrimary = null;
            SortableBindingList<DelItemLookupFull> dataSourceSecondary = null;

            LookupItemForm form = new LookupItemForm(Navigation);

            //set format of first row - header
            ListView vData = form.DataLayout;
            var firstColumn = new DataTemplate(typeof(ItemLookupCell));
            // The row header binds the "ItemCode" property even though the caption reads "Lot".
            firstColumn.SetBinding(ItemLookupCell.HeaderProperty, "ItemCode");
            firstColumn.SetBinding(ItemLookupCell.DetailProperty, "Details");
            vData.HasUnevenRows = true;
            vData.ItemTemplate = firstColumn;

            //set the caption header title
            //since the row format is defined in code, the title must also be defined here (calling customized within form if desired)
            form.CaptionHeader = "Lot";
            form.CaptionDetail = "Details";

            // No search, segment or scroll handlers are attached here, so ShouldLoadMore is never
            // called from this lookup.
            vData.ItemsSource = dataSource.Items;

            dynamic response = await ShowDynamicLookupAsync(form, caption, string.Empty, dataSource.Items, dataSourcePrimary, dataSourceSecondary);

            return (ItemLookupMicro)(response);
        }
    }
}
