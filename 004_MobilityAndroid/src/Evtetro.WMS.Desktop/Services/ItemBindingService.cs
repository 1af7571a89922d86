/*
 * Pages item lookups from ItemInquiryService into a bindable collection, 50 records per request,
 * and keeps two lists: every distinct item fetched so far, and the filtered view exposed as Items.
 * The constructors fix the query scope (warehouse, bin, pallet, job, transaction). ShouldLoadMore
 * and LoadNextPage add to a queued-page counter and start LoadQueuedPages, which fetches pages one
 * at a time under a single-slot semaphore until the queue is empty, all records are in, or
 * ShutDown is set. Each page is merged by AddItems or SkyLine_AddItems, which skip item codes
 * already present. Changing FilterText or ItemFilterEnum either refilters the fetched items
 * locally or restarts server paging with the new filter.
 */
using static Evtetro.WMS.Desktop.ExtensionMethod;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class ItemBindingService
    {
        /// <summary>
        /// Raised after each page is merged into the lists, unless ShutDown is set.
        /// </summary>
        public delegate void DataPageLoadedEvent();

        public event DataPageLoadedEvent eventDataPageLoaded;

        /// <summary>
        /// Filter text sent to the server with each page request; FilterText replaces it when it
        /// restarts paging.
        /// </summary>
        private string _filter = string.Empty;

        private readonly string _warehouse = string.Empty;

        private readonly string _jobNo = string.Empty;

        private readonly string _tranMark = string.Empty;

        /// <summary>
        /// -1 is the value used when no transaction code is given; it is passed to
        /// GetItemLookupsAsync unchanged.
        /// </summary>
        private readonly int _tranCode = -1;

        private readonly string _binCode = string.Empty;

        private readonly string _palletID = string.Empty;

        private const int _pageSize = 50;

        /// <summary>
        /// Zero-based index of the next page to request. While it is 0, the next response also sets
        /// the total count and page count.
        /// </summary>
        private int _currentPage;

        /// <summary>
        /// Starts at 2, so the first LoadQueuedPages run fetches up to two pages before it stops.
        /// Each LoadNextPage adds one and each fetched page removes one, always under Locker.
        /// </summary>
        private int _queuedPages = 2;

        /// <summary>
        /// -1 means the total is not yet known; LoadQueuedPages fetches in that state even though
        /// _totalPages is still 0.
        /// </summary>
        private int _totalCount = -1;

        private int _totalPages;

        /// <summary>
        /// Set only by LoadQueuedPages; LoadNextPage reads it so it does not start a second fetch
        /// loop.
        /// </summary>
        private bool _isLoading;

        private bool _excludeNegQtyOnHand = false;

        readonly ItemInquiryService _service = new ItemInquiryService();

        readonly object Locker = new object();

        /// <summary>
        /// One slot, so the fetch loop and the paging reset in FilterText never change paging state
        /// at the same time.
        /// </summary>
        readonly SemaphoreSlim _loadGate = new SemaphoreSlim(1, 1);

        public ItemBindingService(string filter, string warehouse)
        {
            _filter = filter;
            _warehouse = warehouse;
            _tranCode = -1;
        }

        public ItemBindingService(string filter, string warehouse, string binCode)
        {
            _filter = filter;
            _warehouse = warehouse;
            _tranCode = -1;
            _binCode = binCode;
        }

        public ItemBindingService(string filter, string warehouse, int tranCode)
        {
            _filter = filter;
            _warehouse = warehouse;
            _tranCode = tranCode;

            // When the code is 12, negative on-hand quantities are excluded unless the current
            // device profile allows negative-quantity transfers.
            if (tranCode == 12)
                _excludeNegQtyOnHand = !DeviceSettings.CurrentProfile.AllowInventoryTransfersNegativeQTY;
        }

        public ItemBindingService(string filter, string warehouse, int tranCode, string binCode, string palletID)
        {
            _filter = filter;
            _warehouse = warehouse;
            _tranCode = tranCode;
            _palletID = palletID;
            _binCode = binCode;

            if (tranCode == 12)
                _excludeNegQtyOnHand = !DeviceSettings.CurrentProfile.AllowInventoryTransfersNegativeQTY;
        }

        public ItemBindingService(string filter, string warehouse, int tranCode, string binCode)
        {
            _filter = filter;
            _warehouse = warehouse;
            _tranCode = tranCode;
            _binCode = binCode;

            if (tranCode == 12)
                _excludeNegQtyOnHand = !DeviceSettings.CurrentProfile.AllowInventoryTransfersNegativeQTY;
        }

        /// <summary>
        /// The caller's flag is used directly, with no profile check.
        /// </summary>
        public ItemBindingService(string filter, string warehouse, int tranCode, bool excludeNegQtyOnHand)
        {
            _filter = filter;
            _warehouse = warehouse;
            _tranCode = tranCode;
            _excludeNegQtyOnHand = excludeNegQtyOnHand;
        }

        public ItemBindingService(string filter, string warehouse, string jobNo, string tranMark)
        {
            _filter = filter;
            _warehouse = warehouse;
            _jobNo = jobNo;
            _tranMark = tranMark;
            _tranCode = -1;
        }

        /// <summary>
        /// Takes a prebuilt list instead of server results: the count is the list size, and current
        /// and total pages are both 1, so LoadNextPage sees no page left to fetch.
        /// </summary>
        public ItemBindingService(string filter, string warehouse, List<ItemLookupMicro> list)
        {
            _filter = filter;
            _warehouse = warehouse;
            _tranCode = -1;

            foreach (var l in list)
                _allitems.Add(l);

            _totalCount = list.Count;
            _totalPages = _currentPage = 1;
            // Copies the list into Items and numbers each entry.
            ReloadCollection();
        }

        BindingServiceScopeEnum _itemFilterEnum;

        public BindingServiceScopeEnum ItemFilterEnum
        {
            get => _itemFilterEnum;
            set
            {
                // Only a real change refilters, and the refilter runs over the items already
                // fetched; it makes no server call.
                if (_itemFilterEnum != value)
                {
                    _itemFilterEnum = value;
                    ReloadCollection();
                }
            }
        }


        private string _searchText = string.Empty;
        public string FilterText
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
                    // Once loading is finished, or a scope other than the enum's zero value is
                    // chosen, the search runs locally. Otherwise paging restarts at page 0 with
                    // the new text as the server filter, so matches on pages not yet fetched are
                    // found.
                    if (IsFinishedLoading || ItemFilterEnum != 0)
                    {
                        ReloadCollection();
                    }
                    else
                    {
                        // Runs in the background and discards any exception. The reset takes the
                        // gate so it cannot interleave with a fetch loop that is running.
                        Task.Run(async () =>
                        {
                            try
                            {
                                await _loadGate.WaitAsync();
                                try
                                {
                                    _filter = _searchText;
                                    _currentPage = 0;
                                    _items.Clear();
                                }
                                finally
                                {
                                    _loadGate.Release();
                                }
                                await LoadQueuedPages();
                            }
                            catch (Exception)
                            { }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Holds every distinct item fetched, whatever the search text; Items is the filtered view
        /// over these items.
        /// </summary>
        List<ItemLookupMicro> _allitems = new List<ItemLookupMicro>();
        SmartCollection<ItemLookupMicro> _items = new SmartCollection<ItemLookupMicro>();

        public SmartCollection<ItemLookupMicro> Items => _items;

        public int PageSize => _pageSize;

        public int CurrentPage => _currentPage;

        /// <summary>
        /// True only once _currentPage is greater than _totalPages. For example, a query with no
        /// records sets 0 pages and then advances _currentPage to 1.
        /// </summary>
        public bool IsFinishedLoading => _totalPages < _currentPage;

        public bool IsLoading => _isLoading;

        /// <summary>
        /// Stays -1 until the first page response arrives.
        /// </summary>
        public int Count => _totalCount;

        /// <summary>
        /// Stops the fetch loop after the current request and suppresses the page event; the page
        /// fetched at that moment is dropped.
        /// </summary>
        public bool ShutDown { get; set; } = false;

        /// <summary>
        /// Asks for more when the item is within half a page (25) of the end. With 50 items, index
        /// 30 gives 20 &lt; 25 and loads; index 20 gives 30 and does not.
        /// </summary>
        public async Task ShouldLoadMore(ItemLookupMicro item)
        {
            if (!IsFinishedLoading && _items.Count - item.Index < (int)(PageSize * 0.5))
            {
                LoadNextPage();
            }
        }

        public void LoadNextPage()
        {
            // Queues a page only while pages remain. The increment is locked because the fetch
            // loop decrements the same counter.
            if (_currentPage < _totalPages)
            {
                lock (Locker)
                {
                    _queuedPages++;
                }
                Debug.WriteLine("enter currentpage ={0}", _currentPage);

                // A loop that is already running picks up the added page through its _queuedPages
                // condition.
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
                // Fetches on the first call, while the total is unknown, or while pages remain.
                if (_totalCount < 0 || _currentPage < _totalPages)
                {
                    _isLoading = true;
                    // Repeats while pages are queued, Items holds fewer entries than the server
                    // total, and ShutDown is not set.
                    do
                    {
                        LogWriterClass.WriteLog("ItemBindingService", $"Enter get records currentpage = {_currentPage}  total pages = {_totalPages}  in queue: {_queuedPages}", "");

                        Stopwatch sw = Stopwatch.StartNew();

                        Lookup<ItemLookup> result = new Lookup<ItemLookup>();

                        // The checks are independent, so the job query runs first and any later
                        // tranMark match replaces its result. If none matches, result stays the
                        // newly constructed Lookup.
                        if (DeviceSettings.HasSkyLine || DeviceSettings.HasSkyLine2)
                        {
                            if (!_jobNo.Equals(string.Empty))
                            {
                                result = await _service.SkyLineJobIssueGetItemLookupsAsync(_warehouse, _jobNo, _filter, _currentPage, _pageSize, _tranMark);
                            }

                            if (_tranMark.Equals(ExtensionMethod.TransactionCode.InventoryTransfers.ToString()))
                            {
                                result = await _service.SkyLine2TruckLoadGetItemLookupsAsync(_warehouse, _filter, _currentPage, _pageSize);
                            }

                            if (_tranMark.Equals(ExtensionMethod.TransactionCode.TruckUnload.ToString()))
                            {
                                result = await _service.SkyLine2UnloadTruckLoadGetItemLookupsAsync(_warehouse, _filter, _currentPage, _pageSize);
                            }

                            if (_tranMark.IsNullOrEmpty())
                            {
                                result = await _service.SkyLineUnloadTruck_GetItemLookupsAsync(_warehouse, _filter, _currentPage, _pageSize);
                            }
                        }
                        else
                        {
                            // Standard path: every scope field goes to the query, with an empty
                            // string as the sixth argument.
                            result = await _service.GetItemLookupsAsync(_warehouse, _filter, _currentPage, _pageSize, _tranCode, "", _excludeNegQtyOnHand, _binCode, _palletID);
                        }

                        sw.Stop();

                        LogWriterClass.WriteLog("ItemBindingService", $"Time to get {result.RecordList.Count} records {sw.ElapsedMilliseconds}", "");

                        // Returns before the counters change; the finally block still releases the
                        // gate.
                        if (ShutDown)
                        {
                            return;
                        }

                        // Totals come only from the first page. For example, a total of 120 gives
                        // (120 + 49) / 50 = 3 pages.
                        if (_currentPage == 0)
                        {
                            _totalCount = result.TotalCount;
                            _totalPages = (_totalCount + _pageSize - 1) / _pageSize;
                        }
                        _currentPage++;
                        lock (Locker)
                        {
                            _queuedPages--;
                        }

                        // SkyLine with no tranMark adds a quantity line to the details; every
                        // other case goes through AddItems.
                        if (result.RecordList.Count > 0)
                        {
                            if (DeviceSettings.HasSkyLine)
                            {
                                if (_tranMark.IsNullOrEmpty())
                                {
                                    SkyLine_AddItems(result.RecordList);
                                }
                                else
                                {
                                    AddItems(result.RecordList);
                                }
                            }
                            else
                            {
                                AddItems(result.RecordList);
                            }
                        }

                        LogWriterClass.WriteLog("ItemBindingService", $"Added {result.RecordList.Count} records, list size ={_items.Count} currentpage = {_currentPage} still queued: {_queuedPages}", "");

                        if (!ShutDown && eventDataPageLoaded != null)
                        {
                            eventDataPageLoaded();
                        }
                    }
                    while (_queuedPages > 0 && _items.Count < _totalCount && (!ShutDown));

                    _isLoading = false;
                }
            }
            catch (Exception)
            {
                // Clears the loading flag and discards the error. _currentPage is not advanced for
                // the failed page, so the next run requests that page again.
                _isLoading = false;
            }
            finally
            {
                _loadGate.Release();
            }
            // Runs after the gate is released, so LoadNextPage can reacquire it. If filtering left
            // Items empty while pages remain, another page is queued so the view does not stay
            // blank.
            if (_items.Count == 0 && _currentPage < _totalPages)
            {
                LoadNextPage();
            }
        }

        /// <summary>
        /// The search text limits only what goes into Items; _allitems gets every record whose code
        /// is new. Each duplicate check scans the whole list, once per record.
        /// </summary>
        private void AddItems(List<ItemLookup> items)
        {
            if (items.Count > 0)
            {
                foreach (var item in items)
                {
                    var doadd = true;
                    if (!string.IsNullOrEmpty(_searchText))
                    {
                        if (ItemFilterEnum == BindingServiceScopeEnum.Details)
                        {
                            doadd = item.ItemDescription.ContainsOrStartsWith(_searchText);
                        }
                        else
                        {
                            doadd = item.ItemCode.ContainsOrStartsWith(_searchText);
                        }
                    }
                    if (doadd)
                    {
                        // Index records the item's position in Items at insertion; ShouldLoadMore
                        // compares it with the count.
                        if (_items.All(i => i.ItemCode != item.ItemCode))
                        {
                            // For SkyLine2 truck unloads, the details add the quantity (N0, e.g.
                            // 1500 shows as "1,500" in an English culture) and, when WarehouseCode
                            // is non-empty, a Comment line holding it.
                            _items.Add(new ItemLookupMicro { ItemCode = item.ItemCode, Details = $"{item.ItemDescription}{ (DeviceSettings.HasSkyLine2 && _tranMark.NullToEmptyString() == ExtensionMethod.TransactionCode.TruckUnload.ToString() ? string.Format("\nQty: {0:N0}{1}", item.Quantity, item.WarehouseCode.IsNullOrEmpty() ? "" : string.Format("\nComment: {0}", item.WarehouseCode)) : string.Empty) }", Index = _items.Count });
                        }
                    }
                    if (_allitems.All(i => i.ItemCode != item.ItemCode))
                    {
                        _allitems.Add(new ItemLookupMicro { ItemCode = item.ItemCode, Details = $"{item.ItemDescription}{ (DeviceSettings.HasSkyLine2 && _tranMark.NullToEmptyString() == ExtensionMethod.TransactionCode.TruckUnload.ToString() ? string.Format("\nQty: {0:N0}{1}", item.Quantity, item.WarehouseCode.IsNullOrEmpty() ? "" : string.Format("\nComment: {0}", item.WarehouseCode)) : string.Empty) }", Index = _allitems.Count });
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds Items from _allitems using the current search text and scope, without calling
        /// the server.
        /// </summary>
        async Task ReloadCollection()
        {
            _items.Clear();

            if (string.IsNullOrEmpty(_searchText))
            {
                // With no search text, the same objects are shared with _allitems and their Index
                // values are rewritten in place.
                _items.AddRange(_allitems.Select((r, index) => { r.Index = index; return r; }));
            }
            else if (ItemFilterEnum == BindingServiceScopeEnum.Details)
            {
                string ft = _searchText.ToUpper();
                // Both sides are uppercased for the match, and copies are added, so entries in
                // _allitems keep their own Index.
                _items.AddRange(_allitems.Where(r => r.Details.ToUpper().ContainsOrStartsWith(ft)).Select(r => (new ItemLookupMicro
                {
                    ItemCode = r.ItemCode,
                    Details = r.Details,
                    Index = _items.Count
                })));
            }
            else
            {
                string ft = _searchText.ToUpper();
                _items.AddRange(_allitems.Where(r => r.ItemCode.ToUpper().ContainsOrStartsWith(ft)).Select(r => (new ItemLookupMicro
                {
                    ItemCode = r.ItemCode,
                    Details = r.Details,
                    Index = _items.Count
                })));
            }
            // As after a fetch: an empty result with pages remaining queues another page.
            if (_items.Count == 0 && _currentPage < _totalPages)
            {
                LoadNextPage();
            }
        }

        /// <summary>
        /// Same filtering and code check as AddItems, but the details always end with a Quantity
        /// line.
        /// </summary>
        private void SkyLine_AddItems(List<ItemLookup> items)
        {
            if (items.Count > 0)
            {
                foreach (var item in items)
                {
                    var doadd = true;
                    if (!string.IsNullOrEmpty(_searchText))
                    {
                        if (ItemFilterEnum == BindingServiceScopeEnum.Details)
                        {
                            doadd = item.ItemDescription.ContainsOrStartsWith(_searchText);
                        }
                        else
                        {
                            doadd = item.ItemCode.ContainsOrStartsWith(_searchText);
                        }
                    }
                    if (doadd)
                    {
                        if (_items.All(i => i.ItemCode != item.ItemCode))
                        {
                            _items.Add(new ItemLookupMicro { ItemCode = item.ItemCode, Details = $"{item.ItemDescription}\nQuantity: {item.Quantity:N0}", Index = _items.Count });
                        }
                    }
                    if (_allitems.All(i => i.ItemCode != item.ItemCode))
                    {
                        _allitems.Add(new ItemLookupMicro { ItemCode = item.ItemCode, Details = $"{item.ItemDescription}\nQuantity: {item.Quantity:N0}", Index = _allitems.Count });
                    }
                }
            }
        }

        /// <summary>
        /// Appends every record with a Warehouse line, with no search filtering and no duplicate
        /// check; _allitems is not updated.
        /// </summary>
        void CUSTOM_AddItems(List<ItemLookup> items)
        {
            if (items.Count > 0)
            {
                foreach (var item in items)
                {
                    _items.Add(new ItemLookupMicro { ItemCode = item.ItemCode, Details = $"{item.ItemDescription}\nWarehouse: {item.WarehouseCode}", Index = _items.Count });
                }
            }
        }
    }
}
