/*
 * Holds the inputs of one purchase order lookup request under a fixed relative path: company code,
 * filter, ASN filter, page index and page size, all stored read-only at construction.
 */
using System;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class NISPurchaseOrderLookupUrlBuilder : UriBuilderBase
    {
        private const String PATH = "api/POOrder/NISPurchaseOrderLookup";
        private readonly String _companyCode;
        private readonly String _filter;
        private readonly String _asnFilter;
        private readonly Int32 _currentPage;
        private readonly Int32 _pageSize;

        public NISPurchaseOrderLookupUrlBuilder(String webAddres, String companyCode, String filter, String asnFilter, Int32 currentPage = 0, Int32 pageSize = -1)
            : base(webAddres)
        {
            // The company code must be non-null and not blank, while filter and asnFilter are
            // stored as given, even when null.
            Evtetro.WMS.Desktop.Utilities.Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _companyCode = companyCode;
            _filter = filter;
            _asnFilter = asnFilter;
            _currentPage = currentPage;
            _pageSize = pageSize;
            _path = PATH;
        }
    }
}
