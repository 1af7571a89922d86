/*
 * Describes a pallet and the items on it: type, location, totals, dimensions and weight, plus
 * nested pallets of the same type so pallets can form a tree. PalletItemLookup holds one item row
 * on a pallet, with quantities, a sales order link, lot or serial number and bin. TotalQty is a
 * plain field, not a sum over PalletItems, so it matches only when whoever fills the object keeps
 * it so.
 */
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PalletInfoSet
    {
        /// <summary>
        /// PalletItems starts as an empty list so callers can add without a null check; the setter
        /// accepts null, after which the getter returns null.
        /// </summary>
        private List<PalletItemLookup> _palletItems = new List<PalletItemLookup>();

        public string PalletID { get; set; }
        public string PalletType { get; set; }
        public string PalletTypeDesc { get; set; }
        public string WarehouseCode { get; set; }
        public string BinLocation { get; set; }
        /// <summary>
        /// Items and NestedPallet have no initializer and start null, unlike PalletItems.
        /// </summary>
        public List<string> Items { get; set; }
        /// <summary>
        /// Nested pallets are full PalletInfoSet objects, so code walking the tree must recurse and
        /// treat a null list as a leaf.
        /// </summary>
        public List<PalletInfoSet> NestedPallet { get; set; }
        public decimal TotalQty { get; set; }
        public virtual decimal TotalQtyAllocated { get; set; }
        public List<PalletItemLookup> PalletItems { get { return _palletItems; } set { _palletItems = value; } }
        /// <summary>
        /// HasNestedPallets is set separately from NestedPallet, so the two can disagree.
        /// </summary>
        public virtual bool HasNestedPallets { get; set; }
        public virtual string Alias { get; set; }
        public virtual string ToPalletIDLink { get; set; }
        public virtual string PalletDesc { get; set; }
        public virtual bool HasRcvdItems { get; set; }
        public virtual decimal Length { get; set; }
        public virtual decimal Width { get; set; }
        public virtual decimal Height { get; set; }
        public virtual decimal Weight { get; set; }
        public virtual string LastReceiptDate { get; set; }
    }

    public class PalletItemLookup
    {
        public string ItemCode { get; set; }
        public string WarehouseCode { get; set; }
        public decimal QuantityAllocated { get; set; }
        /// <summary>
        /// QuantityAllocatedOther is kept apart from QuantityAllocated, and this type never adds
        /// them together.
        /// </summary>
        public decimal QuantityAllocatedOther { get; set; }
        public decimal QuantityOnHand { get; set; }
        public string PalletId { get; set; }
        public string ToPalletIDLink { get; set; }
        public bool IsOnSalesOrder { get; set; }
        public string SalesOrderNo { get; set; }
        public string LotSerialNo { get; set; }
        public string BinLocation { get; set; }
        public string ItemCodeDesc { get; set; }
        public string Valuation { get; set; }
        public virtual string StandardUOM { get; set; }
        public virtual string LastReceiptDate { get; set; }
    }
    
}
