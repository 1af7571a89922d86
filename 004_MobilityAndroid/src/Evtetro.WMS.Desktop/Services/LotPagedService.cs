/*
 * Fetches one page of lot records from the server and returns it as a Lookup of FreezeItem. The
 * short overload fills in physical-count defaults and calls the full one. The full overload builds
 * a PagedLotLookupUrlBuilder, posts the request and deserializes the JSON body. When the request
 * fails or the body yields no object, an empty Lookup carrying the response's error text is
 * returned instead.
 */
using System;
using Evtetro.WMS.Desktop.DataAccess;
using RestSharp;
using RestSharp.Serialization.Json;

namespace Evtetro.WMS.Desktop.Services
{
    public class LotPagedService : RestSharpPagedService<FreezeItem>
    {
        public async System.Threading.Tasks.Task<Lookup<FreezeItem>> LotLookupPaged(string filter, string warehouseCode)
        {
            // The freeze flag is the inverse of the profile's optional-freeze setting; page 0 and
            // page size -1 are passed through unchanged.
            return await LotLookupPaged(filter, !DeviceSettings.CurrentProfile.AllowPhysicalCountFreezeFileAsOptional,
                warehouseCode, string.Empty, string.Empty, (int)ExtensionMethod.TransactionCode.PhysicalCount, 0, -1);
        }

        public async System.Threading.Tasks.Task<Lookup<FreezeItem>> LotLookupPaged(string filter, bool useFreeze, string warehouseCode, string binLocation, string orderNo, int tranCode, int currentPage, int pageSize)
        {
            var lt = new Lookup<FreezeItem>();
            var urlBuilder = new PagedLotLookupUrlBuilder(BaseAddress, CompanyCode, useFreeze, warehouseCode, binLocation, filter.NullToEmptyString(),
                orderNo, tranCode, currentPage, pageSize);

            TIMEOUT_MS = 50000; //Sometime thiscall is too long timeout...so let's bump it up to avoid this from happening for now.
            var response = await GetResponseAsync(urlBuilder, CompressionRequestMode.Post);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                var myVar = new JsonDeserializer();
                var returnedObj = myVar.Deserialize<Lookup<FreezeItem>>(response);
                if (returnedObj != null)
                {
                    lt = returnedObj;
                }
                else
                {
                    lt.ErrorDescription = response.ErrorMessage;
                }
            }
            else
            {
                // ErrorMessage is preferred, and the status description is the fallback when it is
                // null.
                lt.ErrorDescription = response.ErrorMessage ?? response.StatusDescription;
            }

            return lt;
        }

        protected override void ProcItems(System.Collections.Generic.IEnumerable<FreezeItem> items)
        {
        }
    }
}
