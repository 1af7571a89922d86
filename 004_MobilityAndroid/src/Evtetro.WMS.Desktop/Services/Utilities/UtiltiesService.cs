/*
 * Uploads an item alias by one of two routes and returns a ResponseSet either way. Newer servers
 * and non-live mode get a JSON POST through the desktop client; other cases get a URL-built
 * request whose reply is deserialized with RestSharp.
 */
using RestSharp;
using RestSharp.Serialization.Json;
using System;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services.Utilities.UrlBuilders;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services.Utilities
{

    public class UtiltiesService : RestSharpServiceBase
    {
        public async Task<ResponseSet> AliasItemPopulateTransaction(string itemCode, string aliasItem, string description)
        {
            ResponseSet response = new ResponseSet();

            // For example, version 16.0530 in live mode takes the URL route, while 16.0531, or any
            // version outside live mode, takes the POST route.
            if (DesktopClient.ConnectItVersion() >= 16.0531 || !DesktopClient.AppHeaderModel.IsLiveMode)
            {
                string action = $"Populate/PostPopulateUtilTransaction?companyCode={DeviceSettings.CurrentCompanyCode}";

                var request = new PopulateUtilItem()
                {
                    CompanyCode = DeviceSettings.CurrentCompanyCode,
                    ItemCode = itemCode,
                    MasUserID = DeviceSettings.CurrentUser.ERPCode,
                    AliasItem = aliasItem,
                    Description = description,
                    DeviceID = DeviceSettings.DeviceId,
                    UOM = "EACH"
                };

                response = await DesktopClient.PostJsonResponseSetAsync(action, request, $"Please wait while the alis is uploaded...", true, 90);
            }
            else
            {
                var urlBuilder = new PopulateAliasItemTransactionUrlBuilder(BaseAddress, CompanyCode,
                                            DeviceSettings.CurrentUser.ERPCode, itemCode, aliasItem, description);

                // Sets the inherited timeout to 50,000 ms before the request, and it stays at that
                // value for later calls on this instance.
                TIMEOUT_MS = 50 * 1000;
                var responses = await GetResponseAsync(urlBuilder);
                if (responses.ResponseStatus == ResponseStatus.Completed && responses.Content != null)
                {
                    var deserializer = new JsonDeserializer();
                    var lookupObj = deserializer.Deserialize<ResponseSet>(responses);
                    if (lookupObj != null)
                    {
                        return lookupObj;
                    }
                }
                // Reached when the request did not complete, the content was null, or
                // deserialization gave null; the transport's error message is then copied into the
                // otherwise empty response.
                response.ErrorDescription = responses.ErrorMessage;
            }
            return response;
        }
    }
}
