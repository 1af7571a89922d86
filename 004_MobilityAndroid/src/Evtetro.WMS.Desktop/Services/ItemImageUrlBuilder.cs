/*
 * Builds the address of the Item GetImageFromCode call. The company code from device settings goes
 * into the path, and the item code is sent as the itemCode query value.
 */
using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public class ItemImageUrlBuilder : UriBuilderBase {
        const string PATH_PATT = "api/Item/{0}/GetImageFromCode";

        readonly string _companyCode;
        readonly string _itemCode;

        public ItemImageUrlBuilder(string webAddres, string itemCode)
            : base(webAddres) {
            var companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!String.IsNullOrWhiteSpace(companyCode));
            Assert.True(!String.IsNullOrWhiteSpace(itemCode));

            _companyCode = companyCode;
            _itemCode = itemCode;

            // For example, company C01 and item ABC give the path api/Item/C01/GetImageFromCode,
            // with ABC supplied under itemCode by GetParameters.
            _path = String.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters() {
            var parameters = new NameValueCollection();
            parameters.Add("itemCode", _itemCode);

            return parameters;
        }
    }
}
