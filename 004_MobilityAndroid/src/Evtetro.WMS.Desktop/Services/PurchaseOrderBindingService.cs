/*
 * Fetches purchase order lookups from PurchaseOrderService fifty records at a time and turns them
 * into PurchaseOrderLookup items for a bound list. LoadQueuedPages works through queued page
 * requests in a loop, updating _currentPage, _totalPages and _totalCount, and hands each page to
 * AddItems. AddItems keeps two lists: _allitems holds every fetched record, and _items holds only
 * the records that match the current search text and scope. ReloadCollection rebuilds _items from
 * _allitems.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;

namespace Evtetro.WMS.Desktop.Services {
  public class PurchaseOrderBindingService : GenericBindingService<PurchaseOrderLookup> {
    private readonly PurchaseOrderService _service = new PurchaseOrderService();

    public delegate void DataPageLoadedEvent();

    /// <summary>
    /// Raised after each page is added, unless the service is shutting down.
    /// </summary>
    public event DataPageLoadedEvent eventDataPageLoaded;

    public PurchaseOrderBindingService(string filter) { _filter = filter; }

    public override async Task ShouldLoadMore(PurchaseOrderLookup item) {
      if (IsFinishedLoading) return;

      // Requests the next page once fewer than half a page remains after the given item. For
      // example, with PageSize 50 and 100 items, an item with Index 80 leaves 20, which is under
      // 25, so a load starts.
      if (_items.Count - item.Index < (int)(PageSize * .5)) LoadNextPage();
    }

    public override async Task LoadQueuedPages() {
      try
      {
        // Loads when the total is still unknown (negative) or when pages remain.
        if (_totalCount < 0 || _currentPage < _totalPages)
        {
          _isLoading = true;

          do
          {
            LogWriterClass.WriteLog("PurchaseOrderBindingService", $"Enter get records currentpage = {_currentPage}  total pages = {_totalPages}  in queue: {_queuedPages}", "");
            var stopwatch = Stopwatch.StartNew();

            var returnValue = await _service.PurchaseOrderLookupPaged(_filter, _currentPage, 50);

            stopwatch.Stop();
            // With this option, unassigned records are dropped. On the last page (a short page
            // whose end reaches TotalCount), the total becomes the count actually kept so the loop
            // can finish. Example: TotalCount 120, 90 items kept so far, page 2 keeps 15 of 20, so
            // the total becomes 105. On page 0 the total is only lowered.
            if (DeviceSettings.CurrentProfile.HasOptionKey("REC_SHOW_ONLY_ASSIGNED"))
            {
              returnValue.RecordList.RemoveAll(o => !o.IsAssignedToUser);
              if (returnValue.RecordList.Count < 50 && (_currentPage + 1) * 50 >= returnValue.TotalCount)
                if ((_currentPage == 0 && Items.Count + returnValue.RecordList.Count < returnValue.TotalCount)
                  || _currentPage > 0)
                  _totalCount = returnValue.TotalCount = Items.Count + returnValue.RecordList.Count;

            }


            LogWriterClass.WriteLog("PurchaseOrderBindingService", $"Time to get {returnValue.RecordList.Count} records {stopwatch.ElapsedMilliseconds}", "");

            if (ShutDown) return;
            // The total is read from the first page only, and is already reduced if the filter
            // above applied. Pages use ceiling division: 120 gives (120+49)/50 = 3.
            if (_currentPage == 0)
            {
              _totalCount = returnValue.TotalCount;
              _totalPages = (_totalCount +50 -1)/ 50;
            }
            _currentPage++;
            // _queuedPages is shared state, so it is decremented under Locker.
            lock (Locker)
            {
              _queuedPages--;
            }
            if (returnValue.RecordList.Count > 0) AddItems(returnValue.RecordList);
            LogWriterClass.WriteLog("PurchaseOrderBindingService",
              $"Added {returnValue.RecordList.Count} records, list size ={_items.Count} currentpage = {_currentPage} sstill queued: {_queuedPages}", "");
            if (!ShutDown && eventDataPageLoaded != null) eventDataPageLoaded();
          } while (_queuedPages > 0 && _items.Count < _totalCount &&
                   !ShutDown);
          _isLoading = false;
        }
      } catch (Exception) { _isLoading = false; }

      // If the filtering left the list empty but pages remain, another page is requested so the
      // list does not stay blank.
      if (_items.Count == 0 && _currentPage < _totalPages) LoadNextPage();
    }

    /// <summary>
    /// Each record is tested against _searchText in the chosen scope. A match is added to _items
    /// unless that order number is already there. Every record, matching or not, goes into
    /// _allitems, also without duplicate order numbers, so a later search can filter it again.
    /// </summary>
    private void AddItems(List<POLookup> items)
    {
      if (items.Count > 0)
        foreach (var item in items) {

          var isInList = true;
          if (!string.IsNullOrEmpty(_searchText))
            switch (FilterEnum) {
              case BindingServiceScopeEnum.Details:
                // Only the vendor number is upper-cased on both sides. The purchase name is
                // compared as given.
                isInList = item.VendorNo.ToUpper().ContainsOrStartsWith(_searchText.ToUpper())
                           || item.PurchaseName.NullToEmptyString().ContainsOrStartsWith(_searchText);
                break;
              case BindingServiceScopeEnum.Optional2:
                isInList = item.PurchaseOrderDate.ToString().ContainsOrStartsWith(_searchText);
                break;
              case BindingServiceScopeEnum.Optional3:
                isInList = item.WarehouseCode.NullToEmptyString().ToUpper().ContainsOrStartsWith(_searchText.ToUpper());
                break;
              default:
                isInList = item.PurchaseOrderNo.ToUpper().ContainsOrStartsWith(_searchText.ToUpper());
                break;
            }

          if (isInList) {
            var customerItem = new PurchaseOrderLookup {
              Order = item.PurchaseOrderNo,
              Date = item.PurchaseOrderDate,
              IsAssignedToUser = item.IsAssignedToUser,
              WarehouseCode = item.WarehouseCode,
              Details = $"Warehouse: {item.WarehouseCode}\n  {item.VendorNo.NullToEmptyString()}\n {item.PurchaseName.NullToEmptyString()}",
              Index = _items.Count
            };
            if (!_items.ToList().Any(o => o.Order == item.PurchaseOrderNo))
              _items.Add(customerItem);
          }

          if (!_allitems.Any(o => o.Order == item.PurchaseOrderNo))
            _allitems.Add(new PurchaseOrderLookup {
              Order = item.PurchaseOrderNo,
              Date = item.PurchaseOrderDate,
              IsAssignedToUser = item.IsAssignedToUser,
              WarehouseCode = item.WarehouseCode,
              Details =   $"Warehouse: {item.WarehouseCode}\n  {item.VendorNo.NullToEmptyString()}\n {item.PurchaseName.NullToEmptyString()}",
              Index = _allitems.Count
            });
        }
    }

    /// <summary>
    /// Rebuilds _items from _allitems with the current search. Index is renumbered from zero. Here
    /// the Details scope searches the combined Details text (warehouse, vendor and name).
    /// </summary>
    public override async Task ReloadCollection() {

      _items.Clear();

      await Task.Delay(100);
      foreach (var item in _allitems) {

        var isInList = true;
        if (!string.IsNullOrEmpty(_searchText))
          switch (FilterEnum) {
                case BindingServiceScopeEnum.Optional2:
                    isInList = item.Date.NullToEmptyString().ContainsOrStartsWith(_searchText.ToUpper());
                    break;
                case BindingServiceScopeEnum.Optional3:
                    isInList = item.WarehouseCode.NullToEmptyString().ContainsOrStartsWith(_searchText.ToUpper());
                    break;
                case BindingServiceScopeEnum.Details:
                    isInList = item.Details.ToUpper().ContainsOrStartsWith(_searchText.ToUpper());
                    break;
              default:
                    isInList = item.Order.ToUpper().ContainsOrStartsWith(_searchText.ToUpper());
                    break;
            }

        if (isInList)
          _items.Add(new PurchaseOrderLookup {
            Order = item.Order,
            Date = item.Date,
            Details = item.Details,
            IsAssignedToUser = item.IsAssignedToUser,
            Index = _items.Count
          });
      }

      // Same as after paging: an empty result with pages remaining fetches more.
      if (_items.Count == 0 && _currentPage < _totalPages) LoadNextPage();
    }
  }
}
