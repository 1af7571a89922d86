/*
 * Builds the URL for the print configuration endpoint. Device id and user id are sent as the query
 * parameters deviceID and userID.
 */
using Evtetro.WMS.Desktop.Utilities;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public class PrintSetupUrlBuilder : UriBuilderBase
    {
        private const string PATH = "api/Print/GetPrintConfig";
        private readonly string _deviceId;
        private readonly string _userId;

        public PrintSetupUrlBuilder(string webAddres, string deviceID, string userId)
            : base(webAddres)
        {
            // Both the device id and the user id must be non-blank when the builder is created.
            Assert.True(!string.IsNullOrWhiteSpace(deviceID), "");
            Assert.True(!string.IsNullOrWhiteSpace(userId), "");

            _deviceId = deviceID;
            _userId = userId;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("deviceID", _deviceId);
            // The user id is passed through NullToEmptyString, while the device id is added as
            // stored.
            collection.Add("userID", ExtensionMethod.NullToEmptyString(_userId));
            return collection;
        }
    }
}
