/*
 * Checks that the server can be reached and that the device is authorised. GetPingAsync calls the
 * simple ping endpoint with a 15-second timeout and copies two response headers into the
 * deserialized ResponseSet. GetDeviceAuthStatusAsync calls the initial ping endpoint with a
 * 10-second timeout. Request exceptions are caught in both methods, and a fresh ResponseSet is
 * returned instead of throwing.
 */
using RestSharp;
using RestSharp.Serialization.Json;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;
using System;
using System.Threading.Tasks;
using System.Linq;
using ExtensionMethods = Evtetro.WMS.Desktop.ExtensionMethod;

namespace Evtetro.WMS.Desktop.Services
{

    public class PingService : RestSharpServiceBase
    {
        public async Task<ResponseSet> GetPingAsync(Action<Exception> error)
        {
            UriBuilderBase builder = new ServerCheckUrlBuilder(BaseAddress, DeviceSettings.DeviceId);

            TIMEOUT_MS = 15000;

            try
            {
                IRestResponse response = await GetResponseAsync(builder, CompressionRequestMode.NotSet);

                if (ResponseStatus.Completed == response.ResponseStatus && response.Content != null)
                {
                    var deserializer = new JsonDeserializer();
                    var set = deserializer.Deserialize<ResponseSet>(response);

                    if(set != null)
                    {
                        // Header names are compared with exact case, so only a header named
                        // "connectit" is copied; a null value becomes an empty string.
                        Parameter parameter = response.Headers.FirstOrDefault(h => h.Name == "connectit");
                        if (parameter != null)
                        {
                            set.StringValue = ExtensionMethods.NullToEmptyString(parameter.Value);
                        }

                        parameter = response.Headers.FirstOrDefault(h => h.Name == "enablelogging");
                        if (parameter != null)
                        {
                            // Any value whose text contains "true" in any case sets 1, for example
                            // "True" gives 1 and "false" gives 0.
                            set.Int32Value = parameter.Value.ToString().ToLower().Contains("true") ? 1 : 0;
                        }

                        return set;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to the callback only when one was supplied; otherwise it
                // is dropped.
                if(error != null)
                {
                    error?.Invoke(ex);
                }
            }

            // Reached after an exception, a transport failure, an empty body or a body that
            // deserializes to null.
            return new ResponseSet();
        }

        public async Task<ResponseSet> GetDeviceAuthStatusAsync()
        {
            ResponseSet res = new ResponseSet();
            UriBuilderBase builder = new GetInitialPingUrlBuilder(BaseAddress, DeviceSettings.DeviceId);

            TIMEOUT_MS = 10000;
            try
            {
                IRestResponse response = await GetResponseAsync(builder, CompressionRequestMode.NotSet);

                if (ResponseStatus.Completed == response.ResponseStatus && response.Content != null)
                {
                    var deserializer = new JsonDeserializer();
                    res = deserializer.Deserialize<ResponseSet>(response);

                    // A completed reply that deserializes to null is reported as "unauthorized",
                    // while a transport failure or exception returns the empty ResponseSet without
                    // that text.
                    if (res == null)
                        res = new ResponseSet() { ErrorDescription = "unauthorized" };

                }
            }
            catch (Exception)
            {
            }

            return res;
        }
    }
}
