/*
 * Builds the lot lookup parameters from company, filter, warehouse, bin, order number and
 * transaction code, plus paging taken from the CurrentPage and PageSize properties.
 */
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class PagedLotLookupUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("companyCode", _companyCode);
            collection.Add("filter", _filter);
            // The freeze flag goes through plain ToString(), while the transaction code and paging
            // numbers use the builder's Culture.
            collection.Add("useFreeze", _useFreeze.ToString());
            collection.Add("warehouseCode", _warehouseCode);
            collection.Add("binLocation", _binLocation);
            collection.Add("orderNo", _orderNo);
            collection.Add("tranCode", _tranCode.ToString(Culture));
            collection.Add("currentPage", CurrentPage.ToString(Culture));
            collection.Add("pageSize", PageSize.ToString(Culture));
            return collection;
        }
    }
}
