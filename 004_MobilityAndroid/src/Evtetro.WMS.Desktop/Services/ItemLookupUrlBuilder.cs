/*
 * Builds the address of the IMRcptItem ItemLookup call. The company code comes from device
 * settings and goes into the path. The warehouse code, which must be non-blank like the company
 * code, is passed back by GetParameters as the warehouseCode query value.
 */
using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public class ItemLookupUrlBuilder : UriBuilderBase {
        const string PATH_PATT = "api/IMRcptItem/{0}/ItemLookup";

        readonly string _companyCode;
        readonly string _warehouseCode;

        public ItemLookupUrlBuilder(string webAddres, string warehouseCode)
            : base(webAddres) {
            var companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!String.IsNullOrWhiteSpace(companyCode));
            Assert.True(!String.IsNullOrWhiteSpace(warehouseCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;

            // Company C01 gives api/IMRcptItem/C01/ItemLookup.
            _path = String.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters() {
            var parameters = new NameValueCollection();
            parameters.Add("warehouseCode", _warehouseCode);

            return parameters;
        }
    }
}
