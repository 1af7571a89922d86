/*
 * Builds the server addresses for the delete lookup calls, one builder class per kind of record:
 * containers, disassembled pallets, bills, components, pallet items and items. Each constructor
 * reads the current company's ERP code from DeviceSettings and checks its required arguments with
 * Assert.True. It then stores them and formats the company code into its fixed route pattern as
 * _path. The GetParameters override returns the named values sent with that route, ready for
 * UriBuilderBase to combine with the web address.
 */
using Evtetro.WMS.Desktop.Utilities;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// Identifies a container for the container item lookup; the container ID and user ID are both
    /// required.
    /// </summary>
    public class ReviewContainerUrlBuilder : UriBuilderBase
    {
        /// <summary>
        /// The {0} slot takes the company ERP code, so code "ABC" gives
        /// "api/Delete/ABC/DeleteContainerItemLookup".
        /// </summary>
        const string PATH_PATT = "api/Delete/{0}/DeleteContainerItemLookup";

        public ReviewContainerUrlBuilder(string webAddres, string containerID, string userId)
            : base(webAddres)
        {
            // The company comes from device state at construction time, not from an argument, so a
            // builder made before a company is selected fails the first check.
            string companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(containerID), "");
            Assert.True(!string.IsNullOrWhiteSpace(userId), "");

            _companyCode = companyCode;
            _containerID = containerID;
            _userid = userId;
            // _path is declared in UriBuilderBase and is filled only after every check has run.
            _path = string.Format(PATH_PATT, _companyCode);
        }

        readonly string _companyCode;
        readonly string _containerID;
        readonly string _userid;

        /// <summary>
        /// A new collection is built on each call, so repeated calls give the same pairs in the
        /// same order.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            var paramters = new NameValueCollection();
            paramters.Add("containerID", _containerID);
            paramters.Add("userID", _userid);
            return paramters;
        }
    }

    /// <summary>
    /// Covers disassembled pallets; it needs only the user and a transaction code, with no
    /// warehouse.
    /// </summary>
    public class ReviewDisAsmPaletlUrlBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/Delete/{0}/DeleteDisAmPalletLookup";

        public ReviewDisAsmPaletlUrlBuilder(string webAddres, string userId, ExtensionMethod.TransactionCode code)
            : base(webAddres)
        {
            string companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(userId), "");

            _companyCode = companyCode;
            _userid = userId;
            _code = code;
            _path = string.Format(PATH_PATT, _companyCode);
        }

        readonly string _companyCode;
        readonly string _userid;
        readonly ExtensionMethod.TransactionCode _code;

        protected override NameValueCollection GetParameters()
        {
            var paramters = new NameValueCollection();
            paramters.Add("userID", _userid);
            // The enum is sent as its numeric value, not its name, so the server sees a number
            // such as "3" rather than the member name.
            paramters.Add("tranCode", ((int)_code).ToString());
            return paramters;
        }
    }
    /// <summary>
    /// Covers the full bill lookup, which is scoped to a warehouse as well as a user and a
    /// transaction code.
    /// </summary>
    public class ReviewBillUrlBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/Delete/{0}/DeleteBillLookupFull";

        public ReviewBillUrlBuilder(string webAddres, string warehouseCode, string userId, ExtensionMethod.TransactionCode code)
            : base(webAddres)
        {
            string companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(warehouseCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(userId), "");

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _userid = userId;
            _code = code;
            _path = string.Format(PATH_PATT, _companyCode);
        }

        readonly string _companyCode;
        readonly string _warehouseCode;
        readonly string _userid;
        readonly ExtensionMethod.TransactionCode _code;

        protected override NameValueCollection GetParameters()
        {
            var paramters = new NameValueCollection();
            paramters.Add("warehouseCode", _warehouseCode);
            paramters.Add("userID", _userid);
            paramters.Add("tranCode", ((int)_code).ToString());
            return paramters;
        }

    }
    /// <summary>
    /// Narrows the lookup to one bill and revision, both of which must be non-blank along with the
    /// warehouse and user.
    /// </summary>
    public class ReviewComponentUrlBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/Delete/{0}/DeleteComponentLookupFull";

        public ReviewComponentUrlBuilder(string webAddres, string warehouseCode,
                                         string userId, ExtensionMethod.TransactionCode code, string billNo, string revision)
            : base(webAddres)
        {
            string companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(warehouseCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(userId), "");
            Assert.True(!string.IsNullOrWhiteSpace(billNo), "");
            Assert.True(!string.IsNullOrWhiteSpace(revision), "");

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _userid = userId;
            _code = code;
            _billNo = billNo;
            _revision = revision;
            _path = string.Format(PATH_PATT, _companyCode);
        }

        readonly string _companyCode;
        readonly string _warehouseCode;
        readonly string _userid;
        readonly ExtensionMethod.TransactionCode _code;
        readonly string _billNo;
        readonly string _revision;

        protected override NameValueCollection GetParameters()
        {
            var paramters = new NameValueCollection();
            paramters.Add("warehouseCode", _warehouseCode);
            paramters.Add("userID", _userid);
            paramters.Add("tranCode", ((int)_code).ToString());
            paramters.Add("billNo", _billNo);
            paramters.Add("revision", _revision);
            return paramters;
        }

    }
    /// <summary>
    /// Targets the same route as ReviewItemUrlBuilder but sends only the warehouse, user,
    /// transaction code and count flag.
    /// </summary>
    public class ReviewPalletItemUrlBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/Delete/{0}/DeleteItemLookupFull";

        public ReviewPalletItemUrlBuilder(string webAddres, string warehouseCode,
                                  string userId, ExtensionMethod.TransactionCode code, bool requireCountPalletItems)
            : base(webAddres)
        {
            string companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            // For RMA receipts the warehouse code is not checked, so it may be blank or null and
            // is still added as a parameter.
            if (code != ExtensionMethod.TransactionCode.RMAReceipt)
            {
                Assert.True(!string.IsNullOrWhiteSpace(warehouseCode), "");
            }
            Assert.True(!string.IsNullOrWhiteSpace(userId), "");

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _userid = userId;
            _code = code;
            _requireCountPalletItems = requireCountPalletItems;
            _path = string.Format(PATH_PATT, _companyCode);
        }

        readonly string _companyCode;
        readonly string _warehouseCode;
        readonly string _userid;
        readonly string _orderNo;
        readonly bool _requireCountPalletItems;
        readonly ExtensionMethod.TransactionCode _code;

        protected override NameValueCollection GetParameters()
        {
            var paramters = new NameValueCollection();
            paramters.Add("warehouseCode", _warehouseCode);
            paramters.Add("userID", _userid);
            paramters.Add("tranCode", ((int)_code).ToString());
            // bool.ToString yields "True" or "False" with a capital first letter.
            paramters.Add("requireCountPalletItems", _requireCountPalletItems.ToString());
            return paramters;
        }
    }
    /// <summary>
    /// Every argument after the transaction code is optional. The defaults send an empty order
    /// number and "False" for both flags, and leave out isOMShipping.
    /// </summary>
    public class ReviewItemUrlBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/Delete/{0}/DeleteItemLookupFull";

        public ReviewItemUrlBuilder(string webAddres, string warehouseCode,
                                    string userId, ExtensionMethod.TransactionCode code, string orderNo = "", bool requireCountPalletItems = false, bool includeLockedItems = false, bool isOMShipping = false)
            : base(webAddres)
        {
            string companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            if (code != ExtensionMethod.TransactionCode.RMAReceipt)
            {
                Assert.True(!string.IsNullOrWhiteSpace(warehouseCode), "");
            }
            Assert.True(!string.IsNullOrWhiteSpace(userId), "");

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _userid = userId;
            _code = code;
            _orderNo = orderNo;
            _requireCountPalletItems = requireCountPalletItems;
            _includeLockedItems = includeLockedItems;
            _isOMShipping = isOMShipping;
            // When the device has HasIssuesCost set, the same parameters go to the JalnoRo_
            // variant of the route instead of PATH_PATT.
            if (DeviceSettings.HasIssuesCost)
            {
                _path = string.Format("api/Delete/{0}/JalnoRo_DeleteItemLookupFull", _companyCode);
            }
            else
            {
                _path = string.Format(PATH_PATT, _companyCode);
            }
        }

        readonly string _companyCode;
        readonly string _warehouseCode;
        readonly string _userid;
        readonly string _orderNo;
        readonly bool _requireCountPalletItems;
        readonly bool _includeLockedItems;
        readonly ExtensionMethod.TransactionCode _code;

        bool _isOMShipping;

        protected override NameValueCollection GetParameters()
        {
            var paramters = new NameValueCollection();
            paramters.Add("warehouseCode", _warehouseCode);
            paramters.Add("userID", _userid);
            paramters.Add("tranCode", ((int)_code).ToString());
            // With the default argument this is sent as an empty value rather than omitted.
            paramters.Add("orderNo", _orderNo);
            paramters.Add("requireCountPalletItems", _requireCountPalletItems.ToString());
            paramters.Add("includeLockedItems", _includeLockedItems.ToString());

            // Only a true flag is sent. When it is false the key is absent, unlike the other two
            // flags, which are always present.
            if (_isOMShipping) paramters.Add("isOMShipping", _isOMShipping.ToString());
            return paramters;
        }
    }
}
