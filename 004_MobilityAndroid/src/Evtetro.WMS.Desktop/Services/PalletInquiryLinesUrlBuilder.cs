/*
 * Sets up a paged item inquiry lines URL with the company code in the path and stores warehouse
 * and page size.
 */
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class PalletInquiryLinesUrlBuilder : PagedUriBuilder
    {
        private const string PATH_PATT = "api/Item/{0}/GetItemInquiryLines";
        private readonly string _warehouseCode;
        private readonly int _pageSize;

        public PalletInquiryLinesUrlBuilder(string webAddress, string companyCode, string warehouseCode, int currentPage = 0, int pageSize = -1)
            : base(webAddress)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            // A null warehouse code is stored as an empty string.
            _warehouseCode = warehouseCode ?? "";
            _pageSize = pageSize;
            CurrentPage = currentPage;
            // The company code is used only here in the path and is not stored in a field.
            _path = string.Format(PATH_PATT, companyCode);
        }

    }
}
