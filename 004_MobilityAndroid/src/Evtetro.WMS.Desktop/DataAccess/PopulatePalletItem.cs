/*
 * Adds AltBinLocation, a shift and a target pallet ID to the PopulateItem fields.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulatePalletItem : PopulateItem
    {
        public string AltBinLocation { get; set; }
        public string Shift { get; set; }
        public string ToPalletId { get; set; }
    }
}
