/*
 * Talks to the warehouse web API for sales-order work: it looks up orders, batches, invoices and
 * bin allocations, and it validates order and batch numbers. SalesOrderService picks a URI builder
 * for each call, sets the timeout value to 50000, requests the response with compression always
 * on, and deserializes the JSON into a ResponseSet or a Lookup wrapper. Each builder class below
 * holds the company code and query values and sets its API path. Some builders switch that path by
 * device settings, such as the flag-zone or enterprise setup. The paged lookup goes through the
 * base class's LoadAllPages with success and error callbacks, while the async methods return one
 * deserialized result.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Utilities;
using XLabs.Ioc;
using System.Collections.Specialized;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using RestSharp;
using Newtonsoft.Json.Linq;
using System.Linq;
using Download = Evtetro.WMS.Desktop.Services.Download;


namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// Inherits paged loading of SOLookup rows and adds one-shot async calls. Every builder it
    /// creates asserts that the company code is not blank, so CompanyCode must be set to a real
    /// value before any method here runs.
    /// </summary>
    public class SalesOrderService : RestSharpPagedService<SOLookup>
    {
        /// <summary>
        /// Adds no state of its own; BaseAddress, CompanyCode and the timeout value all come from
        /// the base service.
        /// </summary>
        public SalesOrderService()
            : base()
        {

        }

        /// <summary>
        /// Chooses a paged URI builder by transaction code, then loads every page through
        /// LoadAllPages, which reports through the success and error callbacks instead of a return
        /// value. Directed shipping, picking and confirm-picks each get their own builder. Any
        /// other tranCode falls back to the generic sales-order builder, which is the only one
        /// given both tranCode and the warehouse list. Example: a tranCode equal to Picking builds
        /// a wave-pick lookup from the warehouses string and both hold/new-order flags.
        /// </summary>
        public void StartGetPageSalesOrderLookup(
            Action<List<SOLookup>> success,
            Action<Exception> error,
            string filter,
            int currentPage,
            int pageSize,
            int tranCode,
            string warehouses
            , ExtensionMethod.EnterpriseLookupMode enterpriseMode
            , bool ignoreSOOnHold
            , bool disallowNewSO)
        {
            PagedUriBuilder urlBilder;
            // Each code maps to exactly one builder. ignoreSOOnHold and disallowNewSO reach only
            // the picking and confirm-picks builders; the shipping and default builders do not
            // receive them.
            if (tranCode == (int)ExtensionMethod.TransactionCode.DirectedShipping)
                urlBilder = new PagedShipSalesOrderLookupUrlBuilder(BaseAddress, CompanyCode, filter, currentPage, pageSize);
            else if (tranCode == (int)ExtensionMethod.TransactionCode.Picking)
                urlBilder = new PagedWavePickSalesOrderLookupUrlBuilder(BaseAddress, CompanyCode, warehouses, filter, currentPage, pageSize, ignoreSOOnHold, disallowNewSO);
            else if (tranCode == (int)ExtensionMethod.TransactionCode.ConfirmPicks)
                urlBilder = new PagedConfirmPickSalesOrderLookupUrlBuilder(BaseAddress, CompanyCode, warehouses, filter, currentPage, pageSize, ignoreSOOnHold, disallowNewSO);
            else
                urlBilder = new PagedSalesOrderLoadUrlBuilder(BaseAddress, CompanyCode, filter, currentPage, pageSize, tranCode, warehouses);

            // Results reach the caller only through the success and error delegates handed to
            // LoadAllPages here.
            LoadAllPages(urlBilder, success, error);
        }

        /// <summary>
        /// Per-page hook from the base class. Its body is empty, so this service does nothing extra
        /// with each page's items.
        /// </summary>
        protected override void ProcItems(IEnumerable<SOLookup> items)
        {
            
        }

        /// <summary>
        /// Asks the server whether a sales-order batch number is valid. A completed response with
        /// content is deserialized into the result. Any other status, or a null deserialization,
        /// leaves the caller with a new empty ResponseSet and no error text, so a failed call and a
        /// blank answer look the same.
        /// </summary>
        public async Task<ResponseSet> ValidateSOBatchNumberAsync(string batchNumber)
        {
            // Default returned when the request does not complete or its body yields nothing.
            ResponseSet result = new ResponseSet();

            ValidateSOBatchNumberUriBuilder builder =
                new ValidateSOBatchNumberUriBuilder(BaseAddress, CompanyCode, batchNumber);

            // Sets the timeout value to 50000 before the request. This is an assignment on the
            // service, not a per-request option, so the value stays in effect after this method
            // returns.
            TIMEOUT_MS = 50000;
            // Compression is always requested for these calls, and the same helper serves every
            // method in this class.
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            // Only a completed request that carries content is deserialized; timeouts, transport
            // errors and missing bodies fall through to the default result.
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                // A fresh RestSharp JsonDeserializer is created on each call and reads the
                // response content as a ResponseSet.
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<ResponseSet>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
            }

            return result;

        }

        //Invoicing
        public async Task<ResponseSet> ValidateInvoicingBatchNumberAsync(string batchNumber)
        {
            // Same flow as the sales-order batch check, but through the invoice batch builder. A
            // failed or empty response again yields an empty ResponseSet without error text.
            ResponseSet result = new ResponseSet();

            ValidateInvoiceBatchNumberUriBuilder builder =
                new ValidateInvoiceBatchNumberUriBuilder(BaseAddress, CompanyCode, batchNumber);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<ResponseSet>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }                
            }

            return result;

        }

        /// <summary>
        /// Validates a directed-ship batch number using the same request and fallback pattern as
        /// the other batch checks.
        /// </summary>
        public async Task<ResponseSet> ValidateDirectShipBatchAsync(string batchNumber)
        {
            ResponseSet result = new ResponseSet();

            ValidateDirectShipBatchNumberUriBuilder builder =
                new ValidateDirectShipBatchNumberUriBuilder(BaseAddress, CompanyCode, batchNumber);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<ResponseSet>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
            }

            return result;

        }

        /// <summary>
        /// Validates one sales order for a transaction code, with an optional OM shipping mode.
        /// Unlike the batch checks, a completed response whose body deserializes to null gives a
        /// Lookup whose ErrorDescription holds RestSharp's ErrorMessage. A response that did not
        /// complete still returns the empty Lookup built at the start, with no error text.
        /// </summary>
        public async Task<Lookup<SOInfoSet>> ValidateSalesOrder(string salesOrderNo, int tranCode, bool isOMShipping = false)
        {

            // Returned unchanged when the status is not Completed or the content is null.
            Lookup<SOInfoSet> result = new Lookup<SOInfoSet>();

            ValidateSalesOrderUriBuilder builder =
                new ValidateSalesOrderUriBuilder(BaseAddress, CompanyCode, salesOrderNo, tranCode, isOMShipping);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<SOInfoSet>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    // Swaps in a new Lookup before setting the error, so no partial data
                    // accompanies ErrorDescription. ErrorMessage may itself be empty when the
                    // transport step succeeded.
                    result = new Lookup<SOInfoSet>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }

        /// <summary>
        /// Variant of ValidateSalesOrder that sends a staging bin instead of the OM shipping flag,
        /// through DranerenValidateSalesOrderUriBuilder. It handles errors the same way
        /// ValidateSalesOrder does.
        /// </summary>
        public async Task<Lookup<SOInfoSet>> DranerenValidateSalesOrder(string salesOrderNo, int tranCode, string stagingBin)
        {

            Lookup<SOInfoSet> result = new Lookup<SOInfoSet>();

            DranerenValidateSalesOrderUriBuilder builder =
                new DranerenValidateSalesOrderUriBuilder(BaseAddress, CompanyCode, salesOrderNo, tranCode, stagingBin);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<SOInfoSet>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<SOInfoSet>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }

        /// <summary>
        /// Validates an order against a shipper ID and batch number rather than a transaction code.
        /// The result handling matches the other Lookup&lt;SOInfoSet&gt; calls.
        /// </summary>
        public async Task<Lookup<SOInfoSet>> CPM_ValidateSalesOrder(string salesOrderNo, string shipperID, string batchNo)
        {

            Lookup<SOInfoSet> result = new Lookup<SOInfoSet>();

            CPM_ValidateSalesOrderUriBuilder builder =
                new CPM_ValidateSalesOrderUriBuilder(BaseAddress, CompanyCode, salesOrderNo, shipperID, batchNo);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<SOInfoSet>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<SOInfoSet>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }

        /// <summary>
        /// Fetches the shipping batch list; only the company code goes into the builder. A
        /// non-completed call returns an empty Lookup, and a null deserialization sets
        /// ErrorDescription.
        /// </summary>
        public async Task<Lookup<BatchNumber>> GetShippingBatchNumbersAsync()
        {

            Lookup<BatchNumber> result = new Lookup<BatchNumber>();

            ShippingBatchNumberListUriBuilder builder =
                new ShippingBatchNumberListUriBuilder(BaseAddress, CompanyCode);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<BatchNumber>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<BatchNumber>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }
        /// <summary>
        /// Same as the shipping batch list, but through the directed-shipping batch builder.
        /// </summary>
        public async Task<Lookup<BatchNumber>> GetDirectedShippingBatchNumbersAsync()
        {

            Lookup<BatchNumber> result = new Lookup<BatchNumber>();

            DirectedShippingBatchNumberListUriBuilder builder =
                new DirectedShippingBatchNumberListUriBuilder(BaseAddress, CompanyCode);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<BatchNumber>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<BatchNumber>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }


        /// <summary>
        /// Fetches invoicing batches through InvoicingBatchNumberUriBuilder, which sends only
        /// companyCode to api/Invoicing/BatchLookup.
        /// </summary>
        public async Task<Lookup<BatchNumber>> GetInvoicingBatchNumbersAsync()
        {

            Lookup<BatchNumber> result = new Lookup<BatchNumber>();

            InvoicingBatchNumberUriBuilder builder =
                new InvoicingBatchNumberUriBuilder(BaseAddress, CompanyCode);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<BatchNumber>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<BatchNumber>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }


        /// <summary>
        /// Fetches a single page of orders rather than all pages. The builder takes tranCode before
        /// currentPage and pageSize, the reverse of this method's order, so any change to either
        /// signature must keep the arguments aligned. multiUser, batchNo, shipperId and
        /// isOMShipping pass straight through.
        /// </summary>
        public async Task<Lookup<SOLookup>> SalesOrderLookup(string filter, int currentPage, int pageSize, int tranCode, string warehouses, string batchNo
            , string shipperId, bool multiUser, bool isOMShipping = false)
        {
            Lookup<SOLookup> result = new Lookup<SOLookup>();

            // Calling the extension method on a null filter does not throw at the call itself,
            // because C# extension methods receive null as their first argument.
            SalesOrderLookupUrlBuilder builder =
                new SalesOrderLookupUrlBuilder(BaseAddress, CompanyCode, filter.NullToEmptyString(),
                tranCode, currentPage, pageSize, warehouses, multiUser, batchNo, shipperId,isOMShipping);


            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<SOLookup>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<SOLookup>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }

        /// <summary>
        /// Single-page lookup for shipping. Only the filter and the paging values reach
        /// ShipSalesOrderLookupUrlBuilder.
        /// </summary>
        public async Task<Lookup<SOLookup>> ShipSalesOrderLookup(string filter, int currentPage, int pageSize)
        {
            Lookup<SOLookup> result = new Lookup<SOLookup>();

            ShipSalesOrderLookupUrlBuilder builder =
                new ShipSalesOrderLookupUrlBuilder(BaseAddress, CompanyCode, filter.NullToEmptyString(),
                currentPage, pageSize);


            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<SOLookup>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<SOLookup>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }

        /// <summary>
        /// Uses the non-paged wave-pick builder, whose path moves to the enterprise endpoint when
        /// the device setup is enterprise. warehouseCode is passed as given, while
        /// ConfirmPickSalesOrderLookup normalizes it first.
        /// </summary>
        public async Task<Lookup<SOLookup>> WavePickSalesOrderLookup(string warehouseCode, string filter, int currentPage, int pageSize 
            , bool ignoreSOOnHold, bool disallowNewSO)
        {
            Lookup<SOLookup> result = new Lookup<SOLookup>();

            WavePickSalesOrderLookupUrlBuilder builder =
                new WavePickSalesOrderLookupUrlBuilder(BaseAddress, CompanyCode, warehouseCode, filter.NullToEmptyString(), currentPage, pageSize, ignoreSOOnHold, disallowNewSO);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<SOLookup>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<SOLookup>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }

        /// <summary>
        /// Reuses the paged confirm-pick builder but sends one request for the given page instead
        /// of loading all pages. Both warehouseCode and filter go through NullToEmptyString first.
        /// </summary>
        public async Task<Lookup<SOLookup>> ConfirmPickSalesOrderLookup(string warehouseCode, string filter, int currentPage, int pageSize
            , bool ignoreSOOnHold, bool disallowNewSO)
        {
            Lookup<SOLookup> result = new Lookup<SOLookup>();

            PagedConfirmPickSalesOrderLookupUrlBuilder builder =
                new PagedConfirmPickSalesOrderLookupUrlBuilder(BaseAddress, CompanyCode, warehouseCode.NullToEmptyString(), filter.NullToEmptyString(), currentPage, pageSize
                , ignoreSOOnHold, disallowNewSO);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<SOLookup>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<SOLookup>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }

        /// <summary>
        /// Returns bin allocations for an item; lotSerNo defaults to an empty string. The builder
        /// asserts that companyCode and itemCode are present, and it picks the flag-zone endpoint
        /// when the device setting has it.
        /// </summary>
        public async Task<Lookup<BinQtyAllocated>> BinLookup(string warehouseCode, string itemCode, string salesOrderNo, int tranCode, string lotSerNo = "")
        {
            Lookup<BinQtyAllocated> result = new Lookup<BinQtyAllocated>();

            BinLookupUrlBuilder builder =
                new BinLookupUrlBuilder(BaseAddress, CompanyCode, warehouseCode, itemCode, salesOrderNo, tranCode, lotSerNo);

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<BinQtyAllocated>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<BinQtyAllocated>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }

        /// <summary>
        /// Looks up invoices for a warehouse. The warehouse code is normalized here because the
        /// builder stores it without any check.
        /// </summary>
        public async Task<Lookup<SOLookup>> InvoiceLookup(string warehouseCode)
        {
            Lookup<SOLookup> result = new Lookup<SOLookup>();

            InvoicePickInvoiceLookupUrlBuilder builder =
                new InvoicePickInvoiceLookupUrlBuilder(BaseAddress, CompanyCode, warehouseCode.NullToEmptyString());

            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder, CompressionRequestMode.Always);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var dataSet = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<Lookup<SOLookup>>(response);
                if (dataSet != null)
                {
                    result = dataSet;
                }
                else
                {
                    result = new Lookup<SOLookup>();
                    result.ErrorDescription = response.ErrorMessage;
                }
            }

            return result;

        }

    }

    /// <summary>
    /// Builds the bin lookup query. Both the path and whether lotSerNo is sent depend on
    /// DeviceSettings.HasFlagZone: the constructor reads it for the path, and GetParameters reads
    /// it again for the query.
    /// </summary>
    public class BinLookupUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/SalesOrderCommon/BinLookup";
        private readonly string _companyCode;
        private readonly string _itemCode;
        private readonly string _warehouseCode;
        private readonly string _salesOrderNo;
        private readonly int _tranCode;
        private readonly string _lotSerNo;

        public BinLookupUrlBuilder(string webAddres, string companyCode, string warehouseCode, string itemCode, string salesOrderNo, int tranCode, string lotSerNo = "") : base(webAddres)
        {
            // companyCode must not be blank. itemCode is checked only with IsNullOrEmpty, so an
            // all-whitespace item code passes.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrEmpty(itemCode));

            _companyCode = companyCode;
            _itemCode = itemCode;
            _warehouseCode = warehouseCode;
            _salesOrderNo = salesOrderNo;
            _tranCode = tranCode;
            // Stored through NullToEmptyString, and GetParameters adds it to the query with no
            // further check.
            _lotSerNo = lotSerNo.NullToEmptyString();


            _path = PATH;

            // Flag-zone devices use a separate endpoint; the same setting also drops lotSerNo from
            // the query below.
            if (DeviceSettings.HasFlagZone)
                _path = "api/SalesOrderCommon/FlagZoneBinLookup";
        }


        protected override NameValueCollection GetParameters()
        {
            NameValueCollection qs = new NameValueCollection();
            qs.Add("companyCode", _companyCode);
            qs.Add("warehouseCode", _warehouseCode);
            qs.Add("itemCode", _itemCode);
            // tranCode is added only when ConnectItVersion() returns more than 17.0306. Example:
            // 17.0401 sends it, while exactly 17.0306 or anything lower leaves the key out.
            if (DesktopClient.ConnectItVersion() > 17.0306)
                qs.Add("tranCode", string.Format("{0}", _tranCode));
            
            // Example: Picking with an empty order number still sends salesOrderNo with an empty
            // value, while any other transaction with an empty order number omits the key.
            if ((!string.IsNullOrEmpty(_salesOrderNo)) || (_tranCode == (int)ExtensionMethod.TransactionCode.Picking))
                qs.Add("salesOrderNo", _salesOrderNo.NullToEmptyString());

            // lotSerNo is sent only outside flag-zone mode, which matches the path choice in the
            // constructor.
            if (!DeviceSettings.HasFlagZone)
                qs.Add("lotSerNo", _lotSerNo);
            

            return qs;
        }
    }

    /// <summary>
    /// Builds the invoicing batch request, which carries only the company code.
    /// </summary>
    public class InvoicingBatchNumberUriBuilder : UriBuilderBase
    {
        private const string PATH = "api/Invoicing/BatchLookup";
        private readonly string _companyCode;

        public InvoicingBatchNumberUriBuilder(string webAddres, string companyCode) : base(webAddres)
        {
            // Same company-code precondition as every other builder here.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection qs = new NameValueCollection();
            qs.Add("companyCode", _companyCode);
            return qs;
        }
    }

    /// <summary>
    /// Builds the wave-pick invoice lookup from the company and warehouse codes.
    /// </summary>
    public class InvoicePickInvoiceLookupUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/WavePick/InvoiceLookup";
        private readonly string _companyCode;
        private readonly string _warehouseCode;

        public InvoicePickInvoiceLookupUrlBuilder(string webAddres, string companyCode, string warehouseCode) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            // Stored as given; InvoiceLookup normalizes it with NullToEmptyString before
            // construction.
            _warehouseCode = warehouseCode;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection qs = new NameValueCollection();
            qs.Add("companyCode", _companyCode);
            qs.Add("warehouseCode", _warehouseCode);
            return qs;
        }
    }
    public partial class PagedSalesOrderLoadUrlBuilder : PagedUriBuilder
    {
        /// <summary>
        /// StartGetPageSalesOrderLookup falls back to this builder for transaction codes that have
        /// no dedicated builder. The paging values go into the base class's PageSize and
        /// CurrentPage, while the filter, tranCode and warehouse list are kept in this class.
        /// </summary>
        private const string PATH_PATT = "/api/SalesOrderCommon/SalesOrderLookup";
        private readonly string _companyCode;
        private readonly string _filter;
        private readonly string _warehouses;
        private readonly int _tranCode;

        public PagedSalesOrderLoadUrlBuilder(string webAddress, string companyCode, string filter, int currentPage, int pageSize, int tranCode, string warehouses)
            : base(webAddress)
        {
            // A blank company code fails here, before any paging values are stored.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            PageSize = pageSize;
            CurrentPage = currentPage;
            _filter = filter;
            _tranCode = tranCode;
            _warehouses = warehouses;
            _path = PATH_PATT;
        }
    }

    public partial class ConfirmPickSalesOrderLookupUrlBuilder : UriBuilderBase
    {
        /// <summary>
        /// Non-paged builder for the same pre-allocation endpoint as the paged confirm-pick
        /// builder. Its paging values sit in its own fields, with currentPage defaulting to 0 and
        /// pageSize to -1 when they are omitted.
        /// </summary>
        private const string PATH = "api/WavePick/PreAllocSalesOrderLookup";
        private readonly string _companyCode;
        private readonly string _warehouseCode;
        private readonly string _filter;
        private readonly int _currentPage;
        private readonly int _pageSize;


        public ConfirmPickSalesOrderLookupUrlBuilder(string webAddres, string companyCode, string warehouseCode, string filter, int currentPage = 0, int pageSize = -1) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _filter = filter;
            _currentPage = currentPage;
            _pageSize = pageSize;
            _path = PATH;

        }

    }


    public partial class PagedConfirmPickSalesOrderLookupUrlBuilder : PagedUriBuilder
    {
        /// <summary>
        /// Paged confirm-pick lookup, used both by StartGetPageSalesOrderLookup and by
        /// ConfirmPickSalesOrderLookup.
        /// </summary>
        private const string PATH_PATT = "api/WavePick/PreAllocSalesOrderLookup";
        private readonly string _companyCode;
        private readonly string _warehouseCode;
        private readonly string _filter;
        private readonly int _enterpriseMode;
        private readonly bool _ignoreSOOnHold;
        private readonly bool _disallowNewSO;

        public PagedConfirmPickSalesOrderLookupUrlBuilder(string webAddres, string companyCode, string warehouseCode, string filter, int currentPage, int pageSize
            , bool ignoreSOOnHold = false, bool disallowNewSO = false) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _filter = filter;
            // Paging goes into the base class properties here, unlike the non-paged builders,
            // which keep their own fields.
            CurrentPage = currentPage;
            PageSize = pageSize;
            _ignoreSOOnHold = ignoreSOOnHold;
            _disallowNewSO = disallowNewSO;
            _path = PATH_PATT;

            // Enterprise setups switch to the enterprise endpoint and record 1 when the current
            // profile has only assigned orders, otherwise 0. Outside enterprise, _enterpriseMode
            // keeps its default of 0 and the standard path stays.
            if (DeviceSettings.Setup.IsEnterprise)
            {
                _path = $"api/WavePick/PreAllocSalesOrderLookupEnterprise";
                _enterpriseMode = DeviceSettings.CurrentProfile.HasOnlyAssignedOrders ? 1 : 0;
            }
        }

    }

    public partial class WavePickSalesOrderLookupUrlBuilder : UriBuilderBase
    {
        /// <summary>
        /// Defaults to the standard wave-pick endpoint; paging values are held in this class, with
        /// 0 and -1 as defaults.
        /// </summary>
        private const string PATH = "api/WavePick/WavePickSalesOrderLookupStandard";
        private readonly string _companyCode;
        private readonly string _warehouseCode;
        private readonly string _filter;
        private readonly int _currentPage;
        private readonly int _pageSize;
        private readonly int _enterpriseMode;
        private readonly bool _ignoreSOOnHold;
        private readonly bool _disallowNewSO;

        public WavePickSalesOrderLookupUrlBuilder(string webAddres, string companyCode, string warehouseCode, string filter, int currentPage = 0, int pageSize = -1
            , bool ignoreSOOnHold = false, bool disallowNewSO = false) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _filter = filter;
            _currentPage = currentPage;
            _pageSize = pageSize;
            _path = PATH;
            _ignoreSOOnHold = ignoreSOOnHold;
            _disallowNewSO = disallowNewSO;

            // Same enterprise switch as the paged confirm-pick builder: the enterprise path, plus
            // 1 or 0 from the profile's assigned-orders setting.
            if (DeviceSettings.Setup.IsEnterprise)
            {
                _path = $"api/WavePick/WavePickSalesOrderLookupEnterprise";
                _enterpriseMode = DeviceSettings.CurrentProfile.HasOnlyAssignedOrders ? 1 : 0;
            }
        }

    }

}
