/*
 * Builds the paged address of the GetItemsInFreezeByPage call, or of its BroadField variant. It
 * holds the caller's company and warehouse codes, a filter, a filter field, a page size and an
 * optional starting page. Only the company code is validated.
 */
using System;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;
namespace Evtetro.WMS.Desktop.Services {

    public partial class PagedFreezeItemsLookupUrlBuilder : PagedUriBuilder {
        const string PATH_PATT = "api/PCbyItem/{0}/GetItemsInFreezeByPage";

        readonly string _companyCode;
        readonly string _warehouseCode;

        readonly string _filter = String.Empty;
        /// <summary>
        /// Kept when the constructor receives a null or empty filterField.
        /// </summary>
        readonly string _filterField = "ItemCode";
        readonly int _pageSize = 20000;

        public PagedFreezeItemsLookupUrlBuilder(
                string webAddress,
                string companyCode,
                string warehouseCode,
                string filter,
                string filterField,
                int pageSize,
                int currentPage = -1)
            : base(webAddress) {
            Assert.True(!String.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            // Always overwritten with the argument, even when that argument is null.
            _filter = filter;
            if (!filterField.IsNullOrEmpty()) {
                _filterField = filterField;
            }
            _pageSize = pageSize;

            // The default of -1 leaves CurrentPage unchanged; a value of 0 or more, such as 3,
            // sets CurrentPage to 3.
            if (currentPage > -1) {
                CurrentPage = currentPage;
            }

            _path = String.Format(PATH_PATT, _companyCode);

            if (DeviceSettings.HasBroadField)
            {
                // For example, api/PCbyItem/C01/GetItemsInFreezeByPage becomes
                // api/PCbyItem/C01/BroadFieldGetItemsInFreezeByPage.
                _path = _path.Replace("GetItemsInFreezeByPage", "BroadFieldGetItemsInFreezeByPage");
            }
        }
    }
}
