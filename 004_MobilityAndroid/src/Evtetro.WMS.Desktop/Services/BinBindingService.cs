/*
 * Loads bin lookup results from IMTrxService in pages of 50 into the observable Bins collection,
 * and caches every distinct bin fetched in _allBins so that search text can be re-applied locally.
 * LoadQueuedPages is the single loader, serialized by _loadGate. LoadNextPage adds a request to
 * _queuedPages and starts the loader if it is idle, and ShouldLoadMore calls it as the list nears
 * its end. The first page fetched sets _totalCount and _totalPages, and eventDataPageLoaded fires
 * after each page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;

namespace Evtetro.WMS.Desktop.Services
{
    //This wrapper gets bins in pages so that the list does not appear to get stuck loading.
    public class BinBindingService
    {
        public delegate void DataPageLoadedEvent();

        private readonly int _pageSize = 50;
        private readonly string _warehouseFrom = string.Empty;
        private readonly string _warehouseTo = string.Empty;
        /// <summary>
        /// Compared against the Picking transaction code to choose the staging-location lookup over
        /// the bin-to lookup.
        /// </summary>
        private readonly int _tranCode = -1;
        private readonly string _binFrom = string.Empty;
        private readonly string _itemCode = string.Empty;
        private readonly string _sortField = string.Empty;
        private readonly decimal _convFactor = decimal.One;
        private readonly IMTrxService _service = new IMTrxService();
        private string _filter = string.Empty;
        private int _currentPage;
        private bool _isLoading;
        /// <summary>
        /// Starting at 2 lets the first loader run fetch two pages: the count drops 2→1 after page
        /// 0 and the loop continues, then 1→0 after page 1 and the loop stops.
        /// </summary>
        private int _queuedPages = 2;
        /// <summary>
        /// Guards only the increments and decrements of _queuedPages, which happen both in callers
        /// of LoadNextPage and inside the loader loop.
        /// </summary>
        private readonly object Locker = new object();
        /// <summary>
        /// A single permit, so a page load and a filter reset never change the paging state at the
        /// same time.
        /// </summary>
        private readonly SemaphoreSlim _loadGate = new SemaphoreSlim(1, 1);
        /// <summary>
        /// -1 means no page has come back yet; LoadQueuedPages relies on it to fetch the first page
        /// while _totalPages is still 0.
        /// </summary>
        private int _totalCount = -1;
        private string _searchText = string.Empty;
        private bool _excludeNegQtyOnHand = false;

        public BinBindingService(string warehouseTo, string warehouseFrom, string binFrom, string itemCode,
            decimal convFactor, string filter, int tranCode, string sortField)
        {
            _warehouseFrom = warehouseFrom;
            _warehouseTo = warehouseTo;
            _binFrom = binFrom;
            _itemCode = itemCode;
            _filter = filter;
            _tranCode = tranCode;
            _sortField = sortField;
            _convFactor = convFactor;
        }

        public event DataPageLoadedEvent eventDataPageLoaded;

        /// <summary>
        /// _allBins holds every distinct BinID fetched, whatever the search text; _bins holds only
        /// the matching ones shown to the user.
        /// </summary>
        private List<BinLookupMicro> _allBins = new List<BinLookupMicro>();
        private SmartCollection<BinLookupMicro> _bins = new SmartCollection<BinLookupMicro>();
        private BindingServiceScopeEnum _BinFilterEnum;
        private int _totalPages;

        public BindingServiceScopeEnum BinFilterEnum
        {
            get { return _BinFilterEnum; }
            set
            {
                // A scope change rebuilds the visible list from the cached bins rather than
                // fetching again.
                if (_BinFilterEnum != value)
                {
                    _BinFilterEnum = value;
                    ReloadCollection();
                }
            }
        }

        public string FilterText
        {
            get { return _searchText; }
            set
            {
                if (value != _searchText)
                {
                    _searchText = value;
                    // Once loading has finished, or outside Seek scope, the search is applied
                    // locally. In Seek scope while pages are still loading, the server filter is
                    // replaced and paging restarts.
                    if (IsFinishedLoading || BinFilterEnum != BindingServiceScopeEnum.Seek)
                        ReloadCollection();
                    else
                    {
                        // Runs off the caller's thread, so the setter returns at once; the reset
                        // waits on _loadGate so it cannot interleave with a page being appended.
                        Task.Run(async () =>
                        {
                            await _loadGate.WaitAsync();
                            try
                            {
                                _filter = _searchText;
                                // Going back to page 0 makes the next load recompute _totalCount
                                // and _totalPages from the new filter; _allBins keeps the bins
                                // fetched earlier.
                                _currentPage = 0;
                                _bins.Clear();
                            }
                            finally
                            {
                                _loadGate.Release();
                            }
                            // Called after the gate is released, because LoadQueuedPages acquires
                            // the same non-reentrant semaphore itself.
                            await LoadQueuedPages();
                        });
                    }
                }
            }
        }

        public SmartCollection<BinLookupMicro> Bins
        {
            get { return _bins; }
        }

        public int PageSize
        {
            get { return _pageSize; }
        }

        public int CurrentPage
        {
            get { return _currentPage; }
        }

        public bool IsFinishedLoading
        {
            get { return _totalPages < _currentPage; }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
        }

        public int Count
        {
            // Stays at -1 until the first page reports the server's total.
            get { return _totalCount; }
        }

        public bool ShutDown { get; set; }

        public async Task ShouldLoadMore(BinLookupMicro bin)
        {
            // Requests another page when fewer than half a page (25 items) follow the shown bin;
            // for example, with 100 bins loaded, index 80 leaves 20, so a load starts.
            if (!IsFinishedLoading && _bins.Count - bin.Index < PageSize * 0.5)
                LoadNextPage();
        }

        public void LoadNextPage()
        {
            // A request made while a load is running only raises _queuedPages; the running loop
            // picks it up instead of a second loader starting. The loader is not awaited, so the
            // caller returns immediately.
            if (_currentPage < _totalPages)
            {
                lock (Locker)
                {
                    _queuedPages++;
                }

                if (!_isLoading)
                {
                    LoadQueuedPages();
                }
            }
        }


        public async Task LoadQueuedPages()
        {
            await _loadGate.WaitAsync();
            try
            {
                // _totalCount below zero forces the first fetch before any page count is known.
                if (_totalCount < 0 || _currentPage < _totalPages) //still need more data
                {
                    _isLoading = true;

                    do
                    {
                        LogWriterClass.WriteLog("BinBindingService",
                            String.Format("Enter get records currentpage = {0}  total pages = {1}  in queue: {2}",
                                _currentPage, _totalPages, _queuedPages), "");
                        var sw = Stopwatch.StartNew();
                        var searchList = new Lookup<BinLookup>();
                        // Picking uses the staging-location lookup, which takes only the source
                        // warehouse, filter, paging and transaction code.
                        if (_tranCode == (int)ExtensionMethod.TransactionCode.Picking)
                        {
                            searchList = await _service.GetStagingLocationLookupAsync(_warehouseFrom, _filter,
                                _currentPage, _pageSize, _tranCode);
                        }
                        else
                        {
                            searchList = await _service.GetBinToLookupAsync(_warehouseFrom, _warehouseTo,
                                _binFrom, _itemCode, _convFactor, _filter, _currentPage, _pageSize, _tranCode, _sortField);
                        }

                        sw.Stop();
                        LogWriterClass.WriteLog("BinBindingService", String.Format("Time to get {0} records {1}",
                            searchList.RecordList.Count, sw.ElapsedMilliseconds), "");
                        // Checked after the await, so a result that arrives after shutdown is
                        // thrown away; the finally block still releases the gate.
                        if (ShutDown)
                        {
                            return;
                        }

                        if (_currentPage == 0)
                        {
                            _totalCount = searchList.TotalCount;
                            // Rounds up: a total of 120 with 50 records per page gives (120+49)/50
                            // = 3 pages. When the first page already holds every record, the count
                            // is 1.
                            _totalPages = searchList.TotalCount > searchList.RecordList.Count
                                ? (_totalCount + (_pageSize - 1)) / _pageSize
                                : 1;
                        }

                        // Advanced before the records are added, so _currentPage is always the
                        // index of the next page to request.
                        _currentPage++;
                        lock (Locker)
                        {
                            _queuedPages--;
                        }
                        if (searchList.RecordList.Count > 0)
                        {
                            AddBins(searchList.RecordList);
                        }

                        LogWriterClass.WriteLog("BinBindingService",
                            String.Format("Added {0} records, list size ={1} currentpage = {2} still queued: {3}",
                                searchList.RecordList.Count, _bins.Count, _currentPage, _queuedPages), "");
                        if (!ShutDown && eventDataPageLoaded != null)
                        {
                            eventDataPageLoaded();
                        }
                    } while (_queuedPages > 0 && _bins.Count < _totalCount && !ShutDown);

                    _isLoading = false;
                }
            }
            catch (Exception)
            {
                // Any failure from the service ends this run quietly and clears the loading flag;
                // the finally block frees the gate for later requests.
                _isLoading = false;
            }
            finally
            {
                _loadGate.Release();
            }

            // If the search text hid every record fetched so far and pages remain, another page is
            // requested so the list does not stay empty. This runs after the release because
            // LoadNextPage re-enters the gate.
            if (_bins.Count == 0 && _currentPage < _totalPages)
            {
                LoadNextPage();
            }
        }

        /// <summary>
        /// Adds each record to the visible list only when it matches _searchText and its BinID is
        /// not already shown, and to _allBins whenever its BinID is new. Index is the item's
        /// position in its own list. Details stay empty when there is no item code or the quantity
        /// on hand is zero. Duplicate checks scan the whole list for every record.
        /// </summary>
        private void AddBins(List<BinLookup> bins)
        {
            if (bins.Count > 0)
            {
                foreach (var bin in bins)
                {
                    var show = true;
                    if (!String.IsNullOrEmpty(_searchText))
                        show = bin.BinID.ContainsOrStartsWith(_searchText);

                    if (show && _bins.All(i => i.BinID != bin.BinID))
                    {
                        _bins.Add(new BinLookupMicro
                        {
                            BinID = bin.BinID,
                            Details = string.Format("{0}",
                                _itemCode.IsNullOrEmpty() || bin.QtyOnHand == decimal.Zero
                                    ? ""
                                    : string.Format("Qty On Hand: {0}",
                                        bin.QtyOnHand.ToString(DeviceSettings.DigitPattern))),
                            Index = _bins.Count
                        });
                    }

                    if (_allBins.All(i => i.BinID != bin.BinID))
                    {
                        _allBins.Add(new BinLookupMicro
                        {
                            BinID = bin.BinID,
                            Details = string.Format("{0}",
                                _itemCode.IsNullOrEmpty() || bin.QtyOnHand == decimal.Zero
                                    ? ""
                                    : string.Format("Qty On Hand: {0}",
                                        bin.QtyOnHand.ToString(DeviceSettings.DigitPattern))),
                            Index = _allBins.Count
                        });
                    }
                }
            }
        }


        /// <summary>
        /// Rebuilds _bins from the cached bins that match _searchText. It renumbers Index from 0 on
        /// those cached objects, so Index follows the latest filtered position.
        /// </summary>
        private async Task ReloadCollection()
        {
            _bins.Clear();
            {
                _bins.AddRange(_allBins.Where(r => string.IsNullOrEmpty(_searchText) || r.BinID.ContainsOrStartsWith(_searchText)).Select((r, index) =>
                {
                    r.Index = index;
                    return r;
                }));
            }

            if (_bins.Count == 0 && _currentPage < _totalPages)
                LoadNextPage();
        }
    }
}
