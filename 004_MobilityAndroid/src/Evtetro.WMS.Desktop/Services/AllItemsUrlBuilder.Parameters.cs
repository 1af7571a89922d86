/*
 * Builds the sync request's parameters: the sync date, the page number from CurrentPage and the
 * size from PageSize, all formatted with the builder's Culture rather than the thread's culture.
 */
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class AllItemsUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("syncDate", _syncDate.ToString(Culture));
            collection.Add("currentPage", CurrentPage.ToString(Culture));
            collection.Add("pageSize", PageSize.ToString(Culture));
            return collection;
        }
    }
}
