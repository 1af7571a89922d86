/*
 * Loads the wave pick lines for one sales order. The constructor stores warehouse, order, user,
 * multi-user flag and company code. GetPickingLinesAsync passes them to PickingUrlBuilder, sends
 * the request with the given timeout and turns the reply into a Lookup<WavePickLine>. Exceptions
 * raised while building or sending the request are caught and returned as an ErrorDescription
 * rather than thrown.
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
    public class PickingService : RestSharpServiceBase
    {
        private string _warehouseCode;
        private string _salesOrderNo;
        private string _userID;
        private short _allowMultiUserPicking;
        private string _companyCode;

        public PickingService(string warehouseCode, string salesOrderNo, string userId, short allowMultiUserPicking, string companyCode)
        {
            _warehouseCode = warehouseCode;
            _salesOrderNo = salesOrderNo;
            _userID = userId;
            _allowMultiUserPicking = allowMultiUserPicking;
            _companyCode = companyCode;
        }

        /// <summary>
        /// The default timeout is 90 000 ms, and it is written to the inherited TIMEOUT_MS before
        /// the request.
        /// </summary>
        public async Task<Lookup<WavePickLine>> GetPickingLinesAsync(int timeout = 90000)
        {
            Lookup<WavePickLine> setup = new Lookup<WavePickLine>();

            try
            {
                var builder = new PickingUrlBuilder(BaseAddress, _warehouseCode, _salesOrderNo, _userID, _allowMultiUserPicking, _companyCode);
                TIMEOUT_MS = timeout;
                var response = await GetResponseAsync(builder, CompressionRequestMode.IfSizeExceeds4KB);

                // A 500 reply skips all parsing, so the caller gets an empty Lookup with no error
                // description.
                if (response.StatusCode != System.Net.HttpStatusCode.InternalServerError)
                {
                    // The body must be non-empty and not the literal text "null"; otherwise the
                    // empty Lookup is returned without an error.
                    if (ResponseStatus.Completed == response.ResponseStatus && response.Content != null &&
                        response.Content.Length > 0 && response.Content != "null")
                    {
                        var deserializer = new JsonDeserializer();
                        Lookup<WavePickLine> wavePickLineSet = deserializer.Deserialize<Lookup<WavePickLine>>(response);
                        if (wavePickLineSet != null)
                        {
                            setup = wavePickLineSet;
                        }
                        else
                        {
                            // When the body cannot be turned into a Lookup, the raw body text
                            // becomes the error description.
                            setup.ErrorDescription = ExtensionMethods.NullToEmptyString(response.Content);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A new Lookup is returned here, so anything already placed in setup is dropped.
                return new Lookup<WavePickLine>() { ErrorDescription = ex.Message };
            }

            return setup;
        }

    }
}
