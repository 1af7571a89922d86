/*
 * Builds the request for api/IMTrx/ValidateTrxAllocBinFrom from a company, a warehouse, a bin and
 * an optional lot or serial number.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;
namespace Evtetro.WMS.Desktop.Services
{
    public class ValidateAllocBinFromUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/ValidateTrxAllocBinFrom";
        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _binFrom;
        private readonly string _lotSerNo;

        public ValidateAllocBinFromUrlBuilder(string webAddres, string companyCode, string warehouseFrom, string binFrom, string lotSerNo) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom));
            Assert.True(!string.IsNullOrWhiteSpace(binFrom));

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom;
            _binFrom = binFrom;
            // The lot or serial number is not checked. It is passed through NullToEmptyString
            // before being stored, and lotSerNo is always included in the parameters.
            _lotSerNo = lotSerNo.NullToEmptyString();
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            // The warehouse is sent under warehouseCode, while the bin keeps the binFrom key.
            NameValueCollection result = new NameValueCollection()
            {
                { "warehouseCode", _warehouseFrom },
                { "binFrom", _binFrom },
                { "companyCode", _companyCode },
                { "lotSerNo", _lotSerNo}
            };

            return result;
        }
    }
}
