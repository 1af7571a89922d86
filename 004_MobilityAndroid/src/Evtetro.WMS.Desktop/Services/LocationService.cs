/*
 * Builds the paged count card lookup URL that CountCardService sends. The query carries company
 * code, filter, active flag, page and page size.
 */
using Evtetro.WMS.Desktop.Utilities;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public class PagedCountCardLookupUrlBuilder : PagedUriBuilder
    {
        private readonly string _companyCode;
        private readonly string _filter;
        private readonly bool _active;
        private const string PATH_PATT = "/api/PCByItem/GetCountCards";

        public PagedCountCardLookupUrlBuilder(string webAddress, string companyCode, bool active, string filter, int currentPage, int pageSize) :
            base(webAddress)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            _companyCode = companyCode;
            // PageSize and CurrentPage are inherited properties; a page size of -1 from the
            // shortcut lookup is stored as given.
            PageSize = pageSize;
            CurrentPage = currentPage;
            _filter = filter;
            _active = active;
            _path = PATH_PATT;

        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("companyCode", ExtensionMethod.NullToEmptyString(_companyCode));
            // A null filter is sent as an empty value rather than left out.
            collection.Add("filter", ExtensionMethod.NullToEmptyString(_filter));
            // Page numbers use the inherited Culture, so page 0 and size -1 become "0" and "-1".
            collection.Add("currentPage", CurrentPage.ToString(Culture));
            // Bool.ToString() gives "True" or "False" with a capital first letter.
            collection.Add("active", _active.ToString());
            collection.Add("pageSize", PageSize.ToString(Culture));
            return collection;
        }


    }
}
