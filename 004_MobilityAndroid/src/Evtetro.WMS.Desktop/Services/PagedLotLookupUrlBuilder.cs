/*
 * Collects the settings of one paged lot lookup request: company, freeze flag, warehouse, bin,
 * filter, order number, transaction code and page position. It hands the server address to
 * PagedUriBuilder and points the request at the GetLotsByPage path.
 */
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class PagedLotLookupUrlBuilder : PagedUriBuilder
    {
        private readonly string _companyCode;
        private readonly string _filter;
        private readonly bool _useFreeze;
        private readonly string _warehouseCode;
        private readonly string _binLocation;
        private readonly string _orderNo;
        private readonly int _tranCode;
        private const string PATH_PATT = "/api/PCByItem/GetLotsByPage";

        public PagedLotLookupUrlBuilder(string webAddress, string companyCode, bool useFreeze, string warehouseCode, string binLocation, string filter, string orderNo, int tranCode, int currentPage, int pageSize) : base(webAddress)
        {
            // A blank company code fails the assertion before any field is set.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            _companyCode = companyCode;
            PageSize = pageSize;
            CurrentPage = currentPage;
            _filter = filter;
            _warehouseCode = warehouseCode;
            _binLocation = binLocation;
            _useFreeze = useFreeze;
            _path = PATH_PATT;
            _orderNo = orderNo;
            _tranCode = tranCode;
        }
    }
}
