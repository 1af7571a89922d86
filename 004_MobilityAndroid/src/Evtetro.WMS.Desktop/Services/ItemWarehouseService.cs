/*
 * Fetches item-warehouse records in three ways: all rows for the company, one item's warehouses,
 * or one warehouse's items. Each fetch builds a URL builder, sets TIMEOUT_MS to 50000, requests a
 * compressed response and deserializes a ResultsSet. When that set holds records, the fetch gives
 * each one a composite ID and hands the list to ItemWarehouseRepository. Only the all-rows fetch
 * checks the repository first. A failed or empty response leaves the repository untouched and
 * returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using RestSharp.Serialization.Json;
using RestSharp;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;

namespace Evtetro.WMS.Desktop.Services {

    public class ItemWarehouseService : RestSharpPagedService<ItemWarehouse> {
        /// <summary>
        /// Passed to ItemsWarehousesUrlBuilder. It starts at DateTime.MinValue, and this class only
        /// ever resets it back to that value.
        /// </summary>
        private DateTime _syncDate = new DateTime();

        /// <summary>
        /// Empty override, because the fetch methods below deserialize and store their results
        /// themselves.
        /// </summary>
        protected override void ProcItems(IEnumerable<ItemWarehouse> items) {
        }
        public async Task<List<ItemWarehouse>> GetItemsWarehousesAsync(bool resetSyncDate = true) {
            var items = new List<ItemWarehouse>();

            // The reset happens before the cache check, so it applies even when the call returns
            // cached rows.
            if (resetSyncDate) {
                _syncDate = new DateTime();
            }

            // Company codes are compared upper-cased, with a null current code treated as empty.
            // Any match returns the cached rows for that company, and no request is made.
            if (ItemWarehouseRepository.Items.Any(i => i.CompanyCode.ToUpper() == DeviceSettings.CurrentCompany.CompanyCode.NullToEmptyString().ToUpper())) {
                return ItemWarehouseRepository.Items.Where(i => i.CompanyCode.ToUpper() == DeviceSettings.CurrentCompany.CompanyCode.NullToEmptyString().ToUpper()).ToList();
            }

            var uri = new ItemsWarehousesUrlBuilder(BaseAddress, CompanyCode, _syncDate);
            TIMEOUT_MS = 50000;


            var response = await GetResponseAsync(uri, CompressionRequestMode.EnableAlways);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null) {
                var results = new JsonDeserializer().Deserialize<ResultsSet<ItemWarehouse>>(response);
                if (results.RecordList.Count > 0) {
                    items = results.RecordList;

                    items
                        .Select(w =>
                        {
                            // Builds a composite key: warehouse WH1, bin A-01, item IT9 and
                            // company C01 give WH1||A-01||IT9||C01. The ToList call is what makes
                            // the deferred Select run this for every record.
                            w.ID = $"{w.WarehouseCode}||{w.BinLocation}||{w.ItemCode}||{w.CompanyCode}";
                            return w;
                        })
                        .ToList();


                    // Replaces the repository's whole list, so the cache check above finds these
                    // rows on the next call.
                    ItemWarehouseRepository.Items = items;
                }
            }

            return items;
        }

        public async Task<List<ItemWarehouse>> GetItemWarehousesAsync(string itemCode) {
            var items = new List<ItemWarehouse>();

            // This fetch has no cache check, so each call goes to the server.
            var uri = new ItemWarehouseUrlBuilder(BaseAddress, CompanyCode, itemCode);
            TIMEOUT_MS = 50000;


            var response = await GetResponseAsync(uri, CompressionRequestMode.EnableAlways);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null) {
                var results = new JsonDeserializer().Deserialize<ResultsSet<ItemWarehouse>>(response);
                if (results.RecordList.Count > 0) {
                    items = results.RecordList;

                    items
                        .Select(w =>
                        {
                            w.ID = $"{w.WarehouseCode}||{w.BinLocation}||{w.ItemCode}||{w.CompanyCode}";
                            return w;
                        })
                        .ToList();

                    // Reached only when at least one record came back; an empty result never
                    // reaches the repository.
                    ItemWarehouseRepository.UpdateItemWarehouses(itemCode, items);
                }
            }

            return items;
        }

        public async Task<List<ItemWarehouse>> GetWarehouseItemsAsync(string warehouseCode) {
            var items = new List<ItemWarehouse>();

            var uri = new WarehouseItemsUrlBuilder(BaseAddress, CompanyCode, warehouseCode);
            TIMEOUT_MS = 50000;


            var response = await GetResponseAsync(uri, CompressionRequestMode.EnableAlways);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null) {
                var results = new JsonDeserializer().Deserialize<ResultsSet<ItemWarehouse>>(response);
                if (results.RecordList.Count > 0) {
                    items = results.RecordList;

                    items
                        .Select(w =>
                        {
                            w.ID = $"{w.WarehouseCode}||{w.BinLocation}||{w.ItemCode}||{w.CompanyCode}";
                            return w;
                        })
                        .ToList();

                    // Like the item fetch, this hands rows to the repository only when the server
                    // returned some.
                    ItemWarehouseRepository.UpdateWarehouseItems(warehouseCode, items);
                }
            }

            return items;
        }


    }
}
