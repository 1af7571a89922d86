/*
 * Validates a batch number against the server. It builds a ValidateTrxBatchNumberUriBuilder from
 * the inherited BaseAddress and CompanyCode and sets the inherited TIMEOUT_MS to 50000 before
 * awaiting GetResponseAsync. A response that completes with content is then deserialized into a
 * ResponseSet.
 */
using System;
using System.Threading.Tasks;

using RestSharp;
using RestSharp.Serialization.Json;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services.Utilities.UrlBuilders;

namespace Evtetro.WMS.Desktop.Services
{
    public class IMRcptService : RestSharpServiceBase
    {

        /// <summary>
        /// ValidateTrxBatchNumberAsync
        /// </summary>
        /// <returns></returns>
        public async Task<ResponseSet> ValidateTrxBatchNumberAsync(string batchNumber)
        {
            // Starts as an empty ResponseSet. A failed request, missing content or a null
            // deserialization result therefore still returns an object rather than null.
            var result = new ResponseSet();

            var builder = new ValidateTrxBatchNumberUriBuilder(BaseAddress, CompanyCode, batchNumber);

            TIMEOUT_MS = 50000;
            IRestResponse response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                JsonDeserializer deserial = new JsonDeserializer();
                var ireponse = deserial.Deserialize<ResponseSet>(response);
                if (ireponse != null)
                {
                    result = ireponse;
                }
            }
            return result;
        }
    }
}
