/*
 * Lookup row pairing a warehouse code and description with an on-hand quantity; every member is
 * virtual.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class UtilWarehouseLookup
	{
        public UtilWarehouseLookup() { }

        public virtual string WarehouseCode { get; set; }
        public virtual string WarehouseDesc { get; set; }
        public virtual decimal QtyOnHand { get; set; }
	}
}
