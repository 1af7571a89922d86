/*
 * Builds the address of the Utilities ItemLookup call for the company in device settings. The
 * formatted path carries the only input, which is the company code.
 */
using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public class ItemLookupForAliasUrlBuilder : UriBuilderBase {

        const string PATH_PATT = "api/Utilities/{0}/ItemLookup";

        readonly string _companyCode;

        public ItemLookupForAliasUrlBuilder(string webAddres)
            : base(webAddres) {

            var companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!String.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _path = String.Format(PATH_PATT, _companyCode);
        }

        /// <summary>
        /// Returns a new, empty collection, because this call sends no query values.
        /// </summary>
        protected override NameValueCollection GetParameters() {
            return new NameValueCollection();
        }
    }
}
