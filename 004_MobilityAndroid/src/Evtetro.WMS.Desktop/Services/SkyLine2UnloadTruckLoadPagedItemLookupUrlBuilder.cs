/*
 * Prepares a paged lookup address for items unloaded from truck loads, scoped by company and
 * warehouse, with a filter and page size. The base class receives the web address first, and the
 * constructor then fills the fields and the path.
 */
using Evtetro.WMS.Desktop.Utilities;


namespace Evtetro.WMS.Desktop.Services
{
    public partial class SkyLine2UnloadTruckLoadPagedItemLookupUrlBuilder : PagedUriBuilder
    {

        private const string PATH_PATH2 = "api/IMTrx/{0}/SkyLine2_UnloadItemLookupPaged";
        private readonly string _companyCode;
        private readonly string _warehouseCode;
        private readonly string _filter = string.Empty;
        private readonly int _pageSize = 20000;

        public SkyLine2UnloadTruckLoadPagedItemLookupUrlBuilder(string webAddres, string companyCode, string warehouseCode, 
                                                                string filter, int pageSize, int currentPage = -1)
           : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _filter = filter;
            // The arguments always replace the 20000 page size and the empty filter set in the
            // field declarations, even when the filter passed in is null.
            _pageSize = pageSize;

            // With currentPage left at -1, CurrentPage is never assigned here.
            if (currentPage > -1)
            {
                CurrentPage = currentPage;
            }
            _path = string.Format(PATH_PATH2, _companyCode);
        }
    }
}
