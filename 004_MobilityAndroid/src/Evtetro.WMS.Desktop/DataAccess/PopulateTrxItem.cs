/*
 * Adds AltBinLocation, a destination warehouse, a comment, an available quantity and a
 * post-off-pallet flag to the PopulateItem fields.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulateTrxItem : PopulateItem
    {
        public string AltBinLocation { get; set; }
        public string ToWarehouseCode { get; set; }
        public string Comment { get; set; }
        public decimal QtyAvailable { get; set; }
        public bool PostTrxOffPallet { get; set; }
    }
}
