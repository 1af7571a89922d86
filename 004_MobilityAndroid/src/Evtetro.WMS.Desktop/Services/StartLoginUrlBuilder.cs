/*
 * Builds the LoginWMSUser address that LoginService calls. It sends the device ID, the user ID and
 * a constant isMobility flag as query values, and both IDs must be non-blank.
 */
using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public class StartLoginUrlBuilder : UriBuilderBase {
        /// <summary>
        /// A fixed path with no company code formatted in, unlike the other builders.
        /// </summary>
        public const string PATH = "api/LoginWMSUser/Get";

        readonly string _deviceId;
        readonly string _erpCode;

        public StartLoginUrlBuilder(string webAddres, string deviceId, string erpCode)
            : base(webAddres) {
            Assert.True(!String.IsNullOrWhiteSpace(deviceId));
            Assert.True(!String.IsNullOrWhiteSpace(erpCode));

            _deviceId = deviceId;
            _erpCode = erpCode;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters() {
            var parameters = new NameValueCollection();
            parameters.Add("deviceId", _deviceId);
            parameters.Add("userid", _erpCode);
            // Sent on every request as the literal string true.
            parameters.Add("isMobility", "true");

            return parameters;
        }
    }
}
