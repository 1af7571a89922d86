/*
 * Fetches the trash reason codes for the inherited CompanyCode, the same way as
 * IssuesService.GetTrashReasonCodesAsync. It sets a 50000 timeout and deserializes the response
 * when it completes with content. A non-null result is returned as it is.
 */
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using RestSharp;
using Evtetro.WMS.Desktop.Services.Utilities.UrlBuilders;
using RestSharp.Serialization.Json;
using System.Linq;
using Evtetro.WMS.Desktop.Services;


namespace Evtetro.WMS.Desktop.Services
{

    public class TrashReasonService : RestSharpServiceBase
    {
        public async Task<Lookup<TrashReasonLookup>> GetTrashReasonCodesAsync()
        {
            // This empty lookup is returned when the request fails or deserializes to null. It has
            // an empty record list, with the response's ErrorMessage in ErrorDescription.
            var oLookup = new Lookup<TrashReasonLookup> { RecordList = new System.Collections.Generic.List<TrashReasonLookup>() };
            var builder = new TrashReasonUrlBuilder(BaseAddress, CompanyCode);

            TIMEOUT_MS = 50000;
            IRestResponse response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                JsonDeserializer deserial = new JsonDeserializer();
                var result = deserial.Deserialize<Lookup<TrashReasonLookup>>(response);
                if (result != null)
                {
                    return result;
                }
            }
            oLookup.ErrorDescription = response.ErrorMessage;
            return oLookup;
        }
    }
}
