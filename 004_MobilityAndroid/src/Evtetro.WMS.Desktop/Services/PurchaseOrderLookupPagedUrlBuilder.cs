/*
 * Holds the inputs of a paged purchase order lookup: company code, filter, page index, page size
 * and an enterprise mode flag taken from the device profile.
 */
using System;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class PurchaseOrderLookupPagedUrlBuilder : UriBuilderBase
    {
        private const String PATH = "api/POOrder/PurchaseOrderLookupPaged";
        private readonly String _companyCode;
        private readonly int _enterpriseMode;
        private readonly String _filter;
        private readonly Int32 _currentPage;
        private readonly Int32 _pageSize;

        public PurchaseOrderLookupPagedUrlBuilder(String webAddres, String companyCode, String filter, Int32 currentPage = 0, Int32 pageSize = -1)
            : base(webAddres)
        {
            Evtetro.WMS.Desktop.Utilities.Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _companyCode = companyCode;
            _filter = filter;
            _currentPage = currentPage;
            _pageSize = pageSize;
            // Read once at construction: 1 when the current profile has only assigned orders,
            // otherwise 0, so later profile changes do not alter this builder.
            _enterpriseMode = DeviceSettings.CurrentProfile.HasOnlyAssignedOrders ? 1 : 0;
            _path = PATH;
        }
    }
}
