/*
 * Wraps the warehouse bin-transfer server calls behind async methods that always hand back a
 * non-null result. Each IMTrxService method picks a UriBuilderBase subclass, sets TIMEOUT_MS,
 * awaits GetResponseAsync and deserializes the JSON body into a ResponseSet or Lookup<T>. When the
 * request does not complete, the body is null or deserialization yields null, the method returns a
 * freshly constructed empty object. The two paged lookups instead post a parameter object through
 * PostJsonBinLookupAsync. Each builder checks its required codes with Assert.True, stores the
 * values and a path, then turns them into query parameters in GetParameters, some of which depend
 * on global DeviceSettings flags or the server version.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Specialized;

using RestSharp;
using RestSharp.Serialization.Json;

using Evtetro.WMS.Desktop.Utilities;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.SQLite.Repositories;
using System.Diagnostics;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// Relies on BaseAddress, CompanyCode, TIMEOUT_MS, GetResponseAsync and PostJsonBinLookupAsync
    /// from RestSharpServiceBase. Most methods follow the same shape: build, set a 50000 ms
    /// timeout, request, deserialize, and fall back to an empty result. Callers therefore cannot
    /// tell a failed call from an empty answer, except in TransfersProceed.
    /// </summary>
    public class IMTrxService : RestSharpServiceBase
    {
        public IMTrxService() : base()
        {
        }

        /// <summary>
        /// Sends the company code and the current user's ERPCode, so DeviceSettings.CurrentUser
        /// must be set before calling. This is the only method here that reports transport errors:
        /// a non-completed response with a message becomes a ResponseSet whose ErrorDescription
        /// holds that message.
        /// </summary>
        public async Task<ResponseSet> TransfersProceed()
        {
            var builder = new TransfersProceedUriBuilder(BaseAddress, 
                                                         CompanyCode,
                                                         DeviceSettings.CurrentUser.ERPCode
                                                        );
            // 50000 ms is 50 seconds. It is assigned immediately before the request, as in every
            // other GET method here, so each call uses this value whatever an earlier call left in
            // place.
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            // Both conditions must hold before deserializing. A completed response with null
            // Content drops to the else-if, as does any non-completed status.
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (data != null)
                {
                    return data;
                }
            }
            else if (!response.ErrorMessage.IsNullOrEmpty())
            {
                // Reached only when the success test failed and RestSharp supplied an error text.
                // For example, a timeout with a message returns that message in ErrorDescription,
                // and the other fields keep their defaults.
                return new ResponseSet { ErrorDescription = response.ErrorMessage };
            }

            // Covers the remaining cases: a completed response that deserialized to null, or a
            // failure with an empty ErrorMessage. Both look like a blank ResponseSet with no error
            // text.
            return new ResponseSet() ;
        }


        /// <summary>
        /// Moves the whole contents of binFrom to binTo in warehouseFrom for the current user.
        /// trxAllocated is passed through to the builder unchanged. Unlike TransfersProceed, this
        /// method returns a plain empty ResponseSet on every kind of failure.
        /// </summary>
        public async Task<ResponseSet> FullBinTransfersProceed(string warehouseFrom,string binFrom,string binTo, bool trxAllocated)
        {
            var builder = new FullBinTransfersProceedUriBuilder(BaseAddress,
                                                         CompanyCode,
                                                         DeviceSettings.CurrentUser.ERPCode,
                                                         warehouseFrom,
                                                         binFrom,
                                                         binTo,
                                                         trxAllocated
                                                        );
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new ResponseSet();
        }


        /// <summary>
        /// The signature takes warehouseTo first, but the builder receives warehouseFrom before
        /// warehouseTo, matching the builder's own parameter order. itemCode defaults to an empty
        /// string, and the builder sends it only when the server version check passes.
        /// </summary>
        public async Task<Lookup<BinLookup>> GetBinToAsync(string warehouseTo, string warehouseFrom, string binFrom, string itemCode = "")
        {
            var builder = new BinToListUriBuilder(BaseAddress, 
                                                  CompanyCode, 
                                                  warehouseFrom, 
                                                  warehouseTo,
                                                  binFrom,
                                                  itemCode
                                                  );
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<Lookup<BinLookup>>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new Lookup<BinLookup>();
        }


        /// <summary>
        /// Times the server round trip and reports it through DesktopClient.SendDeviceLogToServer.
        /// Everything, including both log sends, sits inside the try. Any exception is written to
        /// the error log together with the inputs, and an empty ResponseSet is returned.
        /// </summary>
        public async Task<ResponseSet> ValidateBinToAsync(string warehouseFrom, string warehouseTo, string binFrom, string binTo, string itemCode = "", bool trxFromPallet = false)
        {
            try
            {
                // The stopwatch starts before the first log send is awaited, so the reported time
                // includes that send as well as the validation request.
                var sw = Stopwatch.StartNew();
                // The entry log lists the warehouse, bin and item values but not trxFromPallet.
                // That flag appears only in the error log written by the catch block.
                await DesktopClient.SendDeviceLogToServer("IMTrxService.ValidateBinToAsync", $"{warehouseFrom}, {warehouseTo}, {binFrom}, {binTo}, {itemCode}");

                var builder = new ValidateBinToUrlBuilder(BaseAddress,
                                                          CompanyCode, 
                                                          warehouseFrom, 
                                                          warehouseTo,
                                                          binFrom,
                                                          binTo,
                                                          itemCode,
                                                          trxFromPallet);
                TIMEOUT_MS = 50000;
                var response = await GetResponseAsync(builder);

                // Stopped before deserialization, so the logged figure covers only the log send
                // and the HTTP request.
                sw.Stop();
                await DesktopClient.SendDeviceLogToServer("IMTrxService.ValidateBinToAsync", $"Time to get info from server: {sw.ElapsedMilliseconds}ms");

                if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
                {
                    var data = new JsonDeserializer().Deserialize<ResponseSet>(response);
                    if (data != null)
                    {
                        return data;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogWriterClass.WriteErrorLog("ValidateBinToAsync", ex, $"{warehouseFrom}, {warehouseTo}, {binFrom}, {binTo}, {itemCode}, {trxFromPallet}");
            }

            return new ResponseSet();
        }


        /// <summary>
        /// The transaction code selects the endpoint. TransferOffPallet uses the pallet builder,
        /// which takes no lot or serial number. Every other code uses ValidateBinFromUrlBuilder
        /// with lotSerNo. Because the builders are created inside the try, an exception raised
        /// while constructing one is logged and yields an empty ResponseSet.
        /// </summary>
        public async Task<ResponseSet> ValidateBinFromAsync(string warehouseFrom, string binFrom, string itemCode, ExtensionMethod.TransactionCode tranCode = ExtensionMethod.TransactionCode.InventoryTransfers, string lotSerNo = "")
        {
            // Declared as the base type so that either builder can be assigned in the branch
            // below.
            UriBuilderBase builder = null;
            try
            {
                // Only TransferOffPallet is special-cased. InventoryTransfers, the default, and
                // any other code take the else branch.
                if (tranCode == ExtensionMethod.TransactionCode.TransferOffPallet)
                {
                    builder = new TrasferOffPaletValidateBinFromUrlBuilder(BaseAddress, CompanyCode, warehouseFrom, itemCode, binFrom);
                }
                else
                {
                    builder = new ValidateBinFromUrlBuilder(BaseAddress, CompanyCode, warehouseFrom, itemCode, binFrom, lotSerNo);
                }
                TIMEOUT_MS = 50000;
                var response = await GetResponseAsync(builder);

                if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
                {
                    var data = new JsonDeserializer().Deserialize<ResponseSet>(response);
                    if (data != null)
                    {
                        return data;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogWriterClass.WriteErrorLog("ValidateBinFromAsync", ex, $"{warehouseFrom}, {binFrom}, {itemCode}, {lotSerNo}");
            }
            return new ResponseSet();
        }


        /// <summary>
        /// Unlike ValidateBinFromAsync, the transaction code is handed to the builder rather than
        /// used to choose one. There is no try/catch here, so exceptions from the builder or the
        /// request reach the caller.
        /// </summary>
        public async Task<ResponseSet> ValidateBinFromWithAllocationsAsync(string warehouseFrom, 
                                                                           string binFrom, 
                                                                           string itemCode, 
                                                                           ExtensionMethod.TransactionCode tranCode = ExtensionMethod.TransactionCode.InventoryTransfers, string lotSerNo = "")
        {
            var builder = new ValidateBinFromWithAllocationsUrlBuilder(BaseAddress, CompanyCode, warehouseFrom, itemCode, binFrom, tranCode, lotSerNo);
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new ResponseSet();
        }


        /// <summary>
        /// Returns the bins that hold the item with allocations, deserialized as BinPalletLookup
        /// rows. An empty Lookup comes back when the request fails.
        /// </summary>
        public async Task<Lookup<BinPalletLookup>> BinFromWithAllocationsLookupAsync(string warehouseFrom, string binFrom, string itemCode)
        {
            var builder = new BinFromWithAllocationsLookupUrlBuilder(BaseAddress, CompanyCode, warehouseFrom, itemCode, binFrom);
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<Lookup<BinPalletLookup>>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new Lookup<BinPalletLookup>();
        }


        /// <summary>
        /// Uses the same TransferOffPallet branch as ValidateBinFromAsync. The pallet list builder
        /// has no lot or serial parameter, so lotSerNo has no effect for that code.
        /// </summary>
        public async Task<Lookup<BinLookupMicro>> GetBinFromAsync(string warehouseFrom, string itemCode, ExtensionMethod.TransactionCode tranCode = ExtensionMethod.TransactionCode.InventoryTransfers, string lotSerNo = "")
        {
            UriBuilderBase builder = null;
            if (tranCode == ExtensionMethod.TransactionCode.TransferOffPallet)
            {
                builder = new TrasferOffPaletBinFromListUriBuilder(BaseAddress,
                                                                           CompanyCode,
                                                                           warehouseFrom,
                                                                           itemCode
                                                                          );
            }
            else
            {

                // BinFromListUriBuilder may switch its endpoint and drop lotSerNo when
                // DeviceSettings.HasMBTransferFIFO is set, so this call does not always send
                // lotSerNo.
                builder = new BinFromListUriBuilder(BaseAddress,
                                                            CompanyCode,
                                                            warehouseFrom,
                                                            itemCode,
                                                            lotSerNo
                                                           );
            }
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<Lookup<BinLookupMicro>>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new Lookup<BinLookupMicro>();
        }


        /// <summary>
        /// excludePallets defaults to true and is sent as the text of bool.ToString, either "True"
        /// or "False". lotSerNo is always sent, as an empty string when not given.
        /// </summary>
        public async Task<Lookup<BinLookupMicro>> GetBinFromWithAllocationsAsync(string warehouseFrom, string itemCode, bool excludePallets = true, string lotSerNo = "")
        {
            var builder = new BinFromWithAllocationsUriBuilder(BaseAddress, CompanyCode, warehouseFrom, itemCode, excludePallets, lotSerNo);
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<Lookup<BinLookupMicro>>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new Lookup<BinLookupMicro>();
        }


        /// <summary>
        /// Takes only a warehouse. The builder sends it under the key warehouseCode rather than
        /// warehouseFrom.
        /// </summary>
        public async Task<Lookup<BinLookupMicro>> GetAllocBinFromLookupAsync(string warehouseFrom)
        {
            UriBuilderBase builder = null;

                builder = new TrasferAllocBinFromListUriBuilder(BaseAddress,
                                                                        CompanyCode,
                                                                        warehouseFrom
                                                                       );
            
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<Lookup<BinLookupMicro>>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new Lookup<BinLookupMicro>();
        }
        /// <summary>
        /// The builder receives string.Empty as its final argument, so no value for that slot comes
        /// from the caller.
        /// </summary>
        public async Task<ResponseSet> ValidateAllocBinFromAsync(string warehouseFrom, string binFrom)
        {
            UriBuilderBase builder = null;

                builder = new ValidateAllocBinFromUrlBuilder(BaseAddress, CompanyCode, warehouseFrom, binFrom,string.Empty);
            
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new ResponseSet();
        }


        /// <summary>
        /// Validates the destination bin for an allocated transfer from binFrom, and returns an
        /// empty ResponseSet on any failed or empty response.
        /// </summary>
        public async Task<ResponseSet> ValidateAllocBinToAsync(string warehouseFrom, string binFrom, string binTo)
        {
            var builder = new ValidateAllocBinToUrlBuilder(BaseAddress, CompanyCode, warehouseFrom, binFrom, binTo);


            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<ResponseSet>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new ResponseSet();
        }

        /// <summary>
        /// Lists destination bins for an allocated transfer. The builder asserts that all three
        /// codes are present.
        /// </summary>
        public async Task<Lookup<BinLookup>> GetAllocBinToLookupAsync(string warehouseFrom, string binFrom)
        {
            var builder = new AllocBinToListUriBuilder(BaseAddress,
                                                    CompanyCode,
                                                    warehouseFrom,
                                                    binFrom
                                                    );
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<Lookup<BinLookup>>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new Lookup<BinLookup>();
        }

        /// <summary>
        /// Posts a PagedBinLookupParams body instead of building a query string. The company code
        /// comes from DeviceSettings.CurrentCompany rather than the base CompanyCode. currentPage,
        /// pageSize and sortField pass through unchecked. Errors may be shown to the user, since
        /// showErrorMessage is true. A null result is replaced with an empty Lookup.
        /// </summary>
        public async Task<Lookup<BinLookup>> GetBinToLookupAsync(string warehouseFrom, string warehouseTo, string binFrom, string itemCode, decimal convFactor, string filter, int currentPage, int pageSize, int tranCode, string sortField = "")
        {
            var param = new PagedBinLookupParams()
            {
                WarehouseFrom = warehouseFrom,
                WarehouseTo = warehouseTo,
                BinFrom = binFrom,
                ItemCode = itemCode,
                Filter = filter,
                CurrentPage = currentPage,
                PageSize = pageSize,
                TranCode = tranCode,
                SortField = sortField,
                CompanyCode = DeviceSettings.CurrentCompany.CompanyCode
            };

            var data = await PostJsonBinLookupAsync("IMTrx/BinToLookupPaged", param, showErrorMessage: true);
            if (data == null)
            {
                data = new Lookup<BinLookup>();
            }
            return data;
        }



        /// <summary>
        /// Reuses PagedBinLookupParams against the staging-location endpoint, with the single
        /// warehouse sent as WarehouseFrom. WarehouseTo, BinFrom, ItemCode and SortField are left
        /// at their defaults.
        /// </summary>
        public async Task<Lookup<BinLookup>> GetStagingLocationLookupAsync(string warehouse, string filter, int currentPage, int pageSize, int tranCode)
        {
            var param = new PagedBinLookupParams()
            {
                WarehouseFrom = warehouse,
                Filter = filter,
                CurrentPage = currentPage,
                PageSize = pageSize,
                TranCode = tranCode,
                CompanyCode = DeviceSettings.CurrentCompany.CompanyCode
            };

            var data = await PostJsonBinLookupAsync("WavePick/StagingLocationLookupPaged", param, showErrorMessage: true);
            if (data == null)
            {
                data = new Lookup<BinLookup>();
            }
            return data;
        }


        /// <summary>
        /// Uses the same builder as GetBinFromWithAllocationsAsync but never passes a lot or serial
        /// number. It deserializes into Lookup&lt;BinLookup&gt; instead of
        /// Lookup&lt;BinLookupMicro&gt;.
        /// </summary>
        public async Task<Lookup<BinLookup>> DRAVEVIK_GetBinFromWithAllocationsAsync(string warehouseFrom, string itemCode, bool excludePallets = true)
        {
            var builder = new BinFromWithAllocationsUriBuilder(BaseAddress, CompanyCode, warehouseFrom, itemCode, excludePallets);
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<Lookup<BinLookup>>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new Lookup<BinLookup>();
        }


        /// <summary>
        /// Same branching as GetBinFromAsync, but without lotSerNo, so BinFromListUriBuilder gets
        /// its default empty string. Results are deserialized into Lookup&lt;BinLookup&gt;.
        /// </summary>
        public async Task<Lookup<BinLookup>> DRAVEVIK_GetBinFromAsync(string warehouseFrom, string itemCode, ExtensionMethod.TransactionCode tranCode = ExtensionMethod.TransactionCode.InventoryTransfers)
        {
            UriBuilderBase builder = null;
            if (tranCode == ExtensionMethod.TransactionCode.TransferOffPallet)
            {
                builder = new TrasferOffPaletBinFromListUriBuilder(BaseAddress,
                                                                           CompanyCode,
                                                                           warehouseFrom,
                                                                           itemCode
                                                                          );
            }
            else
            {

                builder = new BinFromListUriBuilder(BaseAddress,
                                                            CompanyCode,
                                                            warehouseFrom,
                                                            itemCode
                                                           );
            }
            TIMEOUT_MS = 50000;
            var response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var data = new JsonDeserializer().Deserialize<Lookup<BinLookup>>(response);
                if (data != null)
                {
                    return data;
                }
            }
            return new Lookup<BinLookup>();
        }
    }


    /// <summary>
    /// Holds the GET parameters for the source-bin list. DeviceSettings.HasMBTransferFIFO is read
    /// twice. It is read once in the constructor to choose the path and again in GetParameters to
    /// decide whether lotSerNo is sent.
    /// </summary>
    public class BinFromListUriBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/BinFromLookup";

        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _itemCode;
        private readonly string _lotSerNo;

        /// <summary>
        /// itemCode is asserted to be non-blank, yet GetParameters still handles an empty item
        /// code. How strict this is depends on what Assert.True does with a false condition.
        /// </summary>
        public BinFromListUriBuilder(string webAddres, string companyCode, string warehouseFrom, string itemCode = "", string lotSerNo = "") : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom), "");
            Assert.True(!string.IsNullOrWhiteSpace(itemCode), "");

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom;
            // Converting null to an empty string keeps _itemCode non-null, so the Equals call in
            // GetParameters cannot throw on a null reference.
            _itemCode = itemCode.NullToEmptyString();
            _lotSerNo = lotSerNo.NullToEmptyString();
            _path = PATH;

            // When the FIFO setting is on, the request goes to a different path. GetParameters
            // then omits lotSerNo for as long as the flag stays on.
            if (DeviceSettings.HasMBTransferFIFO)
            {
                _path = "api/IMTrx/ZENRAZO_BinFromLookup";
            }
        }

        /// <summary>
        /// Example: with warehouseFrom W1, itemCode A, and FIFO off, it sends warehouseFrom,
        /// itemCode, companyCode and lotSerNo. With itemCode empty, the whole collection is
        /// replaced, leaving only warehouseFrom and companyCode.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            var result = new NameValueCollection
            {
                { "warehouseFrom", _warehouseFrom },
                { "itemCode", _itemCode },
                { "companyCode", _companyCode }
            };

            if (!DeviceSettings.HasMBTransferFIFO)
            {
                result.Add("lotSerNo", _lotSerNo);
            }

            // This check comes after the lotSerNo step, so an empty item code discards lotSerNo as
            // well as itemCode.
            if (_itemCode.Equals(string.Empty))
            {
                result = new NameValueCollection
                    {
                        { "warehouseFrom", _warehouseFrom },
                        { "companyCode", _companyCode }
                    };
            }

            return result;
        }
    }

    /// <summary>
    /// Sends all five parameters on every request, with no conditional keys. _itemCode is stored as
    /// given, while lotSerNo is normalized twice: once here and again in GetParameters.
    /// </summary>
    public class BinFromWithAllocationsUriBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/BinFromWithAllocationsLookup";

        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _itemCode;
        private readonly bool _excludePallets;
        private readonly string _lotSerNo;

        public BinFromWithAllocationsUriBuilder(string webAddres, string companyCode,string warehouseFrom, string itemCode, bool excludePallets = true, string lotSerNo = "") : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom), "");
            Assert.True(!string.IsNullOrWhiteSpace(itemCode), "");

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom;
            _itemCode = itemCode;
            _excludePallets = excludePallets;
            _lotSerNo = lotSerNo.NullToEmptyString();
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            // excludePallets is sent as "True" or "False" from bool.ToString. lotSerNo is never
            // null, because of the constructor's NullToEmptyString.
            var result = new NameValueCollection
            {
                { "warehouseFrom", _warehouseFrom },
                { "itemCode", _itemCode },
                { "excludePallets", _excludePallets.ToString() },
                { "companyCode", _companyCode },
                { "lotSerNo", _lotSerNo.NullToEmptyString() }
            };

            return result;
        }
    }


    /// <summary>
    /// Same parameter shape as BinFromListUriBuilder, without lot or serial handling and without
    /// the FIFO path switch, so its path is fixed.
    /// </summary>
    public class TrasferOffPaletBinFromListUriBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/TransferOffPalletBinFromLookup";

        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _itemCode;

        public TrasferOffPaletBinFromListUriBuilder(string webAddres, string companyCode, string warehouseFrom, string itemCode = "") : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom), "");
            Assert.True(!string.IsNullOrWhiteSpace(itemCode), "");

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom;
            _itemCode = itemCode.NullToEmptyString();
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var result = new NameValueCollection
            {
                { "warehouseFrom", _warehouseFrom },
                { "itemCode", _itemCode },
                { "companyCode", _companyCode }
            };

            // An empty item code rebuilds the collection without itemCode, leaving only
            // warehouseFrom and companyCode.
            if (_itemCode.Equals(string.Empty))
            {
                result = new NameValueCollection
                    {
                        { "warehouseFrom", _warehouseFrom },
                        { "companyCode", _companyCode }
                    };
            }

            return result;
        }
    }

    /// <summary>
    /// Needs only a company and a warehouse. The warehouse goes out under the key warehouseCode.
    /// </summary>
    public class TrasferAllocBinFromListUriBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/TrxAllocBinFromLookup";

        private readonly string _companyCode;
        private readonly string _warehouseFrom;

        public TrasferAllocBinFromListUriBuilder(string webAddres, string companyCode, string warehouseFrom) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom), "");

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var result = new NameValueCollection
            {
                { "warehouseCode", _warehouseFrom },
                { "companyCode", _companyCode }
            };
            return result;
        }
    }

    /// <summary>
    /// Only companyCode and warehouseTo are asserted. warehouseFrom and binFrom may be null and are
    /// sent as empty strings. _itemCode is stored without null conversion.
    /// </summary>
    public class BinToListUriBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/BinToLookup";

        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _warehouseTo;
        private readonly string _binFrom;
        private readonly string _itemCode;

        public BinToListUriBuilder(string webAddres, string companyCode, string warehouseFrom, string warehouseTo, string binFrom, string itemCode) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(warehouseTo), "");
            
            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom.NullToEmptyString();
            _warehouseTo = warehouseTo.NullToEmptyString();
            _itemCode = itemCode;
            _binFrom = binFrom.NullToEmptyString();
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var result = new NameValueCollection
            {
                { "warehouseFrom", _warehouseFrom },
                { "warehouseTo", _warehouseTo },
                { "binFrom", _binFrom },
                { "companyCode", _companyCode }
            };

            // itemCode is added only when the server version is at least 16.05121. A server
            // reporting 16.05 gets no itemCode, while 16.06 receives it after companyCode.
            if (DesktopClient.ConnectItVersion() >= 16.05121)
            {
                result.Add("itemCode", _itemCode);
            }

            return result;
        }
    }

    /// <summary>
    /// Asserts all three codes, then still converts warehouseFrom and binFrom from null to empty.
    /// The warehouse is sent as warehouseCode, alongside binFrom and companyCode.
    /// </summary>
    public class AllocBinToListUriBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/TrxAllocBinToLookup";

        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _binFrom;

        public AllocBinToListUriBuilder(string webAddres, string companyCode, string warehouseFrom, string binFrom) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom), "");
            Assert.True(!string.IsNullOrWhiteSpace(binFrom), "");

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom.NullToEmptyString();
            _binFrom = binFrom.NullToEmptyString();
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var result = new NameValueCollection
            {
                { "warehouseCode", _warehouseFrom },
                { "binFrom", _binFrom },
                { "companyCode", _companyCode }
            };
            
            return result;
        }
    }
}
