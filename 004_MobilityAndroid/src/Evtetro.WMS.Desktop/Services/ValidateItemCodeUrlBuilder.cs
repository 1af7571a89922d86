/*
 * Builds the request for api/IMTrx/ValidateItem from a company, a warehouse and an item code. The
 * constructor checks all three as non-blank, and GetParameters sends them unchanged, with the
 * warehouse under the warehouseCode key.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;
namespace Evtetro.WMS.Desktop.Services
{
    public class ValidateItemCodeUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/ValidateItem";
        private readonly string _companyCode;
        private readonly string _warehouseCode;
        private readonly string _itemCode;

        public ValidateItemCodeUrlBuilder(string webAddres, string companyCode, string warehouseCode, string itemCode) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseCode));
            Assert.True(!string.IsNullOrWhiteSpace(itemCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _itemCode = itemCode;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            return new NameValueCollection()
            {
                { "warehouseCode", _warehouseCode },
                { "itemCode", _itemCode },
                { "companyCode", _companyCode }
            };
        }
    }
}
