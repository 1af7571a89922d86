/*
 * RMA line built on CurrentItemModel. ItemCode and Valuation override base members with plain
 * auto-properties. It adds a return reason, item and customer actions, a bin location, decimal
 * quantities returned and received, and a virtual UDF_1.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class RMALine : CurrentItemModel
    {
        public override string ItemCode { get; set; }
        public string ItemCodeDesc { get; set; }
        public string LineKey { get; set; }
        public string WarehouseCode { get; set; }
        public string UnitOfMeasure { get; set; }
        public override string Valuation { get; set; }
        public string ReturnReasonCode { get; set; }
        public string ItemAction { get; set; }
        public string CustomerAction { get; set; }
        public string WhseBinLocation { get; set; }
        public decimal QuantityReturned { get; set; }
        public decimal QuantityReceived { get; set; }

        public virtual string UDF_1 { get; set; }
    }
}
