/*
 * Holds the event arguments for a setup-completed event, with its two flags, and the issue lookups
 * that call the server. Each IssuesService method builds a URL builder, sets the inherited
 * TIMEOUT_MS to 50000, awaits GetResponseAsync and deserializes a response that completed with
 * content. The two job lookups then stamp each record with an ID and the current company code
 * taken from DeviceSettings. JobBindingService calls these job lookups one page at a time.
 */
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using RestSharp;
using Evtetro.WMS.Desktop.Services.Utilities.UrlBuilders;
using RestSharp.Serialization.Json;
using System.Linq;
using Evtetro.WMS.Desktop.Services;
using System;
using Evtetro.Common;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// Event Arguments used for setup completed event
    /// </summary>
    public partial class SetupCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Setup Result
        /// </summary>
        public bool result { get; set; }

        /// <summary>
        /// don't not show warning message again
        /// </summary>
        public bool dontwarn { get; set; }
    }
}

namespace Evtetro.WMS.Desktop.Services
{
    public class IssuesService : RestSharpServiceBase
    {
        /// <summary>
        /// Returns the server's list when the response completes with content and deserializes to
        /// non-null. Otherwise it returns an empty lookup whose ErrorDescription holds the
        /// response's ErrorMessage.
        /// </summary>
        public async Task<Lookup<TrashReasonLookup>> GetTrashReasonCodesAsync()
        {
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

        /// <summary>
        /// GetJobLookupAsync
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="currentPage"></param>
        /// <param name="pageSize"></param>
        public async Task<Lookup<JobLookup>> GetJobLookupAsync(string filter , int currentPage, int pageSize)
        {
            // With this empty list, the returned lookup holds zero records rather than null when
            // the request does not complete or has no content.
            var list = new System.Collections.Generic.List<JobLookup>();
            var result = new Lookup<JobLookup> { RecordList = list };
            // The company code comes from DeviceSettings.CurrentCompanyCode, not from the
            // inherited CompanyCode that the trash reason lookup uses.
            string ssCompanyCode = DeviceSettings.CurrentCompanyCode;
            var builder = new PagedJobLookupUrlBuilder(BaseAddress, ssCompanyCode, filter, pageSize, currentPage);

            TIMEOUT_MS = 50000;
            IRestResponse response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                JsonDeserializer deserial = new JsonDeserializer();
                result = deserial.Deserialize<Lookup<JobLookup>>(response);
                if (result.RecordList.Count > 0)
                {
                    list = result.RecordList;
                    // Select followed by ToList runs the lambda only to change each record in
                    // place, and the new list is discarded. Because list is the same object as
                    // result.RecordList, the returned records carry the changes. For example, job
                    // "J100" in company "C1" gets the ID "J100||C1".
                    list.Select(i =>
                    {
                        i.ID = string.Format("{0}||{1}", i.JobNo, DeviceSettings.CurrentCompanyCode);
                        i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                        return i;
                    }).ToList();
                }
            }
            return result;
        }

        /// <summary>
        /// Follows the same flow as GetJobLookupAsync, but goes through
        /// SkyLineJobLookupPagedUrlBuilder. That builder also receives the lookup type, takes
        /// DeviceSettings.CurrentWarehouseCode as its truck argument, and picks a SkyLine2 path
        /// when HasSkyLine2 is set.
        /// </summary>
        public async Task<Lookup<JobLookup>> SkyLineGetJobLookupAsync(string lookupType, string filter, int currentPage, int pageSize)
        {
            var list = new System.Collections.Generic.List<JobLookup>();
            var result = new Lookup<JobLookup> { RecordList = list };
            
            var builder = new SkyLineJobLookupPagedUrlBuilder(BaseAddress, DeviceSettings.CurrentCompanyCode,DeviceSettings.CurrentWarehouseCode, lookupType, filter, pageSize, currentPage);

            TIMEOUT_MS = 50000;
            IRestResponse response = await GetResponseAsync(builder);

            if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null)
            {
                JsonDeserializer deserial = new JsonDeserializer();
                result = deserial.Deserialize<Lookup<JobLookup>>(response);
                if (result.RecordList.Count > 0)
                {
                    list = result.RecordList;
                    // Stamps the ID and company code exactly as GetJobLookupAsync does, so records
                    // from both lookups have the same shape.
                    list.Select(i =>
                    {
                        i.ID = string.Format("{0}||{1}", i.JobNo, DeviceSettings.CurrentCompanyCode);
                        i.CompanyCode = DeviceSettings.CurrentCompanyCode;
                      
                        return i;
                    }).ToList();
                }
            }
            return result;
        }

   
    }
}
