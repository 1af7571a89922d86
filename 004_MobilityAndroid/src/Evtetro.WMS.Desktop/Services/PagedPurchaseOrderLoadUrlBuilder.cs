/*
 * Builds the paged purchase order lookup address with the company code embedded in the path, and
 * filter, page index and page size sent as query parameters. The page index lives on the base
 * builder, so a paged loader can advance it between requests.
 */
using System;
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public class PagedPurchaseOrderLoadUrlBuilder : PagedUriBuilder
    {
        private const String PATH_PATT = "/api/POOrder/{0}/PurchaseOrderLookup";
        private readonly String _companyCode;
        private readonly String _filter;

        public PagedPurchaseOrderLoadUrlBuilder(String webAddres, String companyCode, String filter, Int32 currentPage, Int32 pageSize = -1)
            : base(webAddres)
        {
            Evtetro.WMS.Desktop.Utilities.Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _companyCode = companyCode;
            PageSize = pageSize;
            CurrentPage = currentPage;
            _filter = filter;
            // Example: companyCode "C1" gives the path "/api/POOrder/C1/PurchaseOrderLookup".
            _path = String.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters()
        {
            var collection = new NameValueCollection();
            collection.Add("filter", _filter.NullToEmptyString());
            // Page values are read each time parameters are built, so after a loader sets
            // CurrentPage to 3 the next address carries currentPage=3. Both values use the base
            // Culture for formatting.
            collection.Add("currentPage", CurrentPage.ToString(Culture));
            collection.Add("pageSize", PageSize.ToString(Culture));

            return collection;
        }
    }
}
