/*
 * Builds the address of the Utilities ValidateItem call. The company code, taken from the caller
 * rather than from device settings, goes into the path. The item code is sent as the itemCode
 * query value, and both codes must be non-blank.
 */
using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public class ValidateItemForAliasUriBuilder : UriBuilderBase {
        const string PATH_PATT = "api/Utilities/{0}/ValidateItem";

        readonly string _companyCode;
        readonly string _itemCode;

        public ValidateItemForAliasUriBuilder(string webAddress, string companyCode, string itemCode)
            : base(webAddress) {

            Assert.True(!String.IsNullOrWhiteSpace(companyCode));
            Assert.True(!String.IsNullOrWhiteSpace(itemCode));

            _companyCode = companyCode;
            _itemCode = itemCode;

            // Company C01 gives api/Utilities/C01/ValidateItem.
            _path = String.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters() {
            var parameters = new NameValueCollection();
            parameters.Add("itemCode", _itemCode);

            return parameters;
        }
    }
}
