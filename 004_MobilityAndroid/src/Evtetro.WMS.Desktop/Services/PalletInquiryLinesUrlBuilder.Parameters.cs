/*
 * Sends the warehouse and paging only; CurrentPage and _pageSize are formatted with the builder's
 * Culture property.
 */
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class PalletInquiryLinesUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("warehouseCode", _warehouseCode);
            collection.Add("currentPage", CurrentPage.ToString(Culture));
            collection.Add("pageSize", _pageSize.ToString(Culture));
            return collection;
        }
    }
}
