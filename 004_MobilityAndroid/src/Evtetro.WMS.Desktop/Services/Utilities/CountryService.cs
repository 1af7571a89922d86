/*
 * Fetches the country list for the configured company code and returns the deserialized lookup as
 * is, or an empty lookup carrying the response's error message.
 */
using System.Threading.Tasks;
using RestSharp;
using RestSharp.Serialization.Json;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services.Utilities.UrlBuilders;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.Services.Utilities
{
    public class CountryService : RestSharpServiceBase
    {
        public async Task<Lookup<Country>> GetCountriesAsync()
        {
            var oLookup = new Lookup<Country>
            {
                RecordList = new List<Country>()
            };

            var urlBuilder = new CountryUrlBuilder(BaseAddress, CompanyCode);

            TIMEOUT_MS = 50 * 1000;
            // There is no try/catch here, so exceptions from the request reach the caller, unlike
            // the review item service.
            var response = await GetResponseAsync(urlBuilder);
            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                var lookupObj = deserializer.Deserialize<Lookup<Country>>(response);
                if (lookupObj != null)
                {
                    return lookupObj;
                }
            }
            // Reached when the request did not complete, had no body, or deserialized to null;
            // callers get an empty RecordList with the response's error message.
            oLookup.ErrorDescription = response.ErrorMessage;
            return oLookup;
        }
    }
}
