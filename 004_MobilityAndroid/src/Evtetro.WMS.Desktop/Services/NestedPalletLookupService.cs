/*
 * Queries the server for pallets and returns them as Lookup<PalletInfoSet>. One method fetches a
 * filtered page, the other the pallets nested under a parent pallet. Each starts from an empty set
 * with an empty RecordList and sets the inherited timeout to 50 seconds. It replaces that set only
 * when the transport completed with a body, and records no error description on failure.
 */
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using RestSharp.Serialization.Json;
using ExtensionMethods = Evtetro.WMS.Desktop.ExtensionMethod;

namespace Evtetro.WMS.Desktop.Services
{
    public class PalletInquiryService : RestSharpPagedService<PalletInquiryLine>
    {
        private const int PAGE_SIZE = 500;

        /// <summary>
        /// Gives every pallet inquiry line a new GUID string as its ID, overwriting any ID it
        /// already had.
        /// </summary>
        protected override void ProcItems(IEnumerable<PalletInquiryLine> pallets)
        {
            foreach (PalletInquiryLine i in pallets)
            {
                i.ID = Guid.NewGuid().ToString();
            }
        }

        /// <summary>
        /// The URL builder's constructor takes pageSize before currentPage, which is why they are
        /// passed in that order below.
        /// </summary>
        public async Task<Lookup<PalletInfoSet>> GetPalletLookupsAsync(string warehouse, string filter, int currentPage, int pageSize)
        {
            Lookup<PalletInfoSet> set = new Lookup<PalletInfoSet>
            {
                RecordList = new List<PalletInfoSet>()
            };

            PagedPalletLookupUrlBuilder builder = new PagedPalletLookupUrlBuilder(BaseAddress,
                DeviceSettings.CurrentCompanyCode, warehouse, filter, pageSize, currentPage);

            TIMEOUT_MS = 50000;

            IRestResponse response = await GetResponseAsync(builder, CompressionRequestMode.IfSizeExceeds4KB);

            if (ResponseStatus.Completed == response.ResponseStatus && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                // The deserialized value replaces the prefilled set, so a body that deserializes
                // to null makes the method return null.
                set = deserializer.Deserialize<Lookup<PalletInfoSet>>(response);
            }
            return set;
        }

        /// <summary>
        /// Uses the same request-and-replace pattern as the paged lookup, but there is no filter or
        /// paging, only the parent pallet id.
        /// </summary>
        public async Task<Lookup<PalletInfoSet>> GetNestedPalletsAsync(string warehouse, string parentPalletID)
        {
            Lookup<PalletInfoSet> set = new Lookup<PalletInfoSet>
            {
                RecordList = new List<PalletInfoSet>()
            };

            NestedPalletLookupUrlBuilder builder = new NestedPalletLookupUrlBuilder(BaseAddress,
                DeviceSettings.CurrentCompanyCode, warehouse, parentPalletID);

            TIMEOUT_MS = 50000;

            IRestResponse response = await GetResponseAsync(builder, CompressionRequestMode.IfSizeExceeds4KB);

            if (ResponseStatus.Completed == response.ResponseStatus && response.Content != null)
            {
                var deserializer = new JsonDeserializer();
                set = deserializer.Deserialize<Lookup<PalletInfoSet>>(response);
            }
            return set;
        }

    }
}
