/*
 * Builds the request for api/IMTrx/LotSnLookup from a company, a warehouse, an item and a bin. The
 * constructor checks that all four are non-blank, and GetParameters returns them.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;
namespace Evtetro.WMS.Desktop.Services
{
    public class ItemLotSerialListUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/LotSnLookup";
        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _itemCode;
        private readonly string _binFrom;

        public ItemLotSerialListUrlBuilder(string webAddres, string companyCode, string warehouseFrom, string itemCode, string binFrom) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom));
            Assert.True(!string.IsNullOrWhiteSpace(itemCode));
            Assert.True(!string.IsNullOrWhiteSpace(binFrom));

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom;
            _itemCode = itemCode;
            _binFrom = binFrom;
            _path = PATH;
        }

        /// <summary>
        /// These values go out under different keys than the bin lookup builders use: the warehouse
        /// is sent as warehouseCode and the bin as binCode.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            return new NameValueCollection()
            {
                { "warehouseCode", _warehouseFrom },
                { "itemCode", _itemCode },
                { "binCode", _binFrom },
                { "companyCode", _companyCode }
            };
        }
    }
}
