/*
 * Builds the request for api/IMTrx/ValidateTrxAllocBinTo, which carries the source warehouse and
 * bin together with the target bin.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;
namespace Evtetro.WMS.Desktop.Services
{
    public class ValidateAllocBinToUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/ValidateTrxAllocBinTo";
        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _binFrom;
        private readonly string _binTo;

        /// <summary>
        /// All four codes are checked as non-blank. The warehouse and the source bin are then also
        /// passed through NullToEmptyString before being stored.
        /// </summary>
        public ValidateAllocBinToUrlBuilder(string webAddres, string companyCode, string warehouseFrom, string binFrom, string binTo) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom));
            Assert.True(!string.IsNullOrWhiteSpace(binFrom));
            Assert.True(!string.IsNullOrWhiteSpace(binTo));

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom.NullToEmptyString();
            _binFrom = binFrom.NullToEmptyString();
            _binTo = binTo;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            // All four values are always sent, with the warehouse under warehouseCode. There is no
            // separate key for a target warehouse.
            NameValueCollection result = new NameValueCollection()
            {
                { "warehouseCode", _warehouseFrom },
                { "binFrom", _binFrom },
                { "binTo", _binTo },
                { "companyCode", _companyCode }
            };

            return result;
        }
    }
}
