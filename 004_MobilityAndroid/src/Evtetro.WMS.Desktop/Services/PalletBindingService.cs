/*
 * Keeps a bindable list of pallets for one warehouse, filled in pages of 20 from
 * PalletInquiryService and narrowed by search text in PalletID or Details scope. ShouldLoadMore
 * and LoadNextPage queue pages as the user nears the end of the list. LoadQueuedPages works
 * through the queue, while _isLoading stops LoadNextPage from starting a second load. Every record
 * also lands in _allitems, which ReloadCollection re-filters when the search text or scope
 * changes. When ParentPalletID is set, loads fetch that pallet's nested pallets instead of a page.
 * LoadNestedPallets returns such children as a separate list.
 */
using System;
using Evtetro.WMS.Desktop.DataAccess;
using System.Collections.ObjectModel;
using Evtetro.WMS.Desktop.Utilities;
using System.Threading.Tasks;
using System.Collections.Generic;
using Evtetro.Common;
using System.Diagnostics;

namespace Evtetro.WMS.Desktop.Services
{
    public class PalletBindingService
    {
        private const int _pageSize = 20;
        private int _currentPage;
        private int _totalPages;
        private bool _isLoading;
        private BindingServiceScopeEnum _itemFilterEnum;
        private readonly string _filter = string.Empty;
        private readonly string _warehouse = string.Empty;
        private readonly PalletInquiryService _service = new PalletInquiryService();
        /// <summary>
        /// Starts at 2, so the first load goes on to fetch page 1 as well when records remain after
        /// page 0.
        /// </summary>
        private int _queuedPages = 2;
        private readonly object Locker = new object();
        /// <summary>
        /// -1 marks that no page has been loaded yet; Count returns it as is until the first page
        /// arrives.
        /// </summary>
        private int _totalCount = -1;
        private string _searchText = string.Empty;
        private ObservableCollection<PalletLookupMicro> _items = new ObservableCollection<PalletLookupMicro>();
        private List<PalletLookupMicro> _allitems = new List<PalletLookupMicro>();

        public delegate void DataPageLoadedEvent();

        public event DataPageLoadedEvent eventDataPageLoaded;

        public PalletBindingService(string filter, string warehouse)
        {
            _filter = filter;
            _warehouse = warehouse;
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

        public string FilterText
        {
            get { return _searchText; }
            set
            {
                if (value != _searchText)
                {
                    _searchText = value;
                    ReloadCollection();
                }
            }
        }

        public ObservableCollection<PalletLookupMicro> Items => _items;

        public int PageSize => _pageSize;

        public int CurrentPage => _currentPage;

        /// <summary>
        /// True only once _currentPage is past _totalPages; with 3 pages it is still false when
        /// _currentPage is 3.
        /// </summary>
        public bool IsFinishedLoading { get { return _totalPages < _currentPage; } }

        public bool IsLoading => _isLoading;

        public int Count { get { return _totalCount; } }

        public bool ShutDown { get; set; }

        public string Warehouse => _warehouse;

        public string ParentPalletID { get; set; }

        /// <summary>
        /// Asks for the next page when the item shown is fewer than 10 rows (half of PageSize) from
        /// the end. With 40 items, index 31 leaves 9 and triggers a load, while index 30 leaves 10
        /// and does not.
        /// </summary>
        public async Task ShouldLoadMore(PalletLookupMicro item)
        {
            if (!IsFinishedLoading)
            {
                if (_items.Count - item.Index < (int)(this.PageSize * 0.5))
                {
                    LoadNextPage();
                }
            }
        }

        /// <summary>
        /// Adds to the queue only while pages remain. The load is started without being awaited,
        /// and a load already running picks up the extra page in its loop.
        /// </summary>
        public void LoadNextPage()
        {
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
            try
            {
                // A negative _totalCount means no page has arrived yet, which lets the first load
                // run while _totalPages is still 0.
                if (_totalCount < 0 || _currentPage < _totalPages)
                {
                    _isLoading = true;
                    do
                    {
                        LogWriterClass.WriteLog(nameof(PalletBindingService), $"Enter get records currentpage = {_currentPage}  total pages = {_totalPages}  in queue: {_queuedPages}", "");
                        var stopWatch = Stopwatch.StartNew();
                        var lt = new Lookup<PalletInfoSet>();
                        // With ParentPalletID set, each pass fetches the nested pallets of that
                        // parent instead of the page at _currentPage.
                        if (string.IsNullOrEmpty(this.ParentPalletID))
                        {
                            lt = await _service.GetPalletLookupsAsync(_warehouse, _filter, _currentPage, _pageSize);
                        }
                        else
                        {
                            lt = await _service.GetNestedPalletsAsync(_warehouse, this.ParentPalletID);
                        }

                        stopWatch.Stop();
                        LogWriterClass.WriteLog(nameof(PalletBindingService), $"Time to get {lt.RecordList.Count} records {stopWatch.ElapsedMilliseconds}", "");
                        // Leaving here skips the page-loaded event and the follow-up page request
                        // below.
                        if (this.ShutDown)
                        {
                            return;
                        }

                        if (_currentPage == 0)
                        {
                            _totalCount = lt.TotalCount;
                            // Rounds up: 45 records give (45 + 19) / 20 = 3 pages.
                            _totalPages = (_totalCount + _pageSize - 1) / _pageSize;
                        }

                        // Advances even when every record on the page was filtered out of _items.
                        _currentPage++;
                        lock (Locker)
                        {
                            _queuedPages--;
                        }
                        if (lt.RecordList.Count > 0)
                        {
                            AddItems(lt.RecordList);
                        }

                        LogWriterClass.WriteLog(nameof(PalletBindingService), $"Added {lt.RecordList.Count} records, list size ={_items.Count} currentpage = {_currentPage} sstill queued: {_queuedPages}", "");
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
                // A failed request stops the loop and clears _isLoading, so LoadNextPage can start
                // a new load later.
                _isLoading = false;
            }

            // If the search text filtered out every record loaded so far, another page is
            // requested while pages remain.
            if (_items.Count == 0 && _currentPage < _totalPages)
            {
                LoadNextPage();
            }

        }

        /// <summary>
        /// Fetches the children of parentPalletID and returns them as their own list, indexed from
        /// 0. If _items is still empty, the same records also seed _items and _allitems through
        /// AddItems. Errors are logged, and the list built up to that point is returned.
        /// </summary>
        public async Task<SortableBindingList<PalletLookupMicro>> LoadNestedPallets(string parentPalletID)
        {
            var nestedPallets = new SortableBindingList<PalletLookupMicro>();
            try
            {
                // A shut-down service returns the empty list without touching _isLoading.
                if (this.ShutDown)
                {
                    return nestedPallets;
                }

                _isLoading = true;
                var stopWatch = Stopwatch.StartNew();
                var lt = await _service.GetNestedPalletsAsync(_warehouse, parentPalletID);
                stopWatch.Stop();
                LogWriterClass.WriteLog(nameof(PalletBindingService) + " - LoadNestedPallets", $"Time to get {(lt == null ? 0 : lt.RecordList.Count)} records {stopWatch.ElapsedMilliseconds}", "");
                // The error text is logged, but any records returned are still processed.
                if (!lt.ErrorDescription.Equals(string.Empty))
                {
                    LogWriterClass.WriteLog(nameof(PalletBindingService) + " - LoadNestedPallets", lt.ErrorDescription, "");
                }

                if (lt.RecordList != null)
                {
                    if (_items.Count == 0)
                    {
                        this.AddItems(lt.RecordList);
                    }

                    foreach (var item in lt.RecordList)
                    {
                        // Unlike AddItems, these Details omit the last receipt date. LineCount
                        // carries the nested marker when the child has pallets of its own.
                        nestedPallets.Add(new PalletLookupMicro()
                        {
                            PalletID = item.PalletID,
                            Details = $"Type: {item.PalletType}\nTotal Qty: {item.TotalQty.ToString(DeviceSettings.DigitPattern)}{""}",
                            Index = nestedPallets.Count,
                            LineCount = item.HasNestedPallets ? " 〉" : ""
                        });
                    }

                    LogWriterClass.WriteLog(nameof(PalletBindingService) + " - LoadNestedPallets", $"Received {lt.RecordList.Count} records, list size ={nestedPallets.Count}", "");
                }
                else
                {
                    LogWriterClass.WriteLog(nameof(PalletBindingService) + " - LoadNestedPallets", $"Received {0} records, list size ={nestedPallets.Count}", "");
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog(nameof(PalletBindingService) + " - LoadNestedPallets", $"Error raised: {ex.Message}", "");
            }

            _isLoading = false;
            return nestedPallets;
        }

        /// <summary>
        /// Builds the display entry for each record. Details holds the type, the quantity formatted
        /// with the device digit pattern and, when present, the last receipt date; LineCount
        /// carries a marker for pallets with nested pallets.
        /// </summary>
        private void AddItems(List<PalletInfoSet> items)
        {
            if (items.Count > 0)
            {
                foreach (var item in items)
                {
                    var shouldAdd = true;
                    // In Details scope the search text is matched against the pallet type,
                    // otherwise against the pallet ID, with the case as typed.
                    if (!string.IsNullOrEmpty(_searchText))
                    {
                        if (ItemFilterEnum == BindingServiceScopeEnum.Details)
                        {
                            shouldAdd = item.PalletType.ContainsOrStartsWith(_searchText);
                        }
                        else
                        {
                            shouldAdd = item.PalletID.ContainsOrStartsWith(_searchText);
                        }
                    }

                    if (shouldAdd)
                    {
                        _items.Add(new PalletLookupMicro()
                        {
                            PalletID = item.PalletID,
                            Details = $"Type: {item.PalletType}\nTotal Qty: {item.TotalQty.ToString(DeviceSettings.DigitPattern)}{((item.LastReceiptDate.IsNullOrEmpty()) ? "" : $"\nLast Rcpt Date:{item.LastReceiptDate}")}{""}",
                            Index = _items.Count,
                            LineCount = item.HasNestedPallets ? " 〉" : ""
                        });
                    }

                    // _allitems receives every record, matching or not and with no check for
                    // repeats, so ReloadCollection can re-filter the full set.
                    _allitems.Add(new PalletLookupMicro()
                    {
                        PalletID = item.PalletID,
                        Details = $"Type: {item.PalletType}\nTotal Qty: {item.TotalQty.ToString(DeviceSettings.DigitPattern)}{((item.LastReceiptDate.IsNullOrEmpty()) ? "" : $"\nLast Rcpt Date:{item.LastReceiptDate}")}{""}",
                        Index = _allitems.Count,
                        LineCount = item.HasNestedPallets ?" 〉" : ""
                    });
                }
            }
        }

        /// <summary>
        /// Rebuilds _items from _allitems by matching upper-cased text. In Details scope the match
        /// runs over the whole Details text, so it can hit the quantity or receipt date as well as
        /// the type.
        /// </summary>
        private async Task ReloadCollection()
        {
            _items.Clear();

            foreach (var item in _allitems)
            {
                var shouldAdd = true;

                if (!string.IsNullOrEmpty(_searchText))
                {
                    if (ItemFilterEnum == BindingServiceScopeEnum.Details)
                    {
                        shouldAdd = item.Details.ToUpper().ContainsOrStartsWith(_searchText.ToUpper());
                    }
                    else
                    {
                        shouldAdd = item.PalletID.ToUpper().ContainsOrStartsWith(_searchText.ToUpper());
                    }
                }

                if (shouldAdd)
                {
                    // Only PalletID and Details are copied, so LineCount is left at its default on
                    // rebuilt entries, and Index follows the position in the filtered list.
                    _items.Add(new PalletLookupMicro()
                    {
                        PalletID = item.PalletID,
                        Details = item.Details,
                        Index = _items.Count
                    });
                }
            }

            // With no match among the loaded pallets, one more page is requested while pages
            // remain.
            if (_items.Count == 0 && _currentPage < _totalPages)
            {
                LoadNextPage();
            }
        }
    }
}
