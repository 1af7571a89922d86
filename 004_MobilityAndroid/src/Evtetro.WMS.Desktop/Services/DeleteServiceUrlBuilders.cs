/*
 * Supplies the request parameters of the delete builders. DeleteBase puts the warehouse, user,
 * transaction code and the item's header key, detail key, item code, bin and lot/serial first.
 * Each of the other builders calls base.GetParameters and appends its own keys to that same
 * collection, so base keys always come first, in the order of the Add calls.
 */
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public abstract partial class DeleteBase
    {
        /// <summary>
        /// Every value except the transaction code is added as stored, so a null field goes in as a
        /// key with a null value rather than being left out.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("warehouseCode", _warehouse);
            collection.Add("userId", _erpCode);
            // Casting to int sends the enum's number, not its member name: a member with value 3
            // goes out as "3".
            collection.Add("tranCode", ((int)_code).ToString());
            collection.Add("headerKey", _item.HeaderKey);
            collection.Add("detailKey", _item.DetailKey);
            collection.Add("itemCode", _item.ItemCode);
            collection.Add("binLocation", _item.BinLocation);
            collection.Add("lotSerialNo", _item.LotSerialNo);
            return collection;
        }
    }

    public partial class MidwayDeleteItemUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            // The base collection is extended in place, so these keys follow the base keys; adding
            // a key that is already present would give it a second value instead of replacing the
            // first.
            NameValueCollection collection = base.GetParameters();
            collection.Add("orderNo", _orderNo);
            collection.Add("serialNo", _serialNo);
            return collection;
        }
    }

    public partial class DeleteComponentUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = base.GetParameters();
            collection.Add("billNo", _billNo);
            collection.Add("revision", _revision);
            return collection;
        }
    }

    public partial class DeletePutAwayItemEachUrlBuilder
    {
        /// <summary>
        /// The each, in-bin and lot/serial put-away builders add the same six keys in the same
        /// order: list, destination warehouse, source bin, target bin, pallet ID and pallet type.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = base.GetParameters();
            collection.Add("listNo", _listNo);
            collection.Add("whseTo", _whseTo);
            collection.Add("binFrom", _binFrom);
            collection.Add("binTo", _binTo);
            collection.Add("palletID", _palletID);
            collection.Add("palletType", _palletType);
            return collection;
        }
    }

    public partial class DeletePutAwayItemInBinUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = base.GetParameters();
            collection.Add("listNo", _listNo);
            collection.Add("whseTo", _whseTo);
            collection.Add("binFrom", _binFrom);
            collection.Add("binTo", _binTo);
            collection.Add("palletID", _palletID);
            collection.Add("palletType", _palletType);
            return collection;
        }
    }

    public partial class DeleteItemUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            // Only the order number is added on top of the base keys; DeleteLotSerialUrlBuilder
            // does the same.
            NameValueCollection collection = base.GetParameters();
            collection.Add("orderNo", _orderNo);
            return collection;
        }
    }

    public partial class DeletePutAwayLotSerialUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = base.GetParameters();
            collection.Add("listNo", _listNo);
            collection.Add("whseTo", _whseTo);
            collection.Add("binFrom", _binFrom);
            collection.Add("binTo", _binTo);
            collection.Add("palletID", _palletID);
            collection.Add("palletType", _palletType);
            return collection;
        }
    }

    public partial class DeleteLotSerialUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = base.GetParameters();
            collection.Add("orderNo", _orderNo);
            return collection;
        }
    }

    public partial class DeleteShippingPalletUrlBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = base.GetParameters();
            collection.Add("orderNo", _orderNo);
            collection.Add("palletId", _palletId);
            return collection;
        }
    }
}
