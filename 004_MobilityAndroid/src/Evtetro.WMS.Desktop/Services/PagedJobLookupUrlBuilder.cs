/*
 * Builds the paged job lookup address with the company code in the path, for example
 * "api/IMIssue/C1/JobLookupPaged". The filter and page size are stored. A currentPage of -1, the
 * default, leaves the inherited CurrentPage unchanged, while 0 or more overwrites it.
 */
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class PagedJobLookupUrlBuilder : PagedUriBuilder
    {
        const string PATH_PATT = "api/IMIssue/{0}/JobLookupPaged";
        readonly string _companyCode;
        readonly string _filter = string.Empty;
        readonly int _pageSize = 20000;

        public PagedJobLookupUrlBuilder(string webAddres, string companyCode, string filter,  int pageSize,int currentPage = -1)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _filter = filter;
            _pageSize = pageSize;
            if (currentPage > -1)
            {
                CurrentPage = currentPage;
            }
            _path = string.Format(PATH_PATT, _companyCode);
        }
    }
}
