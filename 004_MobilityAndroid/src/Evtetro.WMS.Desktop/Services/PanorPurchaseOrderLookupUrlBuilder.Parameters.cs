/*
 * Builds the purchase order lookup parameters: company, filter and paging from the _currentPage
 * and _pageSize fields, with the landed cost number added last as stored.
 */
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class PanorPurchaseOrderLookupUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("companyCode", _companyCode);
            collection.Add("filter", _filter);
            collection.Add("currentPage", _currentPage.ToString(Culture));
            collection.Add("pageSize", _pageSize.ToString(Culture));
            collection.Add("landedCostNo", _landedCostNo);
            return collection;
        }
    }
}
