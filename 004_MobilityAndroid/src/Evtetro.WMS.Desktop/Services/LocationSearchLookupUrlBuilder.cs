/*
 * Builds the GET URL for the picking lines of one sales order in one warehouse, which
 * PickingService sends. Every constructor value is required except the flag, and each one becomes
 * a query parameter.
 */
using Evtetro.WMS.Desktop.Utilities;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public class PickingUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/WavePick/GetPickingLines";
        private readonly string _warehouseCode;
        private readonly string _salesOrderNo;
        private readonly string _userID;
        /// <summary>
        /// Kept as a short and sent as its decimal text, so 1 becomes "1".
        /// </summary>
        private readonly short _allowMultiUserPicking;
        private readonly string _companyCode;

        public PickingUrlBuilder(string webAddres, string warehouseCode, string salesOrderNo, string userId, short allowMultiUserPicking, string companyCode)
            : base(webAddres)
        {
            // Warehouse, sales order, user and company must each be non-blank; the multi-user flag
            // is not checked.
            Assert.True(!string.IsNullOrWhiteSpace(warehouseCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(salesOrderNo), "");
            Assert.True(!string.IsNullOrWhiteSpace(userId), "");
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _warehouseCode = warehouseCode;
            _salesOrderNo = salesOrderNo;
            _userID = userId;
            _allowMultiUserPicking = allowMultiUserPicking;
            _companyCode = companyCode;

            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();

            collection.Add("warehouseCode", _warehouseCode);
            collection.Add("salesOrderNo", _salesOrderNo);
            collection.Add("userID", _userID);
            // Short.ToString() uses the current culture, which for small whole numbers gives plain
            // digits such as "0" or "1".
            collection.Add("allowMultiUserPicking", _allowMultiUserPicking.ToString());
            collection.Add("companyCode", _companyCode);

            return collection;
        }
    }
}
