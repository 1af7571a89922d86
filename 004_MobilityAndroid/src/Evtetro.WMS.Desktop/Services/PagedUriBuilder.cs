/*
 * Adds a zero-based page position and a page size on top of UriBuilderBase. Paged request builders
 * set both in their constructors so that subclasses can read them when building query parameters.
 */
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public abstract class PagedUriBuilder : UriBuilderBase
    {
        #region Properties

        /// <summary>
        /// Zero based page number
        /// </summary>
        private int _currentPage;
        public int CurrentPage 
        {
            get
            {
                return _currentPage;
            }
            set
            {
                // A negative page number fails this assertion before the value is stored. The page
                // size has no such check.
                Assert.True((value >= 0), "");
                _currentPage = value;
            }
        }

        /// <summary>
        /// Actual page size or -1 for no limit
        /// </summary>
        private int _pageSize = -1;
        public int PageSize
        {
            get 
            {
                return _pageSize;
            }
            set
            {
                _pageSize = value;
            }
        }

        #endregion

        #region Constructors

        public PagedUriBuilder(string webAddress)
            : base(webAddress)
        {
        }

        #endregion
    }
}
