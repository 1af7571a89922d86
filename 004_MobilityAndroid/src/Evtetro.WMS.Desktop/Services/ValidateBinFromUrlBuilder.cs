/*
 * Builds the request for api/IMTrx/ValidateBinFrom. GetParameters normally sends five keys,
 * including lotSerNo. When the item code is empty it falls back to a three-key set that has
 * neither the item nor the lot.
 */
using System;
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;
namespace Evtetro.WMS.Desktop.Services
{
    public class ValidateBinFromUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/ValidateBinFrom";
        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _itemCode;
        private readonly string _binFrom;
        private readonly string _lotSerNo;

        /// <summary>
        /// The company, warehouse, item and bin are checked as non-blank; the lot or serial number
        /// is not checked.
        /// </summary>
        public ValidateBinFromUrlBuilder(string webAddres, string companyCode, string warehouseFrom, string itemCode, string binFrom, string lotSerNo) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom));
            Assert.True(!string.IsNullOrWhiteSpace(itemCode));
            Assert.True(!string.IsNullOrWhiteSpace(binFrom));

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom;
            _itemCode = itemCode;
            _binFrom = binFrom;
            // The lot or serial number is stored as given.
            _lotSerNo = lotSerNo;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection result = new NameValueCollection()
            {
                { "warehouseFrom", _warehouseFrom },
                { "itemCode", _itemCode },
                { "binFrom", _binFrom },
                { "companyCode", _companyCode },
                { "lotSerNo", _lotSerNo }
            };

            // Only a zero-length item code triggers the fallback. The fallback drops both itemCode
            // and lotSerNo, so a lot number passed to the constructor is not sent in that case.
            if (_itemCode.Equals(string.Empty))
                result = new NameValueCollection()
                {
                    {"warehouseFrom", _warehouseFrom},
                    {"binFrom", _binFrom},
                    {"companyCode", _companyCode}
                };

            return result;
        }
    }
}
