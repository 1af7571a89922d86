/*
 * Builds the request parameters of three item lookups. Each returns a fresh collection, numbers
 * are formatted with the builder's Culture, and the negative-quantity flag goes through plain
 * ToString().
 */
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class ItemInquiryLinesUrlBuilder
    {
        /// <summary>
        /// Sends warehouse, item, bin and lot/serial together with paging. The page number comes
        /// from the CurrentPage property and the page size from the builder's own _pageSize field.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("warehouseCode", _warehouseCode);
            collection.Add("itemCode", _itemCode);
            collection.Add("binLocation", _binLocation);
            collection.Add("lotSerialNo", _lotSerialNo);
            collection.Add("currentPage", CurrentPage.ToString(Culture));
            collection.Add("pageSize", _pageSize.ToString(Culture));
            return collection;
        }
    }

    public partial class PagedItemLookupUrlBuilder
    {
        /// <summary>
        /// Besides the filter and paging, adds the bin, transaction code, pallet ID and the flag
        /// that asks to leave out items with negative quantity on hand.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("warehouseCode", _warehouseCode);
            collection.Add("binCode", _binCode);
            collection.Add("filter", _filter);
            collection.Add("currentPage", CurrentPage.ToString(Culture));
            collection.Add("pageSize", _pageSize.ToString(Culture));
            collection.Add("tranCode", _tranCode.ToString(Culture));
            collection.Add("excludeNegQtyOnHand", _excludeNegQtyOnHand.ToString());
            collection.Add("palletID", _palletID);
            return collection;
        }
    }

    public partial class SkyLineTruckLoadPagedItemLookupUrlBuilder
    {
        /// <summary>
        /// Only the warehouse, the filter and paging are sent.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("warehouseCode", _warehouseCode);
            collection.Add("filter", _filter);
            collection.Add("currentPage", CurrentPage.ToString(Culture));
            collection.Add("pageSize", _pageSize.ToString(Culture));
            return collection;
        }
    }
}
