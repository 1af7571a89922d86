/*
 * Builds the paged job-issue item lookup address and chooses between two paths by
 * DeviceSettings.HasSkyLine2, with the company code formatted into either one. The warehouse, job
 * number, tranMark, filter and page size are stored as given, and only the company code is checked
 * for blank. A currentPage of -1, the default, leaves the inherited CurrentPage unchanged.
 */
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// SkyLineJobIssuePagedItemLookupUrlBuilder
    /// </summary>

    public partial class SkyLineJobIssuePagedItemLookupUrlBuilder : PagedUriBuilder
    {
        const string PATH_PATT = "api/IMIssue/{0}/SkyLineJobIssueItemLookupPaged";
        const string PATH_PATH2 = "api/IMIssue/{0}/SkyLine2JobIssueItemLookupPaged";
        readonly string _companyCode;
        readonly string _warehouseCode;
        readonly string _jobNo;
        readonly string _tranMark;
        readonly string _filter = string.Empty;
        readonly int _pageSize = 20000;

        public SkyLineJobIssuePagedItemLookupUrlBuilder(string webAddres, string companyCode, string warehouseCode, string jobNo, string tranMark, string filter, int pageSize,int currentPage = -1)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _jobNo = jobNo;
            _tranMark = tranMark;
            _filter = filter;
            _pageSize = pageSize;
            if (currentPage > -1)
            {
                CurrentPage = currentPage;
            }
          
            // The setting is read once, here, so each builder keeps the path chosen at
            // construction. For company "C1" with the setting on, that path is
            // "api/IMIssue/C1/SkyLine2JobIssueItemLookupPaged".
            if (DeviceSettings.HasSkyLine2)
            {
                _path = string.Format(PATH_PATH2, _companyCode);
            }
            else
            {
                _path = string.Format(PATH_PATT, _companyCode);
            }
        }
    }

}
