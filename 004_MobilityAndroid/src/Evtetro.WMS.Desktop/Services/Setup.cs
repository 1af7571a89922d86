/*
 * Fetches the warehouse setup for this device from the server and always returns a WMSSetup
 * instead of throwing. On success that is the parsed setup. When the call is unauthorized, the
 * body cannot be parsed or an exception occurs, it is an object carrying ErrorDescription. When no
 * usable body arrived, it is the default object with CustomerId -1.
 */
using Evtetro.WMS.Desktop.DataAccess;
using RestSharp;
using RestSharp.Serialization.Json;
using Evtetro.Common;
using System;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop.Services
{
    public class WMSSetupService : RestSharpServiceBase
    {
        #region Constructors
      
        public WMSSetupService()
        {
        }
        #endregion

        #region Methods

        public async Task<WMSSetup> GetWMSSetupAsync(int timeout = 90000, bool forceReload=false)
        {
            // CustomerId -1 marks that no setup was received. It survives whenever the response
            // body is not usable.
            WMSSetup setup = new WMSSetup { CustomerId = -1 };

            try
            {
                SetupUrlBuilder builder = new SetupUrlBuilder(BaseAddress, DeviceId, forceReload);
                // Sets the base class's TIMEOUT_MS from the argument before the request. The
                // default is 90 seconds.
                TIMEOUT_MS = timeout;
                IRestResponse response = await this.GetResponseAsync(builder, CompressionRequestMode.GzipCompressedRequest);
                LogWriterClass.WriteLog("GETWMSAsync", "Server response: " + response.ResponseStatus, "");
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    LogWriterClass.WriteErrorLog("GetWMSAsync", "Server error: " + response.ErrorMessage, "");
                }

                // An unauthorized response returns at once with the body as the error, skipping
                // the Modifications default below.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return new WMSSetup { ErrorDescription = response.Content };
                }

                // Non-OK statuses other than 500 are only logged. The body is still parsed if the
                // request completed and the body is neither empty nor the JSON literal null.
                if (response.StatusCode != System.Net.HttpStatusCode.InternalServerError && response.ResponseStatus == ResponseStatus.Completed && response.Content != null && response.Content.Length > 0 && response.Content != "null")
                {
                    var temp = new JsonDeserializer().Deserialize<WMSSetup>(response);
                    if (temp != null)
                    {
                        setup = temp;
                    }
                    else
                    {
                        setup.ErrorDescription = response.Content.NullToEmptyString();
                    }
                }

                // Ensures a non-null Modifications list on every path that reaches this point.
                if (setup.Modifications == null)
                {
                    setup.Modifications = new System.Collections.Generic.List<Modification>();
                }
            }
            catch (Exception ex)
            {
                return new WMSSetup { ErrorDescription = ex.Message };
            }

            return setup;
        }
        #endregion
    }
}
