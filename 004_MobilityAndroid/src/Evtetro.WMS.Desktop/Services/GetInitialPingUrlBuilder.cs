/*
 * Builds the URL for the initial ping endpoint that PingService.GetDeviceAuthStatusAsync calls.
 * The device id is the only query parameter.
 */
using Evtetro.WMS.Desktop.Utilities;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public class GetInitialPingUrlBuilder : UriBuilderBase
    {
        public const string PATH = "api/Ping/GetInitialPing";
        private readonly string _deviceId;

        public GetInitialPingUrlBuilder(string webAddres, string deviceId)
            : base(webAddres)
        {
            // Asserts that the device id is not null, empty or whitespace before it is stored.
            Assert.True(!string.IsNullOrWhiteSpace(deviceId), "");
            _deviceId = deviceId;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("deviceId", _deviceId);
            return collection;
        }
    }
}
