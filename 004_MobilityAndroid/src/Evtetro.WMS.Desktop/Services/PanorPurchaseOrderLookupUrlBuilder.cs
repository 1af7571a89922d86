/*
 * Holds the inputs of a purchase order lookup under its own fixed path. It adds a landed cost
 * number to the company code, filter, page index and page size.
 */
using System;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class PanorPurchaseOrderLookupUrlBuilder : UriBuilderBase
    {
        private const String PATH = "api/POOrder/PanorPurchaseOrderLookup";
        private readonly String _companyCode;
        private readonly String _filter;
        private readonly Int32 _currentPage;
        private readonly Int32 _pageSize;
        private readonly String _landedCostNo;

        /// <summary>
        /// In this constructor landedCostNo comes before filter, and PurchaseOrderService passes
        /// them in that order.
        /// </summary>
        public PanorPurchaseOrderLookupUrlBuilder(String webAddres, String companyCode, String landedCostNo, String filter, Int32 currentPage = 0, Int32 pageSize = -1)
            : base(webAddres)
        {
            Evtetro.WMS.Desktop.Utilities.Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _companyCode = companyCode;
            _filter = filter;
            _currentPage = currentPage;
            _pageSize = pageSize;
            _landedCostNo = landedCostNo;
            _path = PATH;
        }
    }
}
