/*
 * Plain data holder for a warehouse code, its description and a UDF_Truck value, with no logic.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class SkyLineWarehouseLookup
    {
        public SkyLineWarehouseLookup() { }

        public string WarehouseCode { get; set; }
        public string WarehouseDesc { get; set; }
        public string UDF_Truck { get; set; }
    }
}
