/*
 * Builds the request for api/IMTrx/ValidateLotSerial, which carries one lot or serial number
 * together with the item, warehouse and bin it belongs to.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;
namespace Evtetro.WMS.Desktop.Services
{
    public class ValidateItemLotSerialUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/ValidateLotSerial";
        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _itemCode;
        private readonly string _binFrom;
        private readonly string _itemLotNumber;

        /// <summary>
        /// All five values must be non-blank, including the lot or serial number, whereas the bin
        /// validators in this namespace accept an empty lotSerNo.
        /// </summary>
        public ValidateItemLotSerialUrlBuilder(string webAddres, string companyCode, string warehouseFrom, string itemCode, string binFrom, string itemLotNumber) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom));
            Assert.True(!string.IsNullOrWhiteSpace(itemCode));
            Assert.True(!string.IsNullOrWhiteSpace(binFrom));
            Assert.True(!string.IsNullOrWhiteSpace(itemLotNumber));

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom;
            _itemCode = itemCode;
            _binFrom = binFrom;
            _itemLotNumber = itemLotNumber;
            _path = PATH;
        }

        /// <summary>
        /// The keys differ from the field names: the warehouse is sent as warehouseCode, the bin as
        /// binCode and the lot number as lotSerialNo. The first two match the keys used for
        /// LotSnLookup.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            return new NameValueCollection()
            {
                { "warehouseCode", _warehouseFrom },
                { "itemCode", _itemCode },
                { "binCode", _binFrom },
                { "lotSerialNo", _itemLotNumber },
                { "companyCode", _companyCode }
            };
        }
    }
}
