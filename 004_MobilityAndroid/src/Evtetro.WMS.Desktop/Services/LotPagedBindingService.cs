/*
 * Keeps a bindable list of lots for a warehouse, bin and transaction. The list is filled in pages
 * of 50 from LotPagedService and narrowed by search text. LoadNextPage queues a page, and
 * LoadQueuedPages works through the queue under a one-slot semaphore. Each record is mapped so the
 * lot number becomes ItemCode and the item code becomes Details. Every new pair also goes into
 * _allitems, which ReloadCollection re-filters locally when the scope or search text changes. A
 * Code-scope search made before all pages have arrived instead restarts loading from the server
 * with the new filter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;
using Evtetro.Common;

namespace Evtetro.WMS.Desktop.Services
{
    public class LotPagedBindingService : GenericBindingService<ItemLookupMicro>
    {
        private readonly string _binCode;
        private readonly string _orderNo;
        private BindingServiceScopeEnum _itemFilterEnum;
        private readonly LotPagedService _service = new LotPagedService();
        private readonly bool _useFreeze;
        /// <summary>
        /// Set by each of the three constructors and passed to the server with every page request.
        /// </summary>
        private int _tranCode = -1;
        /// <summary>
        /// One-slot gate that lets only one page load or filter reset touch the paging state and
        /// _items at a time.
        /// </summary>
        private readonly SemaphoreSlim _loadGate = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Raised after each page is added, unless ShutDown was set while that page was being
        /// fetched.
        /// </summary>
        public event DataPageLoadedEvent eventDataPageLoaded;

        public LotPagedBindingService(string filter, string warehouse, int tranCode, string binCode)
        {
            _filter = filter;
            _warehouse = warehouse;
            _tranCode = tranCode;
            _binCode = binCode;
            _orderNo = string.Empty;
            _useFreeze = false;
        }

        /// <summary>
        /// Same as the first constructor, but narrows the lookup to the given order number.
        /// </summary>
        public LotPagedBindingService(string filter, string warehouse, int tranCode, string binCode, string orderNo)
        {
            _filter = filter;
            _warehouse = warehouse;
            _tranCode = tranCode;
            _binCode = binCode;
            _orderNo = orderNo;
            _useFreeze = false;
        }

        /// <summary>
        /// Same as the first constructor, but lets the caller choose the freeze flag sent to the
        /// server; the other two constructors send false.
        /// </summary>
        public LotPagedBindingService(string filter, string warehouse, int tranCode, string binCode, bool useFreeze)
        {
            _filter = filter;
            _warehouse = warehouse;
            _tranCode = tranCode;
            _binCode = binCode;
            _orderNo = string.Empty;
            _useFreeze = useFreeze;
        }

        public override string FilterText
        {
            get { return _searchText; }
            set
            {
                if (value != _searchText)
                {
                    _searchText = value;
                    // Once every page is loaded, or when the scope is not Code, the search runs
                    // locally over _allitems. A Code search while pages remain goes to the server
                    // instead, since matching lots may sit on pages not yet fetched.
                    if (IsFinishedLoading || ItemFilterEnum != BindingServiceScopeEnum.Code)
                    {
                        ReloadCollection();
                    }
                    else
                    {
                        // Runs on the thread pool. The reset happens under _loadGate so it cannot
                        // interleave with a page load, and the gate is released before
                        // LoadQueuedPages takes it again.
                        Task.Run(async () =>
                        {
                            await _loadGate.WaitAsync();
                            try
                            {
                                _filter = value;
                                // Restarting at page 0 makes the next load re-read TotalCount and
                                // recompute _totalPages for the new filter.
                                _currentPage = 0;
                                _items.Clear();
                            }
                            finally
                            {
                                _loadGate.Release();
                            }

                            await LoadQueuedPages();
                        });
                    }
                }
            }
        }

        public BindingServiceScopeEnum ItemFilterEnum
        {
            get { return _itemFilterEnum; }
            set
            {
                if (_itemFilterEnum != value)
                {
                    _itemFilterEnum = value;
                    ReloadCollection();
                }
            }
        }

        /// <summary>
        /// Only adds to the queue while pages remain. If a load is already running, its loop picks
        /// up the extra queued page instead of a second load starting.
        /// </summary>
        public override async void LoadNextPage()
        {
            if (_currentPage < _totalPages)
            {
                lock (Locker)
                {
                    _queuedPages++;
                }

                if (!_isLoading)
                {
                    await LoadQueuedPages();
                }
            }
        }

        public override async Task LoadQueuedPages()
        {
            await _loadGate.WaitAsync();
            try
            {
                // A negative _totalCount lets the load run even when _currentPage has already
                // reached _totalPages.
                if (_totalCount < 0 || _currentPage < _totalPages)
                {
                    _isLoading = true;
                    do
                    {
                        LogWriterClass.WriteLog(nameof(LotPagedBindingService), $"Enter get records currentpage = {_currentPage}  total pages = {_totalPages}  in queue: {_queuedPages}", "");
                        var stopWatch = Stopwatch.StartNew();
                        var lt = new Lookup<FreezeItem>();
                        // Requests page _currentPage at 50 records per page, using the freeze
                        // flag, warehouse, bin, order and transaction code set at construction and
                        // the filter set at construction or by the last Code search.
                        lt = await _service.LotLookupPaged(_filter, _useFreeze, _warehouse, _binCode, _orderNo, _tranCode, _currentPage, 50);
                        stopWatch.Stop();
                        LogWriterClass.WriteLog(nameof(LotPagedBindingService), $"Time to get {lt.RecordList.Count} records {stopWatch.ElapsedMilliseconds}", "");
                        // Leaving here still passes through finally, so the gate is released.
                        if (this.ShutDown)
                        {
                            return;
                        }

                        if (_currentPage == 0)
                        {
                            _totalCount = lt.TotalCount;
                            // Rounds up: 120 records give (120 + 49) / 50 = 3 pages, and 0 records
                            // give 0 pages.
                            _totalPages = (_totalCount + 49) / 50;
                        }

                        // The page counter advances even when the page is empty or every record on
                        // it is filtered out.
                        _currentPage++;
                        lock (Locker)
                        {
                            _queuedPages--;
                        }
                        if (lt.RecordList.Count > 0)
                        {
                            AddItems(lt.RecordList);
                        }

                        LogWriterClass.WriteLog(nameof(LotPagedBindingService), $"Added {lt.RecordList.Count} records, list size ={_items.Count} currentpage = {_currentPage} still queued: {_queuedPages}", "");
                        if (!this.ShutDown)
                        {
                            eventDataPageLoaded?.Invoke();
                        }
                    }
                    while (_queuedPages > 0 && _items.Count < _totalCount && !this.ShutDown);

                    _isLoading = false;
                }
            }
            catch (Exception)
            {
                _isLoading = false;
            }
            finally
            {
                _loadGate.Release();
            }

            // Runs after the gate is released. If the search text filtered out every record loaded
            // so far, the next page is queued so the list does not stay empty while pages remain.
            if (_items.Count == 0 && _currentPage < _totalPages)
            {
                LoadNextPage();
            }
        }

        /// <summary>
        /// Maps each record with the lot number as ItemCode and the item code as Details. In
        /// Details scope the search text is matched against the item code, otherwise against the
        /// lot number, with the case as typed rather than upper-cased as in ReloadCollection.
        /// </summary>
        private void AddItems(List<FreezeItem> items)
        {
            if (items.Count > 0)
            {
                foreach (var item in items)
                {
                    var shouldAdd = true;
                    if (!string.IsNullOrEmpty(_searchText))
                    {
                        if (ItemFilterEnum == BindingServiceScopeEnum.Details)
                        {
                            shouldAdd = item.ItemCode.ContainsOrStartsWith(_searchText);
                        }
                        else
                        {
                            shouldAdd = item.LotSerialNo.ContainsOrStartsWith(_searchText);
                        }
                    }

                    // A lot and item pair already present is skipped, so the same pair arriving
                    // twice yields one entry.
                    if (shouldAdd && _items.All(i => i.ItemCode != item.LotSerialNo || i.Details != item.ItemCode))
                    {
                        _items.Add(new ItemLookupMicro { ItemCode = item.LotSerialNo, Details = item.ItemCode, Index = _items.Count });
                    }

                    // _allitems takes every new pair whether or not it matched the search, so
                    // ReloadCollection can filter the full loaded set later.
                    if (_allitems.All(i => i.ItemCode != item.LotSerialNo || i.Details != item.ItemCode))
                    {
                        _allitems.Add(new ItemLookupMicro { ItemCode = item.LotSerialNo, Details = item.ItemCode, Index = _allitems.Count });
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds _items from _allitems for the current search text and scope, comparing
        /// upper-cased text.
        /// </summary>
        private void ReloadCollection()
        {
            _items.Clear();
            if (string.IsNullOrEmpty(_searchText))
            {
                // With no search text, the _allitems objects themselves are renumbered and added,
                // so _items and _allitems share them. The filtered branches instead create copies
                // indexed by their position in the result.
                _allitems.Select((r, index) =>
                {
                    r.Index = index;
                    return r;
                }).ToList().ForEach(r => _items.Add(r));
            }
            else
            {
                if (ItemFilterEnum == BindingServiceScopeEnum.Details)
                {
                    _allitems.Where(r =>
                        r.Details.ToUpper().ContainsOrStartsWith(_searchText.ToUpper())).Select((r, index) =>
                            new ItemLookupMicro()
                            {
                                ItemCode = r.ItemCode,
                                Details = r.Details,
                                Index = index
                            }).ToList().ForEach(r => _items.Add(r));
                }
                else
                {
                    _allitems.Where(r => r.ItemCode.ToUpper().ContainsOrStartsWith(_searchText.ToUpper())).Select((r, index) =>
                        new ItemLookupMicro()
                        {
                            ItemCode = r.ItemCode,
                            Details = r.Details,
                            Index = index
                        }).ToList().ForEach(r => _items.Add(r));
                }
            }

            // If nothing loaded so far matches, another page is requested so later matches can
            // still arrive.
            if (_items.Count == 0 && _currentPage < _totalPages)
            {
                LoadNextPage();
            }
        }
    }
}
