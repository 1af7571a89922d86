/*
 * Builds the address of the Warehouse GetWarehouseItems call that ItemWarehouseService uses. It
 * puts the caller's company code in the path and sends the warehouse code under the warehouseCode
 * query name.
 */
using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public class WarehouseItemsUrlBuilder : UriBuilderBase {

        const string PATH_PATT = "api/Warehouse/{0}/GetWarehouseItems";

        readonly string _companyCode;
        readonly string _warehouseCode;

        public WarehouseItemsUrlBuilder(string webAddress, string companyCode, string warehouseCode)
            : base(webAddress) {

            // Only the company code is checked; the warehouse code is passed through even when
            // blank.
            Assert.True(!String.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;

            _path = String.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters() {
            var parameters = new NameValueCollection();
            parameters.Add("warehouseCode", _warehouseCode);

            return parameters;
        }
    }
}
