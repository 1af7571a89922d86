/*
 * Request builders for the sales-order lookup, batch lookup and validation endpoints used by wave
 * pick, shipping and invoicing. Each constructor asserts its required arguments, stores them and
 * chooses _path, often switching endpoints by DeviceSettings flags, the enterprise setup or the
 * transaction code. The classes that override GetParameters list the query pairs, which
 * UriBuilderBase.GetUri then encodes and appends. Values that GetParameters reads from
 * DeviceSettings, such as the current user's ERP code or the device id, are taken when the URI is
 * built, not when the builder is constructed.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class PagedWavePickSalesOrderLookupUrlBuilder : PagedUriBuilder
    {
        #region Private Members

        /// <summary>
        /// The standard-mode endpoint. The constructor replaces it with the enterprise endpoint
        /// when the setup is enterprise.
        /// </summary>
        private const string PATH_PATT = "api/WavePick/WavePickSalesOrderLookupStandard";
        private readonly string _companyCode;
        private readonly string _warehouseCode;
        private readonly string _filter;
        /// <summary>
        /// Holds 1 when the current profile only has assigned orders and 0 otherwise. It is
        /// computed only in enterprise mode; in standard mode it keeps the default 0.
        /// </summary>
        private readonly int _enterpriseMode;

        private readonly bool _ignoreSOOnHold;
        private readonly bool _disallowNewSO;

        #endregion

        #region Constructors

        public PagedWavePickSalesOrderLookupUrlBuilder(string webAddres, string companyCode, string warehouseCode, string filter, int currentPage, int pageSize, bool ignoreSOOnHold = false, bool disallowNewSO = false)
            : base(webAddres)
        {
            // Only the company code is required. The warehouse and the filter may be blank or
            // null.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _filter = filter;
            // Assigned through PagedUriBuilder's setter, so a negative page fails its assertion
            // here. PageSize accepts any value, and -1 means no limit.
            CurrentPage = currentPage;
            PageSize = pageSize;
            _path = PATH_PATT;
            _ignoreSOOnHold = ignoreSOOnHold;
            _disallowNewSO = disallowNewSO;
            // An enterprise setup swaps the endpoint and sets the assigned-orders mode. Without
            // it, _path stays on the standard lookup.
            if (DeviceSettings.Setup.IsEnterprise)
            {
                _path = "api/WavePick/WavePickSalesOrderLookupEnterprise";
                _enterpriseMode = DeviceSettings.CurrentProfile.HasOnlyAssignedOrders ? 1 : 0;
            }
        }

        #endregion
    }

    public partial class ShipSalesOrderLookupUrlBuilder : UriBuilderBase
    {
        #region Constructors

        private const string PATH = "api/WavePick/ShipSalesOrderLookupStandard";
        private readonly string _companyCode;
        private readonly string _filter;
        /// <summary>
        /// This class derives from UriBuilderBase rather than PagedUriBuilder, so the page and size
        /// live in its own fields with no non-negative check. The defaults are page 0 and size -1,
        /// the value PagedUriBuilder documents as no limit.
        /// </summary>
        private readonly int _currentPage;
        private readonly int _pageSize;

        public ShipSalesOrderLookupUrlBuilder(string webAddres, string companyCode, string filter,
            int currentPage = 0, int pageSize = -1)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            _companyCode = companyCode;
            _filter = filter;
            _currentPage = currentPage;
            _pageSize = pageSize;
            _path = PATH;
        }

        #endregion
    }

    public class PagedShipSalesOrderLookupUrlBuilder : PagedUriBuilder
    {
        #region Constructors

        private const string PATH_PATT = "api/WavePick/ShipSalesOrderLookupStandard";
        private readonly string _companyCode;
        private readonly string _filter;

        public PagedShipSalesOrderLookupUrlBuilder(string webAddres, string companyCode, string filter, int currentPage, int pageSize)
            : base(webAddres)
        {
            // Only the company code is asserted. The page goes through the base setter's
            // non-negative check.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            _companyCode = companyCode;
            _filter = filter;
            CurrentPage = currentPage;
            PageSize = pageSize;
            _path = PATH_PATT;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// The query order is companyCode, filter, currentPage, pageSize. Both numbers are
        /// formatted with the en-us Culture, so page 2 and size -1 are sent as 2 and -1 on any
        /// device locale. A null filter becomes an empty value in GetUri.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            var collection = new NameValueCollection();
            collection.Add("companyCode", _companyCode);
            collection.Add("filter", _filter);
            collection.Add("currentPage", CurrentPage.ToString(Culture));
            collection.Add("pageSize", PageSize.ToString(Culture));
            return collection;
        }

        #endregion
    }

    public partial class SalesOrderLookupUrlBuilder : UriBuilderBase
    {
        #region Constructors

        private const string PATH = "api/SalesOrderCommon/SalesOrderLookup";
        private readonly string _companyCode;
        private readonly string _filter;
        private readonly int _currentPage;
        private readonly int _pageSize;
        private readonly int _tranCode;
        private readonly string _warehouses;
        private readonly bool _multiUser;
        private readonly string _batchNo;
        private readonly string _shipperId;
        /// <summary>
        /// Computed from the current profile in every case, unlike the wave pick builder, which
        /// sets it only for enterprise setups.
        /// </summary>
        private readonly int _enterpriseMode;
        private readonly bool _isOMShipping;

        public SalesOrderLookupUrlBuilder(string webAddres,
            string companyCode,
            string filter,
            int tranCode,
            int currentPage = 0,
            int pageSize = -1,
            string warehouses = "",
            bool multiUser = false,
            string batchNo = "",
            string shipperId = "",
            bool isOMShipping = false
            )
            : base(webAddres)
        {
            // Only the company code is asserted. The optional warehouse, batch and shipper values
            // default to empty text, and paging defaults to page 0 with size -1.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            _companyCode = companyCode;
            _filter = filter;
            _currentPage = currentPage;
            _pageSize = pageSize;
            _tranCode = tranCode;
            _warehouses = warehouses;
            _shipperId = shipperId;
            _batchNo = batchNo;
            _multiUser = multiUser;
            _enterpriseMode = DeviceSettings.CurrentProfile.HasOnlyAssignedOrders ? 1 : 0;
            _isOMShipping = isOMShipping;
            // Endpoint precedence: the Torvovan flag wins for every transaction code and user
            // mode. Next, Origin applies only to invoicing, then Draneren only to shipping, and
            // everything else uses the common lookup, with multiUser choosing the Multi variant.
            // For example, with HasOrigin set, tranCode shipping and no Draneren flag, the final
            // branch is taken.
            if (DeviceSettings.HasTorvovan)
            {
                _path = "api/SalesOrderCommon/TorvovanSalesOrderLookup";
            }
            else if (DeviceSettings.HasOrigin && tranCode == (int)ExtensionMethod.TransactionCode.Invoicing)
            {
                // Origin invoicing has its own endpoint only in multi-user mode. In single-user
                // mode it falls back to the common SalesOrderLookup path, the same one the final
                // branch uses.
                if (_multiUser)
                {
                    _path = "api/SalesOrderCommon/ORIGIN_SalesOrderLookupMulti";
                }
                else
                {
                    _path = SalesOrderLookupUrlBuilder.PATH;
                }
            }
            else if (DeviceSettings.HasDraneren && tranCode == (int)ExtensionMethod.TransactionCode.Shipping)
            {
                // Draneren shipping has separate single-user and multi-user endpoints.
                if (!_multiUser)
                {
                    _path = "api/SalesOrderCommon/DranerenSalesOrderLookup";
                }
                else
                {
                    _path = "api/SalesOrderCommon/DranerenSalesOrderLookupMulti";
                }
            }
            else
            {
                if (!_multiUser)
                {
                    _path = SalesOrderLookupUrlBuilder.PATH;
                }
                else
                {
                    _path = "api/SalesOrderCommon/SalesOrderLookupMulti";
                }
            }

        }

        #endregion
    }

    public class ShippingBatchNumberListUriBuilder : UriBuilderBase
    {
        #region Constructors

        private const string PATH = "api/Shipping/BatchLookup";
        private readonly string _companyCode;

        public ShippingBatchNumberListUriBuilder(string webAddres, string companyCode)
            : base(webAddres)
        {
            // Only the company code is required, and it is the only query parameter whichever
            // endpoint is chosen.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            _companyCode = companyCode;
            _path = PATH;
            // JobOps2 setups use the order-level batch lookup instead of the plain batch lookup.
            if(DeviceSettings.HasJobOps2)
            {
                _path = "api/Shipping/BatchOrderLookup";
            }
        }

        #endregion

        #region Initialization

        protected override NameValueCollection GetParameters()
        {
            var collection = new NameValueCollection();
            collection.Add("companyCode", _companyCode);
            return collection;
        }

        #endregion
    }

    public class DirectedShippingBatchNumberListUriBuilder : UriBuilderBase
    {
        #region Constructors

        private const string PATH = "api/Shipping/DirectedShippingBatchLookup";
        private readonly string _companyCode;

        public DirectedShippingBatchNumberListUriBuilder(string webAddres, string companyCode)
            : base(webAddres)
        {
            // The endpoint is fixed, and the company code is the only value checked and sent.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            _companyCode = companyCode;
            _path = PATH;
        }

        #endregion

        #region Initialization

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("companyCode", _companyCode);
            return collection;
        }

        #endregion
    }

    public class ValidateInvoiceBatchNumberUriBuilder : UriBuilderBase
    {
        #region Constructors

        private const string PATH = "api/SalesOrderCommon/ValidateInvoiceBatch";
        private readonly string _companyCode;
        private readonly string _batchNumber;

        public ValidateInvoiceBatchNumberUriBuilder(string webAddres, string companyCode, string batchNumber)
            : base(webAddres)
        {
            // Both the company code and the batch number must be non-blank.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(batchNumber), "");
            _companyCode = companyCode;
            _batchNumber = batchNumber;
            _path = PATH;
        }

        #endregion

        #region Initialization

        protected override NameValueCollection GetParameters()
        {
            var collection = new NameValueCollection();
            // batchNo comes before companyCode in the query. Both values were checked as non-blank
            // in the constructor.
            collection.Add("batchNo", _batchNumber);
            collection.Add("companyCode", _companyCode);
            return collection;
        }

        #endregion
    }

    public class ValidateSalesOrderUriBuilder : UriBuilderBase
    {
        #region Constructors

        private const string PATH = "api/Shipping/ValidateSalesOrder";
        private readonly string _companyCode;
        private readonly string _salesOrderNo;
        private readonly int _tranCode;
        private readonly bool _isOMShipping;

        public ValidateSalesOrderUriBuilder(string webAddres, string companyCode, string salesOrderNo, int tranCode, bool isOMShipping = false)
            : base(webAddres)
        {
            // The company code and the order number must be non-blank. The transaction code
            // decides the endpoint below.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(salesOrderNo), "");

            _companyCode = companyCode;
            _salesOrderNo = salesOrderNo;
            _tranCode = tranCode;
            _isOMShipping = isOMShipping;

            // Shipping starts at the standard endpoint. Draneren replaces it, and JobOps2 or an OM
            // shipping request then replaces that, so with both Draneren and JobOps2 set the
            // JOBOPS2 endpoint is used. Invoicing and picking each have a fixed endpoint.
            if (tranCode == (int)ExtensionMethod.TransactionCode.Shipping)
            {
                _path = PATH;
                if (DeviceSettings.HasDraneren)
                {
                    _path = "api/Shipping/DRANEREN_ValidateSalesOrder";
                }

                if (DeviceSettings.HasJobOps2 || isOMShipping)
                {
                    _path = "api/Shipping/JOBOPS2_ValidateSalesOrder";
                }
            }
            if (tranCode == (int)ExtensionMethod.TransactionCode.Invoicing)
            {
                _path = "api/Invoicing/ValidateSalesOrder";
            }

            if (tranCode == (int)ExtensionMethod.TransactionCode.Picking)
            {
                _path = "api/Invoicing/ValidateQuickPickSalesOrder";
            }
        }

        #endregion

        #region Initialization

        protected override NameValueCollection GetParameters()
        {
            var collection = new NameValueCollection();
            collection.Add("salesOrderNo", _salesOrderNo);
            collection.Add("companyCode", _companyCode);
            // The ERP code of DeviceSettings.CurrentUser is read when GetUri runs, so the user
            // current at that moment is sent.
            collection.Add("masUserID", DeviceSettings.CurrentUser.ERPCode);
            // Picking, invoicing and shipping add the on-hold and new-order flags, derived from
            // the current profile's PIK option keys and sent as True or False text from
            // bool.ToString.
            if (_tranCode == (int)ExtensionMethod.TransactionCode.Picking || _tranCode == (int)ExtensionMethod.TransactionCode.Invoicing || _tranCode == (int)ExtensionMethod.TransactionCode.Shipping)
            {
                collection.Add("ignoreSOOnHold", (!DeviceSettings.CurrentProfile.HasOptionKey("PIK_IgnoreOnHold")).ToString());
                collection.Add("disallowNewSO", (DeviceSettings.CurrentProfile.HasOptionKey("PIK_DisallowNew")).ToString());
            }
            // isOMShipping is added only when it is true on a shipping request. Otherwise the key
            // is omitted rather than sent as False.
            if (_tranCode == (int)ExtensionMethod.TransactionCode.Shipping && _isOMShipping)
            {
                collection.Add("isOMShipping", _isOMShipping.ToString());
            }
            return collection;
        }

        #endregion
    }

    public class DranerenValidateSalesOrderUriBuilder : UriBuilderBase
    {
        #region Constructors

        private const string PATH = "api/Shipping/DRANEREN_ValidateSalesOrder";
        private readonly string _companyCode;
        private readonly string _salesOrderNo;
        private readonly string _stagingBin;

        /// <summary>
        /// Always targets the Draneren validation endpoint. The staging bin is not checked, and a
        /// null one is sent as an empty value because GetUri maps null values to empty.
        /// </summary>
        public DranerenValidateSalesOrderUriBuilder(string webAddres, string companyCode, string salesOrderNo, int tranCode, string stagingBin)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(salesOrderNo), "");

            _companyCode = companyCode;
            _salesOrderNo = salesOrderNo;
            _stagingBin = stagingBin;

            _path = PATH;

        }

        #endregion

        #region Initialization

        protected override NameValueCollection GetParameters()
        {
            var collection = new NameValueCollection();
            collection.Add("salesOrderNo", _salesOrderNo);
            collection.Add("companyCode", _companyCode);
            collection.Add("masUserID", DeviceSettings.CurrentUser.ERPCode);
            collection.Add("stagingBin", _stagingBin);
            return collection;
        }

        #endregion
    }

    public class CPM_ValidateSalesOrderUriBuilder : UriBuilderBase
    {
        #region Constructors

        private const string PATH = "api/Shipping/CPM_ValidateSalesOrder";
        private readonly string _companyCode;
        private readonly string _salesOrderNo;
        private readonly string _shipperID;
        private readonly string _batchNo;



        public CPM_ValidateSalesOrderUriBuilder(string webAddres, string companyCode, string salesOrderNo, string shipperID, string batchNo)
            : base(webAddres)
        {
            // All four identifiers must be non-blank.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(salesOrderNo), "");
            Assert.True(!string.IsNullOrWhiteSpace(shipperID), "");
            Assert.True(!string.IsNullOrWhiteSpace(batchNo), "");
            _companyCode = companyCode;
            _salesOrderNo = salesOrderNo;
            _shipperID = shipperID;
            _batchNo = batchNo;
            _path = PATH;
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Besides the order, company, user, shipper and batch, the device is sent under the exact
        /// key deviceID.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            var collection = new NameValueCollection();
            collection.Add("salesOrderNo", _salesOrderNo);
            collection.Add("companyCode", _companyCode);
            collection.Add("masUserID", DeviceSettings.CurrentUser.ERPCode);
            collection.Add("shipperID", _shipperID);
            collection.Add("batchNo", _batchNo);
            collection.Add("deviceID", DeviceSettings.DeviceId);
            return collection;
        }
        #endregion
    }

    public class ValidateSOBatchNumberUriBuilder : UriBuilderBase
    {
        #region Constructors

        private const string PATH = "api/SalesOrderCommon/ValidateSOBatch";
        private readonly string _companyCode;
        private readonly string _batchNumber;

        public ValidateSOBatchNumberUriBuilder(string webAddres, string companyCode, string batchNumber)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(batchNumber), "");

            _companyCode = companyCode;
            _batchNumber = batchNumber;
            _path = PATH;
        }

        #endregion

        #region Initialization

        protected override NameValueCollection GetParameters()
        {
            var collection = new NameValueCollection();
            // Same query as the invoice batch validation, sent to the sales-order batch endpoint.
            collection.Add("batchNo", _batchNumber);
            collection.Add("companyCode", _companyCode);
            return collection;
        }

        #endregion
    }

    public class ValidateDirectShipBatchNumberUriBuilder : UriBuilderBase
    {
        #region Constructors

        private const string PATH = "api/SalesOrderCommon/ValidateDirectShipBatch";
        private readonly string _companyCode;
        private readonly string _batchNumber;

        public ValidateDirectShipBatchNumberUriBuilder(string webAddres, string companyCode, string batchNumber)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(batchNumber), "");

            _companyCode = companyCode;
            _batchNumber = batchNumber;
            _path = PATH;
        }

        #endregion

        #region Initialization

        protected override NameValueCollection GetParameters()
        {
            var collection = new NameValueCollection();
            // Same query shape as the other batch validations, sent to the direct-ship batch
            // endpoint.
            collection.Add("batchNo", _batchNumber);
            collection.Add("companyCode", _companyCode);
            return collection;
        }

        #endregion
    }
}
