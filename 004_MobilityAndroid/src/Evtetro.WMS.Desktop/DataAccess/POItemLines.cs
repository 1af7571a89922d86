/*
 * Defines a purchase order line that extends CurrentItemModel with ordered and received
 * quantities, warehouse and bin, unit fields, on-order figures, dimensions and a scanned case
 * count, plus two subclasses that each add string fields. ItemCode and Valuation override base
 * members, so code reading them through a CurrentItemModel reference gets these values.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class POItemLines : CurrentItemModel
    {
        /// <summary>
        /// The language allows override only on a virtual, abstract or override member, so the base
        /// ItemCode must be one of those.
        /// </summary>
        public override string ItemCode { get; set; }
        public override string Valuation { get; set; }
        public string LineKey { get; set; }
        /// <summary>
        /// Nothing links QuantityOrdered, QuantityReceived and OutstandingQuantity, so callers must
        /// keep them consistent.
        /// </summary>
        public decimal QuantityOrdered { get; set; }
        public decimal QuantityReceived { get; set; }
        public string WarehouseCode { get; set; }
        public virtual string WhseBinLocation { get; set; }
        public virtual bool UseMultiBin { get; set; }
        public virtual string JobNo { get; set; }
        public virtual string VendorAliasItemNo { get; set; }
        public virtual string UDF_UOM_Name { get; set; }
        public virtual decimal UDF_UOM_Factor { get; set; }
        public virtual string UDF_Comment { get; set; }
        public virtual decimal UDF_STD_SHIP_QTY { get; set; }
        public virtual decimal UDF_CARTON_QUANTITY { get; set; }
        public virtual string PrimaryBin { get; set; }
        public virtual decimal D404_QuantityOTW { get; set; }
        public virtual decimal QuantityOnSO { get; set; }
        public virtual decimal QuantityOnBO { get; set; }
        public virtual string ProductLine { get; set; }
        public virtual decimal OutstandingQuantity { get; set; }
        public virtual decimal Length { get; set; }
        public virtual decimal Width { get; set; }
        public virtual decimal Height { get; set; }
        /// <summary>
        /// CasesScanned is not virtual, unlike most fields from WhseBinLocation on, so subclasses
        /// cannot override it.
        /// </summary>
        public decimal CasesScanned { get; set; }
    }

    /// <summary>
    /// Adds one flag string to the base purchase order line.
    /// </summary>
    public class Rennovik_POItemLines : POItemLines
    {
        public string UDF_EXP_FLAG { get; set; }
    }
    
    /// <summary>
    /// Adds a job string and its description to the base purchase order line.
    /// </summary>
    public class Reborn_POItemLines : POItemLines
    {
        public string UDF_JOBNOCOM { get; set; }
        public string JobDesc { get; set; }
    }
}
