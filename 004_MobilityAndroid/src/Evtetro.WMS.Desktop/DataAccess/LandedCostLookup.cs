/*
 * Holds one landed cost entry; its date is kept as a string, not a DateTime.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class LandedCostLookup
    {
        public string LandedCostNo { get; set; }
        public string LandedCostDate { get; set; }
        public string VendorNo { get; set; }
    }
}
