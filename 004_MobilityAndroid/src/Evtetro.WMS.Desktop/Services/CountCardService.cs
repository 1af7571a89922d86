/*
 * Fetches count card lookups from the server as one paged GET request and returns them as a
 * Lookup. A PagedCountCardLookupUrlBuilder turns the arguments into the query. Failed or empty
 * replies come back as a Lookup whose ErrorDescription holds the reason.
 */
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;
using System;
using System.Collections.Generic;
using RestSharp;
using System.Threading.Tasks;
using RestSharp.Serialization.Json;
using ExtensionMethods = Evtetro.WMS.Desktop.ExtensionMethod;

namespace Evtetro.WMS.Desktop.Services
{
    public class CountCardService : RestSharpPagedService<CountCardLookup>
    {

        public CountCardService()
            : base()
        {
        }

        public async Task<Lookup<CountCardLookup>> CountCardLookup(string filter)
        {
            // Asks only for active cards, passing page 0 and page size -1 unchanged to the paged
            // overload.
            return await CountCardLookup(true, filter, 0, -1);
        }
        public async Task<Lookup<CountCardLookup>> CountCardLookup(bool active, string filter, int currentPage, int pageSize)
        {
            Lookup<CountCardLookup> set = new Lookup<CountCardLookup>();
            PagedCountCardLookupUrlBuilder builder = new PagedCountCardLookupUrlBuilder(BaseAddress,
                CompanyCode, active, ExtensionMethods.NullToEmptyString(filter), currentPage, pageSize);

            // Sets the inherited TIMEOUT_MS to 50 000 ms before this request is sent.
            TIMEOUT_MS = 50000;
            IRestResponse response = await GetResponseAsync(builder, CompressionRequestMode.IfSizeExceeds4KB);

            if (ResponseStatus.Completed == response.ResponseStatus && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                Lookup<CountCardLookup> countCardSet = deserializer.Deserialize<Lookup<CountCardLookup>>(response);
                if (countCardSet != null)
                {
                    set = countCardSet;
                }
                else
                {
                    // The body was read but deserialized to null, so the caller gets an empty set
                    // carrying the transport error message, which can itself be null.
                    set.ErrorDescription = response.ErrorMessage;
                }
            }
            else
            {
                // Falls back to the status name, for example "TimedOut", when the transport gave
                // no error message.
                set.ErrorDescription = response.ErrorMessage ?? response.ResponseStatus.ToString();
            }
            return set;
        }
        /// <summary>
        /// Left empty, so count card items are not changed here.
        /// </summary>
        protected override void ProcItems(IEnumerable<CountCardLookup> items)
        {
        }
    }
}
