/*
 * Builds the request for api/IMTrx/PostFullBinTrx, which carries a source warehouse and bin, a
 * target bin, the user, the company and an allocation flag. The constructor checks only the
 * company code and the user id, so the warehouse and bin values are stored as given and may be
 * null or blank. GetParameters also adds the device id, which it reads from DeviceSettings each
 * time it runs rather than once at construction.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;
namespace Evtetro.WMS.Desktop.Services
{
    public class FullBinTransfersProceedUriBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/PostFullBinTrx";

        private readonly string _userid;
        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _binFrom;
        private readonly string _binTo;
        private readonly bool _trxAllocated;

        /// <summary>
        /// The company code must be non-blank, but the user id only has to be non-empty, so a
        /// whitespace user id passes the check.
        /// </summary>
        public FullBinTransfersProceedUriBuilder(string webAddress, string companyCode, string userid, string warehouseFrom, string binFrom, string binTo, bool trxAllocated) : base(webAddress)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrEmpty(userid));

            _userid = userid;
            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom;
            _binFrom = binFrom;
            _binTo = binTo;
            _trxAllocated = trxAllocated;
            _path = PATH;
        }

        /// <summary>
        /// trxAllocated is sent through bool.ToString(), so the value arrives as "True" or "False".
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            return new NameValueCollection()
            {
                { "masUserID", _userid },
                { "companyCode", _companyCode },
                { "deviceID", DeviceSettings.DeviceId },
                { "warehouseFrom", _warehouseFrom },
                { "binFrom", _binFrom },
                { "binTo", _binTo },
                { "trxAllocated", _trxAllocated.ToString() }
            };
        }
    }
}
