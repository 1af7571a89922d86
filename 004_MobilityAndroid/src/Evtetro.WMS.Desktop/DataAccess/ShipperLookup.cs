/*
 * A shipper look-up row holding the shipper's ID and name.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class ShipperLookup
    {
        public string ShipperID { get; set; }
        public string ShipperName { get; set; }
    }
}
