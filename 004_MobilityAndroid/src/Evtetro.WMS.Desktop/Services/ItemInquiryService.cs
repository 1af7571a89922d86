/*
 * Fetches item data from the server for inquiry and lookup screens. Each method builds a URL with
 * a builder class, sends it through the inherited GetResponseAsync, and deserializes the JSON body
 * with RestSharp's JsonDeserializer. Inquiry lines are loaded page by page through the inherited
 * LoadAllPages, or in a loop in GetItemInquiryLines. GetItemsInBackground appends those lines to
 * ItemInquiryRepository.Items and uses the IsLoadingItems flag to skip overlapping loads. The
 * lookup methods each make one request for one page and stamp every record with a composite ID and
 * the current company code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Utilities;
using Xamarin.Forms.Internals;

namespace Evtetro.WMS.Desktop.Services
{
    public class ItemInquiryService : RestSharpPagedService<ItemInquiryLine>
    {
        /// <summary>
        /// Set true by both start paths; while it is true, GetItemsInBackground returns at once, so
        /// a second background load cannot overlap a running one.
        /// </summary>
        private bool _isLoadingItems = false;
        /// <summary>
        /// Page size used by StartGetItemsInquiryLinesAsync; the background load instead asks for
        /// everything in one request with -1.
        /// </summary>
        private const int PAGE_SIZE = 500;

        public ItemInquiryService()
        {

        }
        #region properties

        public bool IsLoadingItems
        {
            get { return _isLoadingItems; }
            set { _isLoadingItems = value; }
        }

        #endregion

        /// <summary>
        /// Override of the paging hook that gives every inquiry line a new GUID as its ID. ToList
        /// is required, because Select is lazy and the lambda would never run without it; the list
        /// it builds is discarded.
        /// </summary>
        protected override void ProcItems(IEnumerable<ItemInquiryLine> items)
        {
            items.Select(i =>
            {
                i.ID = Guid.NewGuid().ToString();
                return i;
            }).ToList();
        }

        /// <summary>
        /// Starts a paged load of inquiry lines matching the filters, 500 per request, and hands
        /// the results or the exception to the callbacks through the inherited LoadAllPages.
        /// </summary>
        public void StartGetItemsInquiryLinesAsync(string warehouseCode, string itemCode, string binLocation, string lotSerialNo, Action<List<ItemInquiryLine>> success, Action<Exception> error)
        {
            var build = new ItemInquiryLinesUrlBuilder(BaseAddress,
                CompanyCode, warehouseCode, itemCode, binLocation, lotSerialNo, pageSize: PAGE_SIZE);

            IsLoadingItems = true;
            // The =! assigns the negated Any, so IsLoadingItemInquiry becomes true only when the
            // repository holds no lines yet for this service's company.
            DeviceSettings.IsLoadingItemInquiry =! ItemInquiryRepository.Items.Any(i => i.CompanyCode == CompanyCode);
            LoadAllPages(build, success, error);

        }

        /// <summary>
        /// Overload that passes an empty string for each of the four filters.
        /// </summary>
        public void StartGetItemsInquiryLinesAsync(Action<List<ItemInquiryLine>> success, Action<Exception> error)
        {
            StartGetItemsInquiryLinesAsync("", "", "", "", success, error);
        }

        /// <summary>
        /// Returns one page of item lookups. It uses the freeze-file endpoint when tranCode is
        /// PhysicalCount and the user's profile does not make the freeze file optional, and the
        /// regular paged lookup otherwise.
        /// </summary>
        public async Task<Lookup<ItemLookup>> GetItemLookupsAsync(string warehouse, string filter, int currentPage, int pageSize, int tranCode = -1, string filterField="", bool excludeNegQtyOnHand = false, string binCode = "" , string palletID = "")
        {
            // Starting with an empty list gives callers a non-null RecordList when the request
            // fails or has no body.
            IEnumerable<ItemLookup> resultSet = new List<ItemLookup>();
            Lookup<ItemLookup> result = new Lookup<ItemLookup>
            {
                RecordList = (List<ItemLookup>) resultSet
            };

            bool bUseFreeze = false;
            
            UriBuilderBase build;
            
            if(tranCode == (int)ExtensionMethod.TransactionCode.PhysicalCount && (DeviceSettings.CurrentUser.WMSProfile.AllowPhysicalCountFreezeFileAsOptional == false))
            {
                build = new PagedFreezeItemsLookupUrlBuilder(BaseAddress,
                    DeviceSettings.CurrentCompanyCode, warehouse, filter, filterField, pageSize, currentPage);
                // Records which builder was chosen, so the response below is deserialized with the
                // shape that endpoint returns.
                bUseFreeze = true;
            }
            else
            {
                // Lookup URLs take the company from DeviceSettings.CurrentCompanyCode, whereas the
                // inquiry methods use the inherited CompanyCode.
                build = new PagedItemLookupUrlBuilder(BaseAddress, DeviceSettings.CurrentCompanyCode, warehouse, filter, pageSize, currentPage, tranCode,
                    excludeNegQtyOnHand, binCode,palletID);
            }

            // Sets the inherited TIMEOUT_MS to 50000 before sending; every request method in this
            // class sets the same value.
            TIMEOUT_MS = 50000;
            var resp = await GetResponseAsync(build, CompressionRequestMode.Auto);

            // Only a completed response with a body is deserialized; in every other case the empty
            // result from above is returned.
            if (resp.ResponseStatus == ResponseStatus.Completed && resp.Content != null)
            {
                var des = new RestSharp.Serialization.Json.JsonDeserializer();

                if (bUseFreeze)
                {
                    var fItemLookups = des.Deserialize<ResultsSet<FreezeItem>>(resp);

                    // Freeze items arrive as ResultsSet<FreezeItem> and are mapped onto
                    // ItemLookup, with ItemCodeDesc as the description. The ID set here is
                    // replaced below whenever records exist.
                    result.RecordList = fItemLookups.RecordList.Select(i => new ItemLookup
                        {
                            CompanyCode = i.CompanyCode,
                            ItemCode = i.ItemCode,
                            ItemDescription = i.ItemCodeDesc,
                            ID = $"{i.ItemCode}|{i.CompanyCode}",
                            Valuation = i.Valuation
                        }).ToList();
                    result.TotalCount = fItemLookups.TotalRecords;
                }
                else
                {
                    // The regular endpoint already returns the Lookup shape, which replaces the
                    // empty result.
                    result = des.Deserialize<Lookup<ItemLookup>>(resp);

                    // For inventory receipts, inactive items are removed before the count check,
                    // so a page holding only inactive items comes back empty.
                    if (tranCode == (int)ExtensionMethod.TransactionCode.InventoryReceipts)
                        result.RecordList.RemoveAll(r => r.InactiveItem == true);
                }
               
                if (result.RecordList.Count > 0)
                {
                    resultSet = result.RecordList;

                    // ToList forces the lazy Select to run its lambda on each record. For item
                    // "A1", warehouse "W1" and company "C1", the ID becomes "A1||W1||C1".
                    resultSet.Select(i =>
                    {
                        i.ID = $"{i.ItemCode}||{warehouse}||{DeviceSettings.CurrentCompanyCode}";
                        i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                        i.WarehouseCode = warehouse;
                        return i;
                    }).ToList();

                }
            }

            return result;
        }

        /// <summary>
        /// Collects inquiry lines into one list. With pageSize -1 it sends one request and stops.
        /// Otherwise the server's TotalPages and CurrentPageNumber decide whether another request
        /// is made.
        /// </summary>
        public async Task<Lookup<ItemInquiryLine>> GetItemInquiryLines(string warehouseCode, string itemCode, string binLocation, string lotSerialNo, int currentPage = 0, int pageSize = -1)
        {
            Lookup<ItemInquiryLine> list = new Lookup<ItemInquiryLine>
            {
                RecordList = new List<ItemInquiryLine>()
            };

            // Starting at 1 means a call with currentPage 0 sends at least one request.
            var totalPages = 1;

            while (currentPage < totalPages)
            {
                var build = new ItemInquiryLinesUrlBuilder(BaseAddress,
                    CompanyCode, warehouseCode, itemCode, binLocation, lotSerialNo, currentPage, pageSize);

                TIMEOUT_MS = 50000;
                var resp = await GetResponseAsync(build, CompressionRequestMode.Auto);

                if (resp.ResponseStatus == ResponseStatus.Completed && resp.Content != null)
                {
                    var des = new RestSharp.Serialization.Json.JsonDeserializer();
                    var items = des.Deserialize<ResultsSet<ItemInquiryLine>>(resp);
                    // Overwritten on each completed response, so only the last page's error text
                    // is kept.
                    list.ErrorDescription = items.Status.errorString;

                    if (items.RecordList != null && items.RecordList.Count > 0)
                    {
                        // ToList makes the lazy Select run, so every line gets a fresh GUID before
                        // it is appended.
                        items.RecordList.Select(i =>
                        {
                            i.ID = Guid.NewGuid().ToString();
                            return i;
                        }).ToList();
                        list.RecordList.AddRange(items.RecordList);
                    }
                    // The server's own numbers drive the loop. For example, if it reports
                    // TotalPages 3 and CurrentPageNumber 1, the next pass requests page 1, and the
                    // loop ends once the reported page number reaches 3.
                    if (pageSize > -1)
                    {
                        totalPages = items.TotalPages;
                        currentPage = items.CurrentPageNumber;
                    }
                }

                // Without a page size the server's totals are never read, so currentPage is set to
                // totalPages, still 1, to end the loop after one pass.
                if (pageSize < 0)
                {
                    currentPage = totalPages; //stop when pagesize = -1
                }
            }

            return list;
        }

        /// <summary>
        /// Loads the current warehouse's inquiry lines into the repository in one unpaged request.
        /// It does nothing while a load is running, and skips the load when lines for the current
        /// company and the current warehouse already exist. With showWarning set, any server error
        /// text is shown in a message box before the lines are stored.
        /// </summary>
        public async Task GetItemsInBackground(bool showWarning = false)
        {
            if (IsLoadingItems)
            {
                return;
            }

            // The two Any checks are separate, so the load is skipped when some line has the
            // current company and some line, not necessarily the same one, has the current
            // warehouse.
            if (!ItemInquiryRepository.Items.Any(i => i.CompanyCode == DeviceSettings.CurrentCompanyCode) ||
                !ItemInquiryRepository.Items.Any(i => i.WarehouseCode == DeviceSettings.CurrentWarehouseCode))
            {
                IsLoadingItems = true;
                DeviceSettings.IsLoadingItemInquiry = true;
                // currentPage 0 with pageSize -1 makes GetItemInquiryLines send exactly one
                // request.
                var list = await GetItemInquiryLines(DeviceSettings.CurrentWarehouseCode, "", "", "", currentPage: 0, pageSize: -1);
                if (showWarning && !string.IsNullOrEmpty(list.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Server Message", $"The server returned this message while getting the items:\n{list.ErrorDescription}", false, false);
                }

                // Lines are appended, not merged, so lines loaded earlier for other companies or
                // warehouses stay in the repository.
                ItemInquiryRepository.Items.AddRange(list.RecordList.ToList());
            }

            // Reset on every path through the method, so a later call is free to load again.
            IsLoadingItems = false;
           
           
        }

        /// <summary>
        /// Returns one page of lookups for a job from the SkyLine job issue builder, filtered by
        /// job number, tranMark and filter text.
        /// </summary>
        public async Task<Lookup<ItemLookup>> SkyLineJobIssueGetItemLookupsAsync(string warehouse, string jobNo, string filter, int currentPage, int pageSize, string tranMark)
        {
            IEnumerable<ItemLookup> resultSet = new List<ItemLookup>();
            Lookup<ItemLookup> result = new Lookup<ItemLookup>
            {
                RecordList = (List<ItemLookup>)resultSet
            };

            var build = new SkyLineJobIssuePagedItemLookupUrlBuilder(BaseAddress,
                DeviceSettings.CurrentCompanyCode, warehouse, jobNo, tranMark, filter, pageSize, currentPage);

            TIMEOUT_MS = 50000;
            var resp = await GetResponseAsync(build, CompressionRequestMode.Auto);

            if (resp.ResponseStatus == ResponseStatus.Completed && resp.Content != null)
            {
                var des = new RestSharp.Serialization.Json.JsonDeserializer();
                result = des.Deserialize<Lookup<ItemLookup>>(resp);

                if (result.RecordList.Count > 0)
                {
                    resultSet = result.RecordList;

                    // Under SkyLine2, each record keeps the warehouse the server sent, with null
                    // turned into an empty string, while the ID still uses the requested
                    // warehouse. Otherwise the requested warehouse overwrites the record's own.
                    if (DeviceSettings.HasSkyLine2)
                    {
                        resultSet.Select(i =>
                        {
                            i.ID = $"{i.ItemCode}||{warehouse}||{DeviceSettings.CurrentCompanyCode}";
                            i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                            i.WarehouseCode = i.WarehouseCode.NullToEmptyString();
                            return i;
                        }).ToList();
                    }
                    else

                    {
                        resultSet.Select(i =>
                        {
                            i.ID = $"{i.ItemCode}||{warehouse}||{DeviceSettings.CurrentCompanyCode}";
                            i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                            i.WarehouseCode = warehouse;
                            return i;
                        }).ToList();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns one page through SkyLineTruckLoadPagedItemLookupUrlBuilder, whose path itself
        /// switches on DeviceSettings.HasSkyLine2, and stamps the requested warehouse on every
        /// record.
        /// </summary>
        public async Task<Lookup<ItemLookup>> SkyLineTruckLoadGetItemLookupsAsync(string warehouse, string filter, int currentPage, int pageSize)
        {
            IEnumerable<ItemLookup> resultSet = new List<ItemLookup>();
            Lookup<ItemLookup> result = new Lookup<ItemLookup>
            {
                RecordList = (List<ItemLookup>)resultSet
            };

            var build = new SkyLineTruckLoadPagedItemLookupUrlBuilder(BaseAddress,
                DeviceSettings.CurrentCompanyCode, warehouse, filter, pageSize, currentPage);

            TIMEOUT_MS = 50000;
            var resp = await GetResponseAsync(build, CompressionRequestMode.Auto);

            if (resp.ResponseStatus == ResponseStatus.Completed && resp.Content != null)
            {
                var des = new RestSharp.Serialization.Json.JsonDeserializer();
                result = des.Deserialize<Lookup<ItemLookup>>(resp);

                if (result.RecordList.Count > 0)
                {
                    resultSet = result.RecordList;

                    resultSet.Select(i =>
                    {
                        i.ID = $"{i.ItemCode}||{warehouse}||{DeviceSettings.CurrentCompanyCode}";
                        i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                        i.WarehouseCode = warehouse;
                        return i;
                    }).ToList();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns one page from the SkyLine2 truck load builder, with the same ID, company and
        /// warehouse stamping as the other lookups.
        /// </summary>
        public async Task<Lookup<ItemLookup>> SkyLine2TruckLoadGetItemLookupsAsync(string warehouse, string filter, int currentPage, int pageSize)
        {
            IEnumerable<ItemLookup> resultSet = new List<ItemLookup>();
            Lookup<ItemLookup> result = new Lookup<ItemLookup>
            {
                RecordList = (List<ItemLookup>)resultSet
            };

            var build = new SkyLine2TruckLoadPagedItemLookupUrlBuilder(BaseAddress,
                DeviceSettings.CurrentCompanyCode, warehouse, filter, pageSize, currentPage);

            TIMEOUT_MS = 50000;
            var resp = await GetResponseAsync(build, CompressionRequestMode.Auto);

            if (resp.ResponseStatus == ResponseStatus.Completed && resp.Content != null)
            {
                var des = new RestSharp.Serialization.Json.JsonDeserializer();
                result = des.Deserialize<Lookup<ItemLookup>>(resp);

                if (result.RecordList.Count > 0)
                {
                    resultSet = result.RecordList;

                    resultSet.Select(i =>
                    {
                        i.ID = $"{i.ItemCode}||{warehouse}||{DeviceSettings.CurrentCompanyCode}";
                        i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                        i.WarehouseCode = warehouse;
                        return i;
                    }).ToList();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns one page from the SkyLine2 unload builder. Unlike most lookups here, each record
        /// keeps the warehouse the server sent, and only the ID carries the requested warehouse.
        /// </summary>
        public async Task<Lookup<ItemLookup>> SkyLine2UnloadTruckLoadGetItemLookupsAsync(string warehouse, string filter, int currentPage, int pageSize)
        {
            IEnumerable<ItemLookup> resultSet = new List<ItemLookup>();
            Lookup<ItemLookup> result = new Lookup<ItemLookup>
            {
                RecordList = (List<ItemLookup>)resultSet
            };

            var build = new SkyLine2UnloadTruckLoadPagedItemLookupUrlBuilder(BaseAddress,
                DeviceSettings.CurrentCompanyCode, warehouse, filter, pageSize, currentPage);

            TIMEOUT_MS = 50000;
            var resp = await GetResponseAsync(build, CompressionRequestMode.Auto);

            if (resp.ResponseStatus == ResponseStatus.Completed && resp.Content != null)
            {
                var des = new RestSharp.Serialization.Json.JsonDeserializer();
                result = des.Deserialize<Lookup<ItemLookup>>(resp);

                if (result.RecordList.Count > 0)
                {
                    resultSet = result.RecordList;

                    resultSet.Select(i =>
                    {
                        i.ID = $"{i.ItemCode}||{warehouse}||{DeviceSettings.CurrentCompanyCode}";
                        i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                        i.WarehouseCode = i.WarehouseCode;
                        return i;
                    }).ToList();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns one page from the SkyLine unload truck builder, built only from warehouse,
        /// filter and page values, and stamps ID, company and requested warehouse as the other
        /// lookups do.
        /// </summary>
        public async Task<Lookup<ItemLookup>> SkyLineUnloadTruck_GetItemLookupsAsync(string warehouse, string filter, int currentPage, int pageSize, int tranCode = -1, string filterField = "", bool excludeNegQtyOnHand = false, string binCode = "")
        {
            IEnumerable<ItemLookup> resultSet = new List<ItemLookup>();
            Lookup<ItemLookup> result = new Lookup<ItemLookup>
            {
                RecordList = (List<ItemLookup>)resultSet
            };

            UriBuilderBase build;

            build = new SkyLineUnloadTruck_PagedItemLookupUrlBuilder(BaseAddress, DeviceSettings.CurrentCompanyCode, warehouse, filter, pageSize, currentPage);

            TIMEOUT_MS = 50000;
            var resp = await GetResponseAsync(build, CompressionRequestMode.Auto);

            if (resp.ResponseStatus == ResponseStatus.Completed && resp.Content != null)
            {
                var des = new RestSharp.Serialization.Json.JsonDeserializer();

                result = des.Deserialize<Lookup<ItemLookup>>(resp);

                if (result.RecordList.Count > 0)
                {
                    resultSet = result.RecordList;

                    resultSet.Select(i =>
                    {
                        i.ID = $"{i.ItemCode}||{warehouse}||{DeviceSettings.CurrentCompanyCode}";
                        i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                        i.WarehouseCode = warehouse;
                        return i;
                    }).ToList();
                }
            }

            return result;
        }
    }
}
