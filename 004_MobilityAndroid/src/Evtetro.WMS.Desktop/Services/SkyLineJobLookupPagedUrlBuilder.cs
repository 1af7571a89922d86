/*
 * Builds the paged SkyLine job lookup address with the company code in the path. The truck, lookup
 * type, filter and page size are stored, and IssuesService passes the current warehouse code as
 * the truck. A currentPage of -1, the default, leaves the inherited CurrentPage unchanged.
 */
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// SkyLineJobLookupPagedUrlBuilder
    /// </summary>

    public partial class SkyLineJobLookupPagedUrlBuilder : PagedUriBuilder
    {
        const string PATH_PATT = "api/IMIssue/{0}/SkyLineJobLookupPaged";
        const string PATH_PATH2 = "api/IMIssue/{0}/SkyLine2JobLookupPaged";
        readonly string _companyCode;
        readonly string _truck;
        readonly string _lookupType;
        readonly string _filter = string.Empty;
        readonly int _pageSize = 20000;

        public SkyLineJobLookupPagedUrlBuilder(string webAddres, string companyCode, string truck, string lookupType, string filter, int pageSize,int currentPage = -1)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _truck = truck;
            _lookupType = lookupType;
            _filter = filter;
            _pageSize = pageSize;

            if (currentPage > -1)
            {
                CurrentPage = currentPage;
            }
            
            // The standard path is set first and then replaced when DeviceSettings.HasSkyLine2 is
            // set. For company "C1" the replacement gives "api/IMIssue/C1/SkyLine2JobLookupPaged".
            _path = string.Format(PATH_PATT, _companyCode);
            if (DeviceSettings.HasSkyLine2)
            {
                _path = string.Format(PATH_PATH2, _companyCode);
            }
        }
    }
}
