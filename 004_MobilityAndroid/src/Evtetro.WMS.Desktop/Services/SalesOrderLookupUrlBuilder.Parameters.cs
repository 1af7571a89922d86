/*
 * Builds the request parameters of three sales order lookups. Each starts a new collection,
 * numbers and enterprise mode go through the builder's Culture, and the remaining flags go through
 * their plain ToString().
 */
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class PagedWavePickSalesOrderLookupUrlBuilder
    {
        /// <summary>
        /// Paging here comes from the CurrentPage and PageSize properties; enterprise mode and the
        /// two sales order flags follow it.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("companyCode", _companyCode);
            collection.Add("warehouseCode", _warehouseCode);
            collection.Add("filter", _filter);
            collection.Add("currentPage", CurrentPage.ToString(Culture));
            collection.Add("pageSize", PageSize.ToString(Culture));
            collection.Add("enterpriseMode", _enterpriseMode.ToString(Culture));
            collection.Add("ignoreSOOnHold", _ignoreSOOnHold.ToString());
            collection.Add("disallowNewSO", _disallowNewSO.ToString());
            return collection;
        }
    }

    public partial class ShipSalesOrderLookupUrlBuilder
    {
        /// <summary>
        /// Sends only company, filter and paging, taken from the _currentPage and _pageSize fields.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("companyCode", _companyCode);
            collection.Add("filter", _filter);
            collection.Add("currentPage", _currentPage.ToString(Culture));
            collection.Add("pageSize", _pageSize.ToString(Culture));
            return collection;
        }
    }

    public partial class SalesOrderLookupUrlBuilder
    {
        /// <summary>
        /// Sends the widest set: besides company, filter and paging it adds the transaction code,
        /// warehouse list, multi-user flag, batch number, shipper ID, enterprise mode and the
        /// _isOMShipping flag.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("companyCode", _companyCode);
            collection.Add("filter", _filter);
            collection.Add("currentPage", _currentPage.ToString(Culture));
            collection.Add("pageSize", _pageSize.ToString(Culture));
            collection.Add("tranCode", _tranCode.ToString(Culture));
            collection.Add("warehouses", _warehouses);
            collection.Add("multiUser", _multiUser.ToString());
            collection.Add("batchNo", _batchNo);
            collection.Add("shipperId", _shipperId);
            collection.Add("enterpriseMode", _enterpriseMode.ToString(Culture));
            collection.Add("isOMShipping", _isOMShipping.ToString());
            return collection;
        }
    }
}
