/*
 * Fetches item, item-lookup, freeze-item and alias data from the WMS server and caches much of it
 * in the shared ItemRepository and ItemsAndAliasesRepository stores. Most async methods follow one
 * path: they may answer from the repository cache when it already holds rows for the current
 * company, otherwise they build a URL object, set TIMEOUT_MS, await GetResponseAsync with
 * compression on, deserialize a Lookup or ResultsSet and, if it holds records, store them back in
 * the repository. The Start methods instead hand a URL builder to the inherited LoadAllPages and
 * deliver results through callbacks. DownloadItemsWithAliases bypasses RestSharp, downloads a zip
 * with WebClient and loads one JSON entry from it.
 */
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serialization.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

using ItemWithAliasUriBuilder = global::Desktop.Shared.Services.ItemService.UriBuilder.ItemWithAliasUriBuilder;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// Paged service typed on ItemLookup; its request methods rely on the inherited BaseAddress,
    /// CompanyCode, TIMEOUT_MS, GetResponseAsync and LoadAllPages.
    /// </summary>
    public class ItemsService : RestSharpPagedService<ItemLookup>
    {
        /// <summary>
        /// Sync date sent with the all-items request; within this class it is only ever reset to
        /// the default DateTime value.
        /// </summary>
        private DateTime _syncDate;

        public ItemsService()
        {
        }

        

        /// <summary>
        /// Does not return data: pages are loaded by LoadAllPages and the results or exception are
        /// passed to the callbacks. This overload takes the company from the inherited CompanyCode,
        /// not from DeviceSettings.
        /// </summary>
        public void StartGetAllItemsAsync(DateTime syncDate, Action<List<ItemLookup>> success, Action<Exception> error)
        {
            var urlBuilder = new AllItemsUrlBuilder(this.BaseAddress, this.CompanyCode, syncDate);
            this.LoadAllPages(urlBuilder, success, error);
        }

        /// <summary>
        /// Returns items for the current company, serving from ItemRepository.Items when any cached
        /// item matches and only calling the server otherwise.
        /// </summary>
        public async Task<IList<Item>> GetItemsAsync(bool resetSyncDate)
        {
            var result = new List<Item>();

            if (resetSyncDate)
            {
                // new DateTime() is DateTime.MinValue, so the next request carries the earliest
                // possible sync date.
                _syncDate = new DateTime();
            }

           // Company codes are compared upper-cased, so "abc" and "ABC" match; the current company
           // code goes through NullToEmptyString before ToUpper.
           if(ItemRepository.Items.Any(i => i.CompanyCode.ToUpper() == DeviceSettings.CurrentCompany.CompanyCode.NullToEmptyString().ToUpper()))
            {
               return ItemRepository.Items.Where(i => i.CompanyCode.ToUpper() == DeviceSettings.CurrentCompany.CompanyCode.NullToEmptyString().ToUpper()).ToList(); 
            }

            var url = new AllItemsUrlBuilder(this.BaseAddress, DeviceSettings.CurrentCompany.CompanyCode, _syncDate);
            // 50000 ms is 50 seconds; the value is assigned to the inherited field and stays in
            // effect for later requests on this instance.
            TIMEOUT_MS = 50000;

            var response = await this.GetResponseAsync(url, CompressionRequestMode.On);

            // Any status other than Completed, or a null body, leaves result as the empty list and
            // the cache untouched.
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var responseSet = deserializer.Deserialize<DataAccess.ResultsSet<DataAccess.Item>>(response);

                // An empty record list also returns an empty list and does not overwrite the
                // cached items; deserialization exceptions are not caught here.
                if (responseSet.RecordList.Count > 0)
                {
                    result = responseSet.RecordList;
                    // Replaces the cache, so the next call for the same company is answered from
                    // ItemRepository.Items without a request.
                    ItemRepository.Items = result;
                }
            }

            return result;
        }


        /// <summary>
        /// Starts loading every page of item lookups for one warehouse, using pageSize per request;
        /// results arrive only through the success or error callback.
        /// </summary>
        public void StartGetLookupItemsAsync(string warehouseCode, int pageSize, Action<List<ItemLookup>> success, Action<Exception> error)
        {
            var urlBuilder = new PagedItemLookupUrlBuilder(this.BaseAddress, this.CompanyCode, warehouseCode, "", 0, pageSize, -1, false, "","");
            this.LoadAllPages(urlBuilder, success, error);
        }

        public async Task<List<ItemLookup>> GetItemLookupPaged(string warehouse)
        {
            return new List<ItemLookup>();
        }

        /// <summary>
        /// Fetches one page of lookups for a warehouse and filter, then stamps each record with an
        /// ID, company and warehouse before returning it.
        /// </summary>
        public async Task<List<ItemLookup>> GetItemLookupsAsync(string warehouse, string filter, int currentPage, int PageSize)
        {
            var result = new List<ItemLookup>();
            var url = new PagedItemLookupUrlBuilder(BaseAddress, DeviceSettings.CurrentCompanyCode, warehouse, filter, PageSize, currentPage);
            TIMEOUT_MS = 50000;
            IRestResponse response = await GetResponseAsync(url, CompressionRequestMode.On);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var responseSet = deserializer.Deserialize<DataAccess.Lookup<DataAccess.ItemLookup>>(response);
                if (responseSet.RecordList.Count > 0)
                {
                    result = responseSet.RecordList;
                    // Select is lazy; the trailing ToList forces the lambda to run, which mutates
                    // each ItemLookup in place, and the new list it builds is discarded.
                    result.Select(i =>
                    {
                        // For item "A1", warehouse "W" and company "C" the ID becomes "A1||W||C",
                        // so the same item in two warehouses gets distinct IDs.
                        i.ID = string.Format("{0}||{1}||{2}", i.ItemCode, warehouse, DeviceSettings.CurrentCompanyCode);
                        i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                        i.WarehouseCode = warehouse;
                        return i;
                    }).ToList();

                    // Records which warehouse the lookups came from, which the cache checks in the
                    // warehouse-only overload compare against.
                    ItemRepository.ItemLookupWarehouse = warehouse;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns all lookups for a warehouse, using ItemRepository.ItemLookups only when the
        /// request targets the current warehouse.
        /// </summary>
        public async Task<IList<ItemLookup>> GetItemLookupsAsync(string warehouse)
        {
            var result = new List<ItemLookup>();

            // The cache is eligible only when the upper-cased warehouse equals
            // DeviceSettings.CurrentWarehouseCode and that code equals the repository's last
            // lookup warehouse (null treated through NullToEmptyString).
            if (warehouse.ToUpper() == DeviceSettings.CurrentWarehouseCode && DeviceSettings.CurrentWarehouseCode == ItemRepository.ItemLookupWarehouse.NullToEmptyString())
            {
                if(ItemRepository.ItemLookups.Any(i => i.CompanyCode.ToUpper() == DeviceSettings.CurrentCompany.CompanyCode.NullToEmptyString().ToUpper()))
                {
                    return ItemRepository.ItemLookups.Where(i => i.CompanyCode.ToUpper() == DeviceSettings.CurrentCompany.CompanyCode.NullToEmptyString().ToUpper()).ToList();
                }
            }

            var url = new ItemLookupUrlBuilder(BaseAddress, warehouse);
            TIMEOUT_MS = 50000;

            IRestResponse response = await GetResponseAsync(url, CompressionRequestMode.On);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var responseSet = deserializer.Deserialize<DataAccess.Lookup<DataAccess.ItemLookup>>(response);
                if (responseSet.RecordList.Count > 0)
                {
                    result = responseSet.RecordList;
                    // Same in-place stamping as the paged overload; this method sets
                    // ItemLookupWarehouse but does not write the records into ItemLookups.
                    result.Select(i =>
                    {
                        i.ID = string.Format("{0}||{1}||{2}", i.ItemCode, warehouse, DeviceSettings.CurrentCompanyCode);
                        i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                        i.WarehouseCode = warehouse;
                        return i;
                    }).ToList();

                    ItemRepository.ItemLookupWarehouse = warehouse;
                }
            }

            return result;
        }

        /// <summary>
        /// Loads lookups for a single bin in a warehouse; there is no cache check, so every call
        /// goes to the server.
        /// </summary>
        public async Task<IList<ItemLookup>> GetItemBinLookupsAsync(string warehouse, string binCode)
        {
            var result = new List<ItemLookup>();

            var url = new ItemBinLookupUrlBuilder(BaseAddress, warehouse, binCode);
            TIMEOUT_MS = 50000;

            IRestResponse response = await GetResponseAsync(url, CompressionRequestMode.On);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var responseSet = deserializer.Deserialize<DataAccess.Lookup<DataAccess.ItemLookup>>(response);
                if (responseSet.RecordList.Count > 0)
                {
                    result = responseSet.RecordList;
                    result.Select(i =>
                    {
                        i.ID = string.Format("{0}||{1}||{2}", i.ItemCode, warehouse, DeviceSettings.CurrentCompanyCode);
                        i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                        i.WarehouseCode = warehouse;
                        return i;
                    }).ToList();

                    ItemRepository.ItemLookupWarehouse = warehouse;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns freeze-item lookups for a warehouse, cached in ItemFreezeLookups under the same
        /// warehouse and company conditions as the item lookup overload.
        /// </summary>
        public async Task<IList<DataAccess.ItemLookup>> GetFreezeItemLookupsAsync(string warehouse)
        {
            var result = new List<ItemLookup>();

            if (warehouse.ToUpper() == DeviceSettings.CurrentWarehouseCode && DeviceSettings.CurrentWarehouseCode == ItemRepository.ItemLookupWarehouse.NullToEmptyString())
            {
                if (ItemRepository.ItemFreezeLookups.Any(i => i.CompanyCode.ToUpper() == DeviceSettings.CurrentCompany.CompanyCode.NullToEmptyString().ToUpper()))
                {
                    return ItemRepository.ItemFreezeLookups.Where(i => i.CompanyCode.ToUpper() == DeviceSettings.CurrentCompany.CompanyCode.NullToEmptyString().ToUpper()).ToList();
                }
            }

            var url = new FreezeItemsLookupUrlBuilder(BaseAddress, warehouse);
            TIMEOUT_MS = 50000;

            IRestResponse response = await GetResponseAsync(url, CompressionRequestMode.On);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                // The response holds FreezeItem records, which are converted below into ItemLookup
                // objects.
                var responseSet = deserializer.Deserialize<DataAccess.Lookup<DataAccess.FreezeItem>>(response);

                // Read once so every converted record gets the same company code.
                var companyCode = DeviceSettings.CurrentCompanyCode;
                if (responseSet.RecordList.Count > 0)
                {
                    var freezeItems = responseSet.RecordList;

                    // Freeze lookups use a single pipe and no warehouse in the ID, so item "A1" in
                    // company "C" becomes "A1|C"; WarehouseCode is not set on these records.
                    result = freezeItems.Select(i => new DataAccess.ItemLookup
                    {
                        CompanyCode = companyCode,
                        ItemCode = i.ItemCode,
                        ItemDescription = i.ItemCodeDesc,
                        ID = $"{i.ItemCode}|{companyCode}",
                        Valuation = i.Valuation
                    }).ToList();

                    ItemRepository.ItemLookupWarehouse = warehouse;
                    // Appends to the freeze cache rather than replacing it, so repeated calls can
                    // add rows for the same items.
                    ItemRepository.AddRangeItemFreezeLookups(result);
                }
            }

            return result;
        }

        /// <summary>
        /// Bin-level variant of the freeze lookup; it always calls the server but still appends its
        /// results to the freeze cache.
        /// </summary>
        public async Task<IList<DataAccess.ItemLookup>> GetFreezeItemBinLookupsAsync(string warehouse, string binCode)
        {
            var result = new List<ItemLookup>();

            var url = new FreezeItemBinLookupUrlBuilder(BaseAddress, warehouse, binCode);
            TIMEOUT_MS = 50000;

            IRestResponse response = await GetResponseAsync(url, CompressionRequestMode.On);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var responseSet = deserializer.Deserialize<DataAccess.Lookup<DataAccess.FreezeItem>>(response);

                var companyCode = DeviceSettings.CurrentCompanyCode;
                if (responseSet.RecordList.Count > 0)
                {
                    var freezeItems = responseSet.RecordList;

                    result = freezeItems.Select(i => new DataAccess.ItemLookup
                    {
                        CompanyCode = companyCode,
                        ItemCode = i.ItemCode,
                        ItemDescription = i.ItemCodeDesc,
                        ID = $"{i.ItemCode}|{companyCode}",
                        Valuation = i.Valuation
                    }).ToList();

                    ItemRepository.ItemLookupWarehouse = warehouse;
                    ItemRepository.AddRangeItemFreezeLookups(result);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the compact item list used for alias work, reusing ItemRepository.ItemLookupAll
        /// whenever it has any rows, with no company filter.
        /// </summary>
        public async Task<IList<DataAccess.ItemLookupMicro>> GetItemLookupsForAliasAsync()
        {
            var result = new List<ItemLookupMicro>();

            if (ItemRepository.ItemLookupAll.Any())
            {
                return ItemRepository.ItemLookupAll;
            }

            var url = new ItemLookupForAliasUrlBuilder(BaseAddress);
            TIMEOUT_MS = 50000;

            IRestResponse response = await GetResponseAsync(url, CompressionRequestMode.On);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var responseSet = deserializer.Deserialize<DataAccess.Lookup<DataAccess.ItemLookupMicro>>(response);
                if (responseSet.RecordList.Count > 0)
                {
                    result = responseSet.RecordList;
                    // Caches the list so the next call returns it without a request.
                    ItemRepository.ItemLookupAll = result;
                }
            }

            return result;
        }

        /// <summary>
        /// Asks the server whether an item code is valid for the current company; the whole Lookup
        /// is returned only when it has records, otherwise an empty Lookup.
        /// </summary>
        public async Task<DataAccess.Lookup<ItemInfoSet>> ValidateItemForAlias(string itemCode)
        {
            var result = new Lookup<ItemInfoSet>();

            var url = new ValidateItemForAliasUriBuilder(BaseAddress, DeviceSettings.CurrentCompany.CompanyCode, itemCode);
            TIMEOUT_MS = 50000;
            IRestResponse response = await GetResponseAsync(url, CompressionRequestMode.On);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var responseSet =
                    deserializer.Deserialize<DataAccess.Lookup<DataAccess.ItemInfoSet>>(response);
                if (responseSet.RecordList.Count > 0)
                {
                    result = responseSet;
                }
            }

            return result;
        }

        /// <summary>
        /// Fetches items with their aliases for a sales order and transaction code and adds any
        /// returned rows to the shared alias repository on every call.
        /// </summary>
        public async Task<List<ItemWithAlias>> GetItemsWithAliasAsync(string salesOrder, int tranCode)
        {
            var result = new List<ItemWithAlias>();

           
                var url = new ItemWithAliasUriBuilder(BaseAddress, DeviceSettings.CurrentCompany.CompanyCode, salesOrder, tranCode);
                TIMEOUT_MS = 50000;

                IRestResponse response = await GetResponseAsync(url, CompressionRequestMode.On);

                if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
                {
                    var deserializer = new JsonDeserializer();
                    var responseSet = deserializer.Deserialize<DataAccess.Lookup<ItemWithAlias>>(response);
                    if (responseSet.RecordList.Count > 0)
                    {
                        result = responseSet.RecordList;
                        // AddNewRange is called each time records arrive; nothing here checks for
                        // rows already added by earlier calls.
                        ItemsAndAliasesRepository.Instance.AddNewRange(result);
                    }
                }

            return result;
        }

        /// <summary>
        /// Downloads all items with aliases for a company as a zip file and loads the ItemAlias.txt
        /// entry into ItemsAndAliasesRepository.
        /// </summary>
        public async Task DownloadItemsWithAliases(string companyCode)
        {
            try
            {
                var path = $"https://{DesktopClient.GetStringSetting("Server")}:{DesktopClient.GetStringSetting("Port")}/api/Utilities/GetAllItemsWithAliasZip?companyCode1={companyCode}";
                if (DesktopClient.IsRelayed)
                {
                    // In relayed mode "/api/Utilities/..." becomes
                    // "/api/Relay?path=Utilities/...", routing the call through the relay
                    // endpoint.
                    path = path.Replace("/api/", "/api/Relay?path=");
                }

                Uri uri = new Uri(path);

                using (var web = new WebClient())
                {
                    // Basic authorization value is the UserId, Password and DeviceId settings
                    // joined by colons and Base64-encoded from UTF-8 bytes; a Product header of
                    // "WMS" is sent alongside it.
                    var credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}:{2}", DesktopClient.GetStringSetting("UserId"), DesktopClient.GetStringSetting("Password"), DesktopClient.GetStringSetting("DeviceId"))));
                    web.Headers.Add("Product", "WMS");
                    web.Headers.Add(HttpRequestHeader.Authorization, string.Format("Basic {0}", credentials));

                    var raw = await web.DownloadDataTaskAsync(uri);
                    MemoryStream zipfileStream = new MemoryStream(raw);
                    // Puts the stream position at the start so ZipStorer reads the archive from
                    // its first byte.
                    zipfileStream.Seek(0, SeekOrigin.Begin);

                    using (ZipStorer zip = ZipStorer.Open(zipfileStream, FileAccess.Read))
                    {
                        foreach (ZipStorer.ZipFileEntry entry in zip.ReadCentralDir())
                        {
                            // Path.GetFileName drops any folder prefix, so ItemAlias.txt is
                            // matched wherever it sits inside the archive.
                            string entryFullName = Path.GetFileName(entry.FilenameInZip);

                            if (entryFullName == "ItemAlias.txt")
                            {
                                using (MemoryStream itemsMS = new MemoryStream())
                                {
                                    zip.ExtractFile(entry, itemsMS);
                                    // The entry is expected to be UTF-8 JSON for a list of
                                    // ItemWithAlias.
                                    var items = JsonConvert.DeserializeObject<List<ItemWithAlias>>(Encoding.UTF8.GetString(itemsMS.ToArray()));

                                    ItemsAndAliasesRepository.Instance.AddNewRange(items);
                                    // Stops after the first matching entry, so a second
                                    // ItemAlias.txt in another folder is ignored.
                                    break;
                                }
                            }
                        }

                        // Closes the archive explicitly before the using block disposes it.
                        zip.Close();
                    }

                 }
            }
            catch (Exception ex)
            {
                // Every exception, from download, unzip or JSON, is logged and swallowed, so the
                // caller's task completes normally whether or not data was loaded.
                LogWriterClass.WriteErrorLog("DownloadItemsWithAliases", ex, "None");
            }
        }

       

        protected override void ProcItems(IEnumerable<ItemLookup> items)
        {
        }

        /// <summary>
        /// Looks up an item by device ID for the current company and returns the deserialized
        /// ResponseSet as is, with no record-count check; a failed or empty response yields a new
        /// empty ResponseSet.
        /// </summary>
        public async Task<ResponseSet> GetItemByDeviceID(string deviceID)
        {
            var result = new ResponseSet();

            var url = new GetItemByDeviceIDUriBuilder(BaseAddress, DeviceSettings.CurrentCompany.CompanyCode, deviceID);
            TIMEOUT_MS = 50000;
            IRestResponse response = await GetResponseAsync(url, CompressionRequestMode.On);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var responseSet =
                    deserializer.Deserialize<ResponseSet>(response);
                result = responseSet;
            }

            return result;
        }
    }
}
