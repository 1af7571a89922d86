/*
 * Calls the server's POOrder endpoints and turns their JSON into result objects. One method starts
 * a multi-page load through the inherited paging loop, which delivers results page by page to
 * callbacks. Each other method builds one request address, sets TIMEOUT_MS to 50000, awaits
 * GetResponseAsync with decompression and deserializes the response with RestSharp's
 * JsonDeserializer. Those methods return a default result object unless the call completed with
 * content. The Lookup methods also copy the response error message when deserialization gives
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using RestSharp.Serialization;
using RestSharp.Serialization.Json;
using Evtetro.WMS.Desktop.Utilities;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;

namespace Evtetro.WMS.Desktop.Services
{
    public class PurchaseOrderService : RestSharpPagedService<POLookup>
    {
        public PurchaseOrderService()
        {
        }

        /// <summary>
        /// success runs once per page with that page's records, not the running total, and error
        /// receives the failure of any request. The builder starts at currentPage, and the loop
        /// raises it by one after each full page.
        /// </summary>
        public void StartGetPagePurchaseOrderLookup(Action<List<POLookup>> success, Action<Exception> error, String filter, Int32 currentPage, Int32 pageSize = -1)
        {
            var builder = new PagedPurchaseOrderLoadUrlBuilder(BaseAddress, CompanyCode, filter, currentPage, pageSize);
            LoadAllPages(builder, success, error);
        }

        /// <summary>
        /// Nothing happens per page here, but each page is still added to the state's Items and
        /// handed to success by the base handler.
        /// </summary>
        protected override void ProcItems(IEnumerable<POLookup> items)
        {
        }

        /// <summary>
        /// Returns an empty Lookup when the request does not complete or has no content, and
        /// ErrorDescription then stays unset. It is filled from response.ErrorMessage only when
        /// deserialization yields null.
        /// </summary>
        public async Task<Lookup<BatchNumber>> GetPOBatchNumbersAsync()
        {
            var result = new Lookup<BatchNumber>();
            var builder = new PurchaseOrderBatchNumberListUriBuilder(BaseAddress, CompanyCode);

            // Set before the request so that this call uses 50000, whatever value an earlier call
            // left.
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.AlwaysDecompress);
            // A completed response includes HTTP error statuses, so an error body with content
            // still reaches the deserializer. A transport failure or timeout skips deserialization
            // and returns the default object.
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var tempResult = deserializer.Deserialize<Lookup<BatchNumber>>(response);

                if (tempResult != null)
                { result = tempResult; }
                else
                {
                    // Reached only when content arrived but deserialization gave null.
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike the Lookup methods, a null deserialization result here records no error message,
        /// and the default ResponseSet is returned as is.
        /// </summary>
        public async Task<ResponseSet> ValidatePOBatchNumberAsync(String batchNumber)
        {
            var result = new ResponseSet();
            var builder = new ValidatePOBatchNumberUriBuilder(BaseAddress, CompanyCode, batchNumber);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.AlwaysDecompress);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var tempResult = deserializer.Deserialize<ResponseSet>(response);

                if (tempResult != null)
                { result = tempResult; }
            }

            return result;
        }

        /// <summary>
        /// The purchase order number must be non-blank, which the builder asserts. The builder also
        /// adds the current user's ERP code when it builds the query.
        /// </summary>
        public async Task<Lookup<POInfoSet>> ValidatePurchaseOrder(String purchaseOrderNo)
            {
            var result = new Lookup<POInfoSet>();
            var builder = new ValidatePurchaseOrderUriBuilder(BaseAddress, CompanyCode, purchaseOrderNo);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.AlwaysDecompress);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var tempResult = deserializer.Deserialize<Lookup<POInfoSet>>(response);

                if (tempResult != null)
                { result = tempResult; }
                else
                {
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;
        }

        /// <summary>
        /// Fetches a single page with no looping. filter goes through NullToEmptyString before the
        /// builder sees it, while currentPage and pageSize pass through unchanged.
        /// </summary>
        public async Task<Lookup<POLookup>> PurchaseOrderLookup(String filter, Int32 currentPage, Int32 pageSize)
        {
            var result = new Lookup<POLookup>();
            var builder = new PurchaseOrderLookupUrlBuilder(BaseAddress, CompanyCode, filter.NullToEmptyString(), currentPage, pageSize);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.AlwaysDecompress);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var tempResult = deserializer.Deserialize<Lookup<POLookup>>(response);

                if (tempResult != null)
                { result = tempResult; }
                else
                {
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;
        }

        public async Task<Lookup<POLookup>> PurchaseOrderLookupPaged(String filter, Int32 currentPage, Int32 pageSize)
        {
            var result = new Lookup<POLookup>();
            // The builder reads DeviceSettings.CurrentProfile when it is constructed, so the
            // assigned-orders setting at this moment is fixed into this request.
            UriBuilderBase builder = new PurchaseOrderLookupPagedUrlBuilder(BaseAddress, CompanyCode, filter.NullToEmptyString(), currentPage, pageSize);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.AlwaysDecompress);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var tempResult = deserializer.Deserialize<Lookup<POLookup>>(response);

                if (tempResult != null)
                { result = tempResult; }
                else
                {
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;
        }

        public async Task<Lookup<POLookup>> NISPurchaseOrderLookup(String filter, String asnFilter, Int32 currentPage, Int32 pageSize)
        {
            var result = new Lookup<POLookup>();
            // Both filter and asnFilter go through NullToEmptyString before the builder stores
            // them.
            var builder = new NISPurchaseOrderLookupUrlBuilder(BaseAddress, CompanyCode, filter.NullToEmptyString(), asnFilter.NullToEmptyString(), currentPage, pageSize);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.AlwaysDecompress);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var tempResult = deserializer.Deserialize<Lookup<POLookup>>(response);

                if (tempResult != null)
                { result = tempResult; }
                else
                {
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;
        }

        public async Task<Lookup<POLookup>> PanorPurchaseOrderLookup(String filter, Int32 currentPage, Int32 pageSize, String landedCostNo)
        {
            var result = new Lookup<POLookup>();
            // The builder takes landedCostNo before filter, which is a different order from this
            // method's own parameters.
            var builder = new PanorPurchaseOrderLookupUrlBuilder(BaseAddress, CompanyCode, landedCostNo, filter.NullToEmptyString(), currentPage, pageSize);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.AlwaysDecompress);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var tempResult = deserializer.Deserialize<Lookup<POLookup>>(response);

                if (tempResult != null)
                { result = tempResult; }
                else
                {
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;
        }
    }
}
