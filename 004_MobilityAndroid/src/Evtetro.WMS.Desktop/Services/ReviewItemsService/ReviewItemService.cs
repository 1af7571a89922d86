/*
 * Fetches lists of item lookup records for review screens from a REST service and caches them in
 * static repositories. Each method follows one pattern: a reset empties the cache, a non-empty
 * cache is returned as a copy with no request, and otherwise a URL builder is made from the
 * method's arguments and the current user's ERP code. The JSON response is then deserialized into
 * a lookup, each record gets a new GUID ID, and the records are stored sorted highest key first.
 * GetItemsAsync, GetPalletItemsAsync, GetComponentAsync and GetDisAsmPalletAsync share
 * ReviewItemsRepository.Items, so a call with reset false returns whatever any of them last
 * stored, while bills and containers have their own stores.
 */
using System;
using System.Linq;
using Evtetro.Common;
using RestSharp;
using System.Collections.Generic;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using System.Threading.Tasks;
using RestSharp.Serialization.Json;

namespace Evtetro.WMS.Desktop.Services.ReviewItemsService
{
    /// <summary>
    /// Holds no state of its own; BaseAddress, TIMEOUT_MS and GetResponseAsync come from
    /// RestSharpServiceBase, and all caching lives in the repositories.
    /// </summary>
    public class ReviewItemService : RestSharpServiceBase
    {
        /// <summary>
        /// Returns review items for one order, passing includeLocked and isOMShipping straight to
        /// the URL builder; it is the only method here that also copies the lookup's BooleanValue
        /// into ReviewItemsRepository.HasUDFAliasQty.
        /// </summary>
        public async Task<IList<DelItemLookupFull>> GetItemsAsync(bool reset, string warehouse, ExtensionMethod.TransactionCode code, string orderNo, bool includeLocked = false, bool isOMShipping = false)
        {
            var items = new List<DelItemLookupFull>();

            // On reset the store is pointed at the same empty list that is returned if the fetch
            // fails or yields nothing, so a failed reload leaves an empty cache rather than the
            // old items.
            if (reset)
            {
                ReviewItemsRepository.Items = items;
            }
            // A cache hit returns a new list via ToList, so adding or removing entries in the
            // result does not change the store; the copy keeps the stored, sorted order.
            if (!reset && ReviewItemsRepository.Items.Any())
            {
                return ReviewItemsRepository.Items.ToList();
            }
            var urlBuilder = new ReviewItemUrlBuilder(BaseAddress, warehouse,
                                                    DeviceSettings.CurrentUser.ERPCode,
                                                    code, orderNo, includeLockedItems: includeLocked, isOMShipping: isOMShipping);

            // 50 * 1000 gives 50,000 ms, assigned to the inherited member before the request is
            // sent.
            TIMEOUT_MS = 50 * 1000;
            // Any exception from the request or the deserializer is logged and swallowed, so
            // callers get the list as it stood, normally empty, instead of an error.
            try
            {
                var response = await GetResponseAsync(urlBuilder);

                // Only a completed transport status with a body is parsed; in RestSharp an HTTP
                // error code still counts as Completed, so its body also reaches the deserializer.
                if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
                {
                    var deserializer = new JsonDeserializer();
                    var oLookup = deserializer.Deserialize<Lookup<DelItemLookupFull>>(response);
                    if (oLookup != null)
                    {
                            // Set whenever a lookup is parsed, even when its RecordList is null or
                            // empty.
                            ReviewItemsRepository.HasUDFAliasQty = oLookup.BooleanValue;
                    }
                    if (oLookup != null && oLookup.RecordList != null && oLookup.RecordList.Any())
                    {
                        items = oLookup.RecordList;
                        // Select is lazy, and the ToList forces it to run so that every record's
                        // ID is replaced with a fresh GUID string; the list ToList builds is
                        // discarded, but the records themselves are changed.
                        items.Select(l => { l.ID = Guid.NewGuid().ToString(); return l; }).ToList();

                        if (items.Any())
                        {
                            // The store gets a new list sorted by DetailKey, highest first, so
                            // keys 3, 7, 5 are stored as 7, 5, 3, while this call returns items in
                            // server order; the next call with reset false returns the sorted
                            // copy.
                            ReviewItemsRepository.Items = items.OrderByDescending(l => l.DetailKey).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("ReviewItemService", ex, "@ GetItemsAsync");
            }
            return items;
        }

        /// <summary>
        /// Same flow as GetItemsAsync for pallet items, with requireCountPalletItems passed to the
        /// builder and no update of HasUDFAliasQty.
        /// </summary>
        public async Task<IList<DelItemLookupFull>> GetPalletItemsAsync(bool reset, string warehouse, ExtensionMethod.TransactionCode code, bool requireCountPalletItems)
        {
            var items = new List<DelItemLookupFull>();

            if (reset)
            {
                ReviewItemsRepository.Items = items;
            }
            if (!reset && ReviewItemsRepository.Items.Any())
            {
                return ReviewItemsRepository.Items.ToList();
            }
            var urlBuilder = new ReviewPalletItemUrlBuilder(BaseAddress, warehouse,
                                DeviceSettings.CurrentUser.ERPCode, code, requireCountPalletItems);

            TIMEOUT_MS = 50 * 1000;
            try
            {
                var response = await GetResponseAsync(urlBuilder);

                if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
                {
                    var deserializer = new JsonDeserializer();
                    var oLookup = deserializer.Deserialize<Lookup<DelItemLookupFull>>(response);

                    if (oLookup != null && oLookup.RecordList != null && oLookup.RecordList.Any())
                    {
                        items = oLookup.RecordList;
                        items.Select(l => { l.ID = Guid.NewGuid().ToString(); return l; }).ToList();

                        if (items.Any())
                        {
                            ReviewItemsRepository.Items = items.OrderByDescending(l => l.DetailKey).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("ReviewItemService", ex, "@ GetItemsAsync");
            }
            return items;
        }
        /// <summary>
        /// Same flow, but it reads and writes ReviewBillsRepository, so it neither sees nor
        /// replaces the lists cached by the item methods.
        /// </summary>
        public async Task<IList<DelItemLookupFull>> GetBillsAsync(bool reset, string warehouse, ExtensionMethod.TransactionCode code)
        {
            var items = new List<DelItemLookupFull>();

            if (reset)
            {
                ReviewBillsRepository.Items = items;
            }
            if (!reset && ReviewBillsRepository.Items.Any())
            {
                return ReviewBillsRepository.Items.ToList();
            }
            var urlBuilder = new ReviewBillUrlBuilder(BaseAddress, warehouse,
                                               DeviceSettings.CurrentUser.ERPCode, code);

            TIMEOUT_MS = 50 * 1000;
            try
            {
                var response = await GetResponseAsync(urlBuilder);

                if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
                {
                    var deserializer = new JsonDeserializer();
                    var oLookup = deserializer.Deserialize<Lookup<DelItemLookupFull>>(response);

                    if (oLookup != null && oLookup.RecordList != null && oLookup.RecordList.Any())
                    {
                        items = oLookup.RecordList;
                        items.Select(l => { l.ID = Guid.NewGuid().ToString(); return l; }).ToList();

                        if (items.Any())
                        {
                            ReviewBillsRepository.Items = items.OrderByDescending(l => l.DetailKey).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("ReviewItemService", ex, "@ GetBillsAsync");
            }
            return items;
        }
        /// <summary>
        /// Fetches the components of one bill and revision into the shared ReviewItemsRepository,
        /// replacing the stored item list whenever records come back.
        /// </summary>
        public async Task<IList<DelItemLookupFull>> GetComponentAsync(bool reset, string warehouse, ExtensionMethod.TransactionCode code, string billNo, string revision)
        {
            var items = new List<DelItemLookupFull>();

            if (reset)
            {
                ReviewItemsRepository.Items = items;
            }
            if (!reset && ReviewItemsRepository.Items.Any())
            {
                return ReviewItemsRepository.Items.ToList();
            }
            var urlBuilder = new ReviewComponentUrlBuilder(BaseAddress, warehouse,
                                    DeviceSettings.CurrentUser.ERPCode, code, billNo, revision);

            TIMEOUT_MS = 50 * 1000;
            try
            {
                var response = await GetResponseAsync(urlBuilder);

                if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
                {
                    var deserializer = new JsonDeserializer();
                    var oLookup = deserializer.Deserialize<Lookup<DelItemLookupFull>>(response);

                    if (oLookup != null && oLookup.RecordList != null && oLookup.RecordList.Any())
                    {
                        items = oLookup.RecordList;
                        items.Select(l => { l.ID = Guid.NewGuid().ToString(); return l; }).ToList();

                        if (items.Any())
                        {
                            ReviewItemsRepository.Items = items.OrderByDescending(l => l.DetailKey).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("ReviewItemService", ex, "@ GetComponentsAsync");
            }
            return items;
        }


        /// <summary>
        /// Takes no warehouse; the builder gets only the ERP code and transaction code, and results
        /// go into the shared ReviewItemsRepository.
        /// </summary>
        public async Task<IList<DelItemLookupFull>> GetDisAsmPalletAsync(bool reset, ExtensionMethod.TransactionCode code)
        {
            var items = new List<DelItemLookupFull>();

            if (reset)
            {
                ReviewItemsRepository.Items = items;
            }
            if (!reset && ReviewItemsRepository.Items.Any())
            {
                return ReviewItemsRepository.Items.ToList();
            }
            var urlBuilder = new ReviewDisAsmPaletlUrlBuilder(BaseAddress,
                                                    DeviceSettings.CurrentUser.ERPCode,
                                                    code);

            TIMEOUT_MS = 50 * 1000;
            try
            {
                var response = await GetResponseAsync(urlBuilder);

                if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
                {
                    var deserializer = new JsonDeserializer();
                    var oLookup = deserializer.Deserialize<Lookup<DelItemLookupFull>>(response);

                    if (oLookup != null && oLookup.RecordList != null && oLookup.RecordList.Any())
                    {
                        items = oLookup.RecordList;
                        items.Select(l => { l.ID = Guid.NewGuid().ToString(); return l; }).ToList();

                        if (items.Any())
                        {
                            // Unlike the other methods, this store is sorted by HeaderKey, highest
                            // first.
                            ReviewItemsRepository.Items = items.OrderByDescending(l => l.HeaderKey).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("ReviewItemService", ex, "@GetDisAsmPalletAsync");
            }
            return items;
        }
        /// <summary>
        /// Loads one container's items by containerID and caches them in ReviewContainerRepository,
        /// apart from the item and bill stores.
        /// </summary>
        public async Task<IList<DelItemLookupFull>> GetContainerItemsAsync(bool reset, string containerID)
        {
            var items = new List<DelItemLookupFull>();

            if (reset)
            {
                ReviewContainerRepository.Items = items;
            }
            if (!reset && ReviewContainerRepository.Items.Any())
            {
                return ReviewContainerRepository.Items.ToList();
            }

            var urlBuilder = new ReviewContainerUrlBuilder(BaseAddress,
                                                           containerID,
                                                           DeviceSettings.CurrentUser.ERPCode);

            TIMEOUT_MS = 50 * 1000;
            try
            {
                var response = await GetResponseAsync(urlBuilder);

                if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
                {
                    var deserializer = new JsonDeserializer();
                    var oLookup = deserializer.Deserialize<Lookup<DelItemLookupFull>>(response);

                    if (oLookup != null && oLookup.RecordList != null && oLookup.RecordList.Any())
                    {
                        items = oLookup.RecordList;
                        items.Select(l => { l.ID = Guid.NewGuid().ToString(); return l; }).ToList();

                        if (items.Any())
                        {
                            ReviewContainerRepository.Items = items.OrderByDescending(l => l.DetailKey).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("ReviewItemService", ex, "@ GetContainerItemsAsync");
            }
            return items;
        }
    }
}
