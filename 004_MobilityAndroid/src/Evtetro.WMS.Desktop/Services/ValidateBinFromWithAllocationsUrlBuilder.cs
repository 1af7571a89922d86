/*
 * Builds the request for api/IMTrx/ValidateBinFromWithAllocations. Besides the company, warehouse,
 * item and bin, it sends a numeric transaction code and a lot or serial number, and it always
 * sends all six keys with no fallback set.
 */
using Evtetro.WMS.Desktop.Utilities;
using System.Collections.Specialized;
namespace Evtetro.WMS.Desktop.Services
{
    public class ValidateBinFromWithAllocationsUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/ValidateBinFromWithAllocations";
        private readonly string _companyCode;
        private readonly string _warehouseFrom;
        private readonly string _itemCode;
        private readonly string _binFrom;
        private readonly int _tranCode;
        private readonly string _lotSerNo;

        /// <summary>
        /// tranCode defaults to ExtensionMethod.TransactionCode.InventoryTransfers and lotSerNo to
        /// an empty string, so callers can omit both. The four codes before them are checked as
        /// non-blank.
        /// </summary>
        public ValidateBinFromWithAllocationsUrlBuilder(string webAddres, string companyCode, string warehouseFrom, string itemCode, string binFrom, ExtensionMethod.TransactionCode tranCode = ExtensionMethod.TransactionCode.InventoryTransfers, string lotSerNo = "") : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseFrom));
            Assert.True(!string.IsNullOrWhiteSpace(itemCode));
            Assert.True(!string.IsNullOrWhiteSpace(binFrom));

            _companyCode = companyCode;
            _warehouseFrom = warehouseFrom;
            _itemCode = itemCode;
            _binFrom = binFrom;
            // The enum is stored as its underlying integer and sent through int.ToString(), so the
            // endpoint receives a number rather than a member name. Renumbering the enum therefore
            // changes what is sent.
            _tranCode = (int)tranCode;
            // A lot number passed explicitly as null goes through NullToEmptyString before being
            // stored.
            _lotSerNo = lotSerNo.NullToEmptyString();
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection result = new NameValueCollection()
            {
                { "warehouseFrom", _warehouseFrom },
                { "itemCode", _itemCode },
                { "binFrom", _binFrom },
                { "tranCode", _tranCode.ToString() },
                { "companyCode", _companyCode },
                { "lotSerNo", _lotSerNo}
            };

            return result;
        }
    }
}
