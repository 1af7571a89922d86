/*
 * Fetches the print configuration for one device and user. The constructor stores both ids, and
 * GetPrintConfigAsync builds a PrintSetupUrlBuilder request with the given timeout and turns the
 * reply into a Lookup<PrintConfig>. Exceptions raised while building or sending the request are
 * returned as an ErrorDescription rather than thrown.
 */
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serialization.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;
using ExtensionMethods = Evtetro.WMS.Desktop.ExtensionMethod;

namespace Evtetro.WMS.Desktop.Services
{
    public class PrintSetupService : RestSharpServiceBase
    {
        private string _deviceID;
        private string _userID;

        public PrintSetupService(string deviceID, string userID)
        {
            _deviceID = deviceID;
            _userID = userID;
        }

        /// <summary>
        /// The default timeout is 90 000 ms, and it is written to the inherited TIMEOUT_MS before
        /// the request.
        /// </summary>
        public async Task<Lookup<PrintConfig>> GetPrintConfigAsync(int timeout = 90000)
        {
            Lookup<PrintConfig> setup = new Lookup<PrintConfig>();

            try
            {
                var builder = new PrintSetupUrlBuilder(BaseAddress, _deviceID, _userID);
                TIMEOUT_MS = timeout;
                var response = await GetResponseAsync(builder, CompressionRequestMode.IfSizeExceeds4KB);

                // A 500 reply skips parsing, so an empty Lookup without an error description is
                // returned.
                if (response.StatusCode != System.Net.HttpStatusCode.InternalServerError)
                {
                    // An empty body or the literal body "null" also leaves the empty Lookup with
                    // no error.
                    if (ResponseStatus.Completed == response.ResponseStatus && response.Content != null &&
                        response.Content.Length > 0 && response.Content != "null")
                    {
                        var deserializer = new JsonDeserializer();
                        Lookup<PrintConfig> printConfigResSet = deserializer.Deserialize<Lookup<PrintConfig>>(response);
                        if (printConfigResSet != null)
                        {
                            setup = printConfigResSet;
                        }
                        else
                        {
                            // A body that does not deserialize into a Lookup is returned as the
                            // error text.
                            setup.ErrorDescription = ExtensionMethods.NullToEmptyString(response.Content);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                return new Lookup<PrintConfig>() { ErrorDescription = ex.Message };
            }

            return setup;
        }

    }
}
