/*
 * Defines two lot or serial quantity rows: a detailed one with allocated and in-scanning
 * quantities, expiry, vendor lot, location and ten UDF strings, and a narrow one that ties an
 * on-hand quantity to a bin.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class LotSerialQty
    {
        public string LotSerialNo { get; set; }
        public decimal QtyOnHand { get; set; }
        public decimal QtyAllocated { get; set; }
        /// <summary>
        /// ExpDate is text, so comparing or sorting by date needs parsing by the caller.
        /// </summary>
        public virtual string ExpDate { get; set; }
        public virtual string VendorLotSerialNo { get; set; }
        public virtual decimal QtyInScanning { get; set; }
        public virtual string LotLocation { get; set; }
        public virtual string UDF_1 { get; set; }
        public virtual string UDF_2 { get; set; }
        public virtual string UDF_3 { get; set; }
        public virtual string UDF_4 { get; set; }
        public virtual string UDF_5 { get; set; }
        public virtual string UDF_6 { get; set; }
        public virtual string UDF_7 { get; set; }
        public virtual string UDF_8 { get; set; }
        public virtual string UDF_9 { get; set; }
        public virtual string UDF_10 { get; set; }
    }

    /// <summary>
    /// Names its quantity QuantityOnHand where LotSerialQty uses QtyOnHand, so mapping between the
    /// two types must rename the field.
    /// </summary>
    public class BinLotSerialQty
    {
        public string LotSerialNo { get; set; }
        public decimal QuantityOnHand { get; set; }
        public string BinLocation { get; set; }
    }
}
