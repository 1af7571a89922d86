/*
 * Builds the URL for the simple ping endpoint that PingService.GetPingAsync calls, sending the
 * device id as deviceId.
 */
using Evtetro.WMS.Desktop.Utilities;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public class ServerCheckUrlBuilder : UriBuilderBase
    {
        public const string PATH = "api/Ping/GetPingSimple";
        private readonly string _deviceId;

        public ServerCheckUrlBuilder(string webAddres, string deviceId)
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
