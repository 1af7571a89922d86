/*
 * Pages sales order lookups from SalesOrderService into a searchable list, 50 records per request.
 * ShouldLoadMore asks for another page when the user scrolls near the end of the visible list.
 * LoadQueuedPages then works through the queued page requests, picks the lookup call by
 * transaction code, may keep only orders assigned to the user, and hands each page to AddItems.
 * AddItems stores every record in _allitems and only the search matches in _items.
 * ReloadCollection rebuilds _items from _allitems after the search changes. The paging counters
 * and both lists come from GenericBindingService and carry state between these calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.Common.Exceptions;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Evtetro.WMS.Desktop;

namespace Evtetro.WMS.Desktop.Services
{
    public class SalesOrderBindingService : GenericBindingService<SalesOrderLookup>
    {
        /// <summary>
        /// Handler signature for the notification raised after each fetched page has been added,
        /// unless the service is shutting down.
        /// </summary>
        public delegate void DataPageLoadedEvent();
        public event DataPageLoadedEvent eventDataPageLoaded;

        private readonly SalesOrderService _service = new SalesOrderService();
        private string _shipperId = string.Empty;
        private string _batchNo = string.Empty;
        private bool _multiUser;
        private bool _ignoreSOOnHold;
        private bool _disallowNewSO; 
        private bool _isOMShipping;


        /// <summary>
        /// Only stores the lookup arguments; nothing is fetched until a page is requested.
        /// </summary>
        public SalesOrderBindingService(string filter, ExtensionMethod.TransactionCode code, string warehouses, string batchNo, string shipperId, bool multiUser, bool ignoreSOOnHold = false, bool disallowNewSO = false, bool isOMShipping = false)
        {
            _filter = filter;
            _code = code;
            _warehouses = warehouses;
            _multiUser = multiUser;
            _shipperId = shipperId;
            _batchNo = batchNo;
            _ignoreSOOnHold = ignoreSOOnHold;
            _disallowNewSO = disallowNewSO;
            _isOMShipping = isOMShipping;
        }

        public override async Task ShouldLoadMore(SalesOrderLookup item)
        {
            // Requests more once the item is within half a page of the list end. With PageSize 50
            // the threshold is 25, so item index 80 in a 100-item list (distance 20) triggers a
            // load. The int cast truncates odd halves, so PageSize 15 gives 7.
            if (!IsFinishedLoading && (_items.Count - item.Index < (int)(PageSize * 0.5)))
            {
                LoadNextPage();
            }
        }

        public override async Task LoadQueuedPages()
        {
            try
            {
                // A negative _totalCount means the total is not yet known, so the first fetch may
                // run before _totalPages exists.
                if (_totalCount < 0 || _currentPage < _totalPages)
                {
                    _isLoading = true;
                    // One server page per pass. Passes continue while requests are queued, the
                    // list holds fewer than the total, and there is no shutdown.
                    do {

                        LogWriterClass.WriteLog("SalesOrderBindingService", string.Format("Enter get records currentpage = {0}  total pages = {1}  in queue: {2}", _currentPage, _totalPages, _queuedPages), "");
                        var stopwatch = System.Diagnostics.Stopwatch.StartNew();
                        var result = new Lookup<SOLookup>();
                        if (_code == ExtensionMethod.TransactionCode.Picking)
                        {
                            result = await _service.WavePickSalesOrderLookup(_warehouses, _filter, _currentPage, 50, _ignoreSOOnHold, _disallowNewSO);
                            //after we get the next page itt may not have all entries and framework will think that is all; 
                            if (DeviceSettings.CurrentProfile.HasOptionKey("PCK_SHOW_ONLY_ASSIGNED"))
                            {
                                // Dropping unassigned orders can leave a page short, so the paging
                                // logic below may think the list is complete or incomplete when it
                                // is not.
                                result.RecordList.RemoveAll(o => !o.IsAssignedToUser);
                                // On a short page that reaches the server total, the total shrinks
                                // to the records actually kept so loading stops. With TotalCount
                                // 120 on page 2, 3*50=150>=120; 60 items plus 5 kept gives 65.
                                // result.TotalCount is set too, because the first-page step copies
                                // it into _totalCount.
                                if (result.RecordList.Count < 50 && (_currentPage + 1) * 50 >= result.TotalCount)
                                {
                                    if ((_currentPage == 0 &&  Items.Count + result.RecordList.Count < result.TotalCount) || _currentPage > 0)
                                        _totalCount = result.TotalCount = Items.Count + result.RecordList.Count;      
                                }
                            }
                        }
                        else if (_code == ExtensionMethod.TransactionCode.ConfirmPicks)
                        {
                            // Confirm-picks lookups take no assigned-only filter.
                            result = await _service.ConfirmPickSalesOrderLookup(_warehouses, _filter, _currentPage, 50, _ignoreSOOnHold, _disallowNewSO);
                        }
                        else
                        {
                            result = await _service.SalesOrderLookup(_filter, _currentPage, 50, (int)_code, _warehouses, _batchNo, _shipperId, _multiUser,_isOMShipping);
                            // Same assigned-only trimming and total correction as picking, driven
                            // by the shipping option key.
                            if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_SHOW_ONLY_ASSIGNED"))
                            {
                                result.RecordList.RemoveAll(o => !o.IsAssignedToUser);
                                if (result.RecordList.Count < 50 && (_currentPage + 1) * 50 >= result.TotalCount)
                                {
                                    if ( (_currentPage == 0 && Items.Count + result.RecordList.Count < result.TotalCount) || _currentPage > 0)
                                        _totalCount = result.TotalCount = Items.Count + result.RecordList.Count;
                                }
                            }
                        }

                        stopwatch.Stop();
                        LogWriterClass.WriteLog("SalesOrderBindingService", string.Format("Time to get {0} records {1}", result.RecordList.Count, stopwatch.ElapsedMilliseconds), "");
                        // On shutdown the fetched page is discarded and the counters stay
                        // unchanged.
                        if (ShutDown) return;
                        if (_currentPage == 0)
                        {
                            _totalCount = result.TotalCount;
                            // Ceiling division by the page size: a total of 120 gives (120+49)/50
                            // = 3 pages, and 0 gives 0.
                            _totalPages = (_totalCount + 49) / 50;
                        }
                        _currentPage++;
                        // _queuedPages is only changed under Locker, so concurrent page requests
                        // and this loop see a consistent count.
                        lock (Locker)
                        {
                            _queuedPages--;
                        }

                        // The page is passed through the current search before it reaches the
                        // visible list.
                        if (result.RecordList.Count > 0)
                            AddItems(result.RecordList);

                        LogWriterClass.WriteLog("SalesOrderBindingService", string.Format("Added {0} records, list size ={1} currentpage = {2} sstill queued: {3}", result.RecordList.Count, _items.Count, _currentPage, _queuedPages), "");
                        // Subscribers hear about every page, including one whose records were all
                        // filtered out.
                        if (!ShutDown && eventDataPageLoaded != null)
                            eventDataPageLoaded();
                    } while (_queuedPages > 0 && _items.Count < _totalCount && !ShutDown);
                    _isLoading = false;
                }
            }
            catch (Exception)
            {
                // Any fetch failure ends the loop silently; only the loading flag is cleared.
                _isLoading = false;
            }
                // If the search has hidden everything so far but pages remain, another page is
                // requested so the list does not sit empty with no item to trigger scrolling.
                if (_items.Count == 0  && _currentPage<_totalPages)
                {
                    LoadNextPage();
                }

        }

        /// <summary>
        /// Converts raw lookup records into display items and applies the active search scope to
        /// each one.
        /// </summary>
        private void AddItems(List<SOLookup> items)
        {
            if (items.Count > 0)
            {
                foreach (SOLookup item in items)
                {
                    bool addit = true;
                    if (!String.IsNullOrEmpty(_searchText))
                    {
                        switch (FilterEnum)
                        {
                            case BindingServiceScopeEnum.Details: 
                                // The customer match ignores case, but the ship date text is
                                // compared as is.
                                addit = item.CustomerNo.ToUpper().ContainsOrStartsWith(_searchText.ToUpper()) || item.ShipExpireDate.NullToEmptyString().ContainsOrStartsWith(_searchText);
                                break;
                            case BindingServiceScopeEnum.Optional2: 
                                addit = item.ShipExpireDate.ToString().ContainsOrStartsWith(_searchText);
                                break;
                            case BindingServiceScopeEnum.Optional3:
                                addit = item.WarehouseCode.NullToEmptyString().ToUpper().ContainsOrStartsWith(_searchText.ToUpper());
                                break;
                            default:
                                addit = item.SalesOrderNo.ToUpper().ContainsOrStartsWith(_searchText.ToUpper());
                                break;

                        }
                    }
                    // Index is the position in _items, which is what ShouldLoadMore measures
                    // distance from.
                    if (addit)
                    {
                        // Details reads "Customer: C1\nWarehouse: W1"; a non-empty batch adds
                        // "\nBatch: B1".
                        _items.Add(new SalesOrderLookup() { SalesOrderNo = item.SalesOrderNo, InvoiceNo = item.InvoiceNo, Customer = item.CustomerNo, Details = String.Format("{0}{1}", "Customer: " + item.CustomerNo + "\nWarehouse: " + item.WarehouseCode, item.BatchNo.IsNullOrEmpty() == true ? "" : string.Format("\nBatch: {0}", item.BatchNo)), Ship_Date = item.ShipExpireDate, WarehouseCode = item.WarehouseCode, IsAssignedToUser = item.IsAssignedToUser, Index = _items.Count, BatchNo = item.BatchNo.NullToEmptyString() });
                    }
                    //even the items that were not eligable are added to all items
                    _allitems.Add(new SalesOrderLookup() { SalesOrderNo = item.SalesOrderNo, InvoiceNo = item.InvoiceNo, Customer = item.CustomerNo, Details = String.Format("{0}{1}", "Customer: " + item.CustomerNo + "\nWarehouse: " + item.WarehouseCode, item.BatchNo.IsNullOrEmpty() == true ? "" : string.Format("\nBatch: {0}", item.BatchNo)), Ship_Date = item.ShipExpireDate, WarehouseCode = item.WarehouseCode, IsAssignedToUser = item.IsAssignedToUser, Index = _allitems.Count, BatchNo = item.BatchNo.NullToEmptyString() });
                }
            }
        }
 
        /// <summary>
        /// Re-filters every record loaded so far without going to the server, for example after the
        /// search text or scope changes.
        /// </summary>
        public override async Task ReloadCollection()
        {
            // Cleared first so filtered items are re-indexed from zero.
            _items.Clear();
            foreach (SalesOrderLookup item in _allitems)
            {
                bool addit = true;
                if (!String.IsNullOrEmpty(_searchText))
                {
                    switch (FilterEnum)
                    {
                        case BindingServiceScopeEnum.Optional2: 
                            // Only the search text is upper-cased here, so letters in the date
                            // text must already be upper case to match.
                            addit = item.Ship_Date.NullToEmptyString().ContainsOrStartsWith(_searchText.ToUpper());
                            break;
                        case BindingServiceScopeEnum.Optional3:
                            addit = item.WarehouseCode.NullToEmptyString().ContainsOrStartsWith(_searchText.ToUpper());
                            break;
                        case BindingServiceScopeEnum.Details:
                            // In this scope only the customer is matched here, while AddItems also
                            // tries the ship date.
                            addit = item.Customer.ToUpper().ContainsOrStartsWith(_searchText.ToUpper());
                            break;
                        default:
                            addit = item.SalesOrderNo.ToUpper().ContainsOrStartsWith(_searchText.ToUpper());
                            break;

                    }
                }
                if (addit)
                {
                    // Index is renumbered to the item's new position in the filtered list.
                    _items.Add(new SalesOrderLookup() { SalesOrderNo = item.SalesOrderNo, InvoiceNo = item.InvoiceNo, Details = String.Format("{0}{1}", "Customer: " + item.Customer + "\nWarehouse: " + item.WarehouseCode, item.BatchNo.IsNullOrEmpty() == true ? "" : string.Format("\nBatch: {0}", item.BatchNo)), Customer = item.Customer, Ship_Date = item.Ship_Date, WarehouseCode = item.WarehouseCode, IsAssignedToUser = item.IsAssignedToUser, BatchNo = item.BatchNo.NullToEmptyString(), Index = _items.Count });
                }
            }
            // A search that matches nothing loaded yet pulls the next page instead of leaving an
            // empty list.
            if (_items.Count == 0 && _currentPage < _totalPages)
            {
                LoadNextPage();
            }

        }


    }
}
