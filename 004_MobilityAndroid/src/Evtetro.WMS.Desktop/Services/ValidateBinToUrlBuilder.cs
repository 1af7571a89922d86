/*
 * Builds the request for api/IMTrx/ValidateBinTo. Five keys are always sent. itemCode and
 * trxFromPallet are appended only when they carry a value, so the shape of the parameter set
 * depends on the optional arguments.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;
namespace Evtetro.WMS.Desktop.Services
{
    public class ValidateBinToUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/ValidateBinTo";
        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _warehouseTo;
        private readonly string _binFrom;
        private readonly string _binTo;
        private readonly string _itemCode;
        private readonly bool _trxFromPallet;

        /// <summary>
        /// Only the company, the target warehouse and the target bin are checked as non-blank; the
        /// source warehouse and source bin may be blank.
        /// </summary>
        public ValidateBinToUrlBuilder(string webAddres, string companyCode, string warehouseFrom, string warehouseTo, string binFrom, string binTo, string itemCode = "", bool trxFromPallet = false) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseTo));
            Assert.True(!string.IsNullOrWhiteSpace(binTo));

            _companyCode = companyCode;
            // The source warehouse, the source bin and the item code are passed through
            // NullToEmptyString before being stored.
            _warehouseFrom = warehouseFrom.NullToEmptyString();
            _warehouseTo = warehouseTo;
            _binFrom = binFrom.NullToEmptyString();
            _binTo = binTo;
            _itemCode = itemCode.NullToEmptyString();
            _trxFromPallet = trxFromPallet;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection result = new NameValueCollection()
            {
                { "warehouseFrom", _warehouseFrom },
                { "warehouseTo", _warehouseTo },
                { "binFrom", _binFrom },
                { "binTo", _binTo },
                { "companyCode", _companyCode }
            };

            // An empty item code, which is the default, leaves out the itemCode key instead of
            // sending it blank.
            if (!_itemCode.IsNullOrEmpty())
            {
                result.Add("itemCode", _itemCode);
            }

            // The flag is added only when it is true, so it is either sent as "True" or not sent
            // at all. A value of false is never sent.
            if (_trxFromPallet)
            {
                result.Add("trxFromPallet", _trxFromPallet.ToString());
            }

            return result;
        }
    }
}
