/*
 * One allocation on an order line: the item, line key, warehouse, bin, lot or serial, and pallet,
 * with the quantity allocated and the quantity scanned so far.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class ShippedAllocation
    {
        public string ItemCode { get; set; }
        public string LineKey { get; set; }
        public string WarehouseCode { get; set; }
        public string BinLocation { get; set; }
        public string LotSerialNo { get; set; }
        public string PalletID { get; set; }
        public decimal QtyAllocated { get; set; }
        public decimal QtyScanned { get; set; }
    }
}
