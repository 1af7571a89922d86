using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    /// <summary>
    /// Builds the request for the warehouses holding one item. The caller supplies the company
    /// code.
    /// </summary>
    public class ItemWarehouseUrlBuilder : UriBuilderBase {

        const string PATH_PATT = "api/Item/{0}/GetItemWarehouses";

         readonly string _companyCode;
         readonly string _itemCode;

        public ItemWarehouseUrlBuilder(string webAddress, string companyCode, string itemCode)
            : base(webAddress) {

            // Only the company is checked, so itemCode is passed through as given.
            Assert.True(!String.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _itemCode = itemCode;

            // For company "C1" the path is "api/Item/C1/GetItemWarehouses".
            _path = String.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters() {
            var parameters = new NameValueCollection();
            // The item code goes out under the parameter name "id".
            parameters.Add("id", _itemCode);

            return parameters;
        }
    }
}
