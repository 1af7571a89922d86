/*
 * Builds the relative request paths for three paged REST lookups. Each class formats a company
 * code into its own path pattern and hands the server address to the PagedUriBuilder base. Each
 * constructor asserts that the company code is not blank, stores the filter and page values in
 * read-only fields, may set the inherited CurrentPage, and picks the path. Two of the classes
 * switch to an alternate endpoint when a DeviceSettings flag is on.
 */
using RestSharp;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class ItemInquiryLinesUrlBuilder : PagedUriBuilder
    {
        /// <summary>
        /// {0} receives the company code, so company "C1" gives "api/Item/C1/GetItemInquiryLines".
        /// </summary>
        const string PATH_PATT = "api/Item/{0}/GetItemInquiryLines";

        private readonly string _warehouseCode;
        private readonly string _itemCode;
        private readonly string _binLocation;
        private readonly string _lotSerialNo;
        private readonly int _pageSize;

        public ItemInquiryLinesUrlBuilder(string webAddress,
        string companyCode, string warehouseCode, string itemCode, string binLocation, string lotSerialNo, int currentPage = 0, int pageSize = -1) : base(webAddress)
        {
            // A blank company code would leave an empty segment in the path, so it is asserted
            // before anything is stored.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            // Null filter values become empty strings, so these read-only fields never hold null.
            _warehouseCode = warehouseCode ?? "";
            _itemCode = itemCode ?? "";
            _binLocation = binLocation ?? "";
            _lotSerialNo = lotSerialNo ?? "";
            _pageSize = pageSize;
            CurrentPage = currentPage;

            _path = string.Format(PATH_PATT, companyCode);
        }
    }
    public partial class PagedItemLookupUrlBuilder : PagedUriBuilder
    {
        const string PATH_PATT = "api/IMRcptItem/{0}/ItemLookupPaged";

        private readonly string _companyCode;
        private readonly string _warehouseCode;
        private readonly string _binCode;
        private readonly string _filter = string.Empty;
        /// <summary>
        /// These initial values never survive construction, because the constructor assigns every
        /// one of these fields from its arguments.
        /// </summary>
        private readonly int _pageSize = 20000;
        private readonly int _tranCode;
        private readonly bool _excludeNegQtyOnHand;
        private readonly string _palletID = string.Empty;

        public PagedItemLookupUrlBuilder(string webAddres,
            string companyCode, string warehouseCode, string filter, int pageSize, int currentPage = -1, int tranCode = -1,
            bool excludeNegQtyOnHand = false, string binCode="", string palletID = "") : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _filter = filter;
            _pageSize = pageSize;
            _tranCode = tranCode;
            _excludeNegQtyOnHand = excludeNegQtyOnHand;
            // Only the bin code goes through NullToEmptyString; the other strings are stored as
            // given, null included.
            _binCode = binCode.NullToEmptyString();
            _palletID = palletID;

            // The default of -1 means no page was asked for, and the inherited CurrentPage is left
            // as it was.
            if (currentPage > -1)
                CurrentPage = currentPage;

            // if the user has lead stone, then they should be using modified API endpoints
            if (DeviceSettings.HasLeadStone)
            {
                // Replace turns the pattern into "api/IMRcptItem/{0}/LeadStone_ItemLookupPaged",
                // and returning skips the standard path below.
                _path = string.Format(PATH_PATT.Replace("ItemLookupPaged", "LeadStone_ItemLookupPaged"), _companyCode);
                return;
            }
            _path = string.Format(PATH_PATT, _companyCode);
        }
    }
    public partial class SkyLineTruckLoadPagedItemLookupUrlBuilder : PagedUriBuilder
    {
        const string PATH_PATT = "api/IMRcptItem/{0}/SkyLine_ItemLookupPaged";
        const string PATH_PATH2 = "api/IMTrx/{0}/SkyLine2_ItemLookupPaged";

        private readonly string _companyCode;
        private readonly string _warehouseCode;
        private readonly string _filter = string.Empty;
        private readonly int _pageSize = 20000;
        public SkyLineTruckLoadPagedItemLookupUrlBuilder(string webAddres,
            string companyCode, string warehouseCode, string filter, int pageSize, int currentPage = -1) : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _filter = filter;
            _pageSize = pageSize;

            if (currentPage > -1)
                CurrentPage = currentPage;

            // With HasSkyLine2 set, the request goes to the IMTrx SkyLine2 endpoint instead of the
            // IMRcptItem one.
            if (DeviceSettings.HasSkyLine2)
            {
                _path = string.Format(PATH_PATH2, _companyCode);
                return;
            }

            _path = string.Format(PATH_PATT, _companyCode);
        }
    }
}
