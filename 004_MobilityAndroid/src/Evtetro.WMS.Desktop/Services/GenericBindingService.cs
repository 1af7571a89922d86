/*
 * Keeps the shared paging and filtering state for a list that fills the observable Items
 * collection in pages of 50, and leaves the actual loading to overridable async hooks. Filter
 * changes drive reloads: setting FilterEnum reloads at once, while FilterText goes through a
 * one-second debounce in CheckReloadCollection. LoadNextPage raises a queued-page counter under
 * Locker and starts LoadQueuedPages only when no load is running. The paging properties report
 * only what overrides write into _isLoading, _currentPage, _totalPages and _totalCount.
 */
using Evtetro.WMS.Desktop.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop.Services
{
    public class GenericBindingService<T> where T : new()
    {
        #region Private Members

        protected const int _pageSize = 50;
        protected string _filter = "";
        protected string _warehouses = "";
        protected ExtensionMethod.TransactionCode _code = ExtensionMethod.TransactionCode.Shipping;
        protected string _warehouse = "";
        protected int _currentPage = 0;
        protected bool _isLoading = false;
        /// <summary>
        /// Pages requested but not yet loaded. It starts at 2, and LoadNextPage adds one per
        /// accepted request, always inside the Locker lock.
        /// </summary>
        protected int _queuedPages = 2;
        protected readonly object Locker = new object();
        /// <summary>
        /// Starts at -1, so Count reports -1 until a total has been stored.
        /// </summary>
        protected int _totalCount = -1;
        protected int _totalPages = 0;
        protected string _searchText = string.Empty;

        protected BindingServiceScopeEnum _filterEnum = new BindingServiceScopeEnum();

        #endregion

        #region Constructors

        public GenericBindingService()
        {
        }

        #endregion

        #region Properties

        public virtual BindingServiceScopeEnum FilterEnum 
        { 
            get{ return _filterEnum; }

            set
            {
                // Assigning the scope that is already set is ignored, so no reload is triggered.
                if(_filterEnum != value)
                {
                    _filterEnum = value;
                    ReloadCollection();
                }
            }
        }

        public virtual string FilterText
        {
            get
            {
                return _searchText;
            }
            set
            {
                if (value != _searchText)
                {
                    _searchText = value;
                    CheckReloadCollection();
                }
            }
        }

        protected List<T> _allitems = new List<T>();
        protected ObservableCollection<T> _items = new ObservableCollection<T>();
        public ObservableCollection<T> Items
        {
            get
            {
                return _items;
            }
        }

        public int PageSize
        {
            get
            {
                return _pageSize;
            }
        }

        public int CurrentPage
        {
            get
            {
                return _currentPage;
            }
        }

        public bool IsFinishedLoading
        {
            get
            {
                // Becomes true only after _currentPage passes _totalPages. With 3 total pages it
                // is still false at page 3 and turns true at page 4. In the initial state 0 < 0 is
                // false.
                return _totalPages < _currentPage;
            }
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
        }

        public int Count
        {
            get
            {
                return _totalCount;
            }
        }

        public bool ShutDown { get; set; }
        #endregion

        #region Events
        public delegate void DataPageLoadedEvent();
        #endregion

        #region Methods

        public virtual async Task CheckReloadCollection()
        {
            // Debounce: the current text is captured, and after a one-second wait the reload runs
            // only if no newer text has arrived. If "AB" and then "ABC" are typed within that
            // second, the "AB" call sees a mismatch and skips, and only the "ABC" call reloads.
            string filter = _searchText;
            await Task.Delay(1000);
            if (filter == _searchText)
            {
                ReloadCollection();
            }
        }

        public virtual async Task ReloadCollection()
        {
        }

        public virtual async Task ShouldLoadMore(T item)
        {
        }

        public virtual void LoadNextPage()
        {
            // Does nothing when no further page exists, including the initial state where both
            // counters are 0.
            if (_currentPage < _totalPages)
            {
                lock (Locker)
                {
                    _queuedPages++;
                }
                // While a load is running, no second one is started; only the queue count grows.
                if (!_isLoading)
                {
                    LoadQueuedPages();
                }
            }
        }

        public virtual async Task LoadQueuedPages()
        {
        }
    }

    #endregion
}
