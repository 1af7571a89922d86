/*
 * Builds the setup request for one device, sending the device id, a force-reload flag and the
 * default setup's address.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public class SetupUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/WMSSetup/Get";
        private readonly string _deviceId;
        private readonly bool _forceReload;
        public SetupUrlBuilder(string webAddres, string deviceId, bool forceReload = false)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(deviceId), "");
            _deviceId = deviceId;
            _forceReload = forceReload;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            // The default setup's web address and port are joined with a colon, UTF-8 encoded and
            // then Base64 encoded. Colons and slashes in the address therefore travel as one
            // opaque query value. The force flag is sent as True or False.
            var address = Convert.ToBase64String(Encoding.UTF8.GetBytes(
                $"{DeviceSettings.DefaultSetup.WebAddress}:{DeviceSettings.DefaultSetup.Port}"));

            return new NameValueCollection
            {
                { "deviceId", _deviceId },
                { "address", address },
                { "force", _forceReload.ToString()}
            };

        }
    }
}
