/*
 * Builds the address of the WavePick GetItemByDeviceID call. Unlike the builders that read the
 * company from device settings, this one takes the company code from its caller. Both the company
 * code and the device ID must be non-blank, and the device ID is sent as the deviceID query value.
 */
using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public class GetItemByDeviceIDUriBuilder : UriBuilderBase {
        const string PATH_PATT = "api/WavePick/{0}/GetItemByDeviceID";

        readonly string _companyCode;
        readonly string _deviceID;

        public GetItemByDeviceIDUriBuilder(string webAddress, string companyCode, string deviceID)
            : base(webAddress) {

            Assert.True(!String.IsNullOrWhiteSpace(companyCode));
            Assert.True(!String.IsNullOrWhiteSpace(deviceID));

            _companyCode = companyCode;
            _deviceID = deviceID;

            _path = String.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters() {
            var parameters = new NameValueCollection();
            parameters.Add("deviceID", _deviceID);

            return parameters;
        }
    }
}
