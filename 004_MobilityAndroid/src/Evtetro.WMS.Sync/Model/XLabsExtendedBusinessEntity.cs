/*
 * Two small warehouse lookup shapes. UtilWarehouseLookup has virtual members that subclasses may
 * override, while SkyLineWarehouseLookup holds plain strings.
 */
namespace Evtetro.WMS.Sync.Model
{
    public class UtilWarehouseLookup
    {
        
        public virtual string WarehouseCode { get; set; }
        
        public virtual string WarehouseDesc { get; set; }
        
        public virtual decimal QtyOnHand { get; set; }

    }

    public class SkyLineWarehouseLookup
    {
        public string WarehouseCode { get; set; }
        public string WarehouseDesc { get; set; }
        public string UDF_Truck { get; set; }
    }
}
