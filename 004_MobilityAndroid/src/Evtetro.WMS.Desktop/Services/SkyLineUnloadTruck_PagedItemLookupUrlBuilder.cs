/*
 * Builds the paged item-lookup address for unloading a truck under the receipt-item route of one
 * company. It also keeps the warehouse code, filter and page size, and sets a starting page only
 * when the caller passes one.
 */
using Evtetro.WMS.Desktop.Utilities;


namespace Evtetro.WMS.Desktop.Services
{
    public partial class SkyLineUnloadTruck_PagedItemLookupUrlBuilder : PagedUriBuilder
    {

        private const string PATH_PATT = "api/IMRcptItem/{0}/SkyLineUnloadTruck_ItemLookupPaged";
        private readonly string _companyCode;
        private readonly string _warehouseCode;
        private readonly string _filter = string.Empty;
        private readonly int _pageSize = 20000;

        public SkyLineUnloadTruck_PagedItemLookupUrlBuilder(string webAddres, string companyCode, string warehouseCode,
                                                            string filter, int pageSize, int currentPage = -1)
           : base(webAddres)
        {
            // A blank company code fails this check, because the code is placed directly into the
            // path below.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _filter = filter;
            _pageSize = pageSize;

            // Passing 3 sets CurrentPage to 3, and passing -1 leaves it unchanged.
            if (currentPage > -1)
            {
                CurrentPage = currentPage;
            }
            // Company "C1" yields "api/IMRcptItem/C1/SkyLineUnloadTruck_ItemLookupPaged".
            _path = string.Format(PATH_PATT, _companyCode);
        }
    }
}
