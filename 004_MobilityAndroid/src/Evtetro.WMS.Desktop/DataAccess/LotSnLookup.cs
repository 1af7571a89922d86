/*
 * Defines two lot or serial lookup rows: one with an expiry and a details string, the other with
 * vendor lot, in-scanning quantity and location.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class LotSnLookup
    {
        public string LotSerialNo { get; set; }
        public decimal QtyOnHand { get; set; }
        public virtual decimal QtyAllocated { get; set; }
        public virtual string ExpireDate { get; set; }
        public virtual string Details { get; set; }
    }

    /// <summary>
    /// Every member here is virtual, while in LotSnLookup LotSerialNo and QtyOnHand are not, so a
    /// subclass can override all of these.
    /// </summary>
    public class UtilLotSnLookup
    {
        public virtual string LotSerialNo { get; set; }
        public virtual decimal QtyOnHand { get; set; }
        public virtual decimal QtyAllocated { get; set; }
        public virtual string ExpDate { get; set; }
        public virtual string VendorLotSerialNo { get; set; }
        public virtual decimal QtyInScanning { get; set; }
        public virtual string LotLocation { get; set; }
    }
}
