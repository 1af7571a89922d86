/*
 * Holds one purchase order line with its item, quantities, costs, tax, job and work-order
 * references, stored in SQLite under a caller-supplied string key.
 */
using Evtetro.WMS.Sync.Helpers;
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class PurchaseOrderItem : ISyncEntity, IBusinessStringEntity
    {
        public long RowID { get; set; }
        public bool IsDeleteRow { get; set; }
        [PrimaryKey]
        public string ID { get; set; }
        public string CompanyCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemCodeDesc { get; set; }
        public string ItemType { get; set; }
        public string LineKey { get; set; }
        public string PurchaseOrderNo { get; set; }
        public string SalesOrderNo { get; set; }
        /// <summary>
        /// Quantities and amounts are nullable, so a missing value reads null rather than 0, and
        /// arithmetic on them yields null when any operand is null: 5 + null gives null.
        /// </summary>
        public decimal? QuantityOrdered { get; set; }
        public decimal? QuantityReceived { get; set; }
        public decimal? QuantityBackordered { get; set; }
        public decimal? QuantityInvoiced { get; set; }
        public decimal? MasterOriginalQty { get; set; }
        public decimal? MasterQtyBalance { get; set; }
        public decimal? MasterQtyOrderedToDate { get; set; }
        public decimal? UnitCost { get; set; }
        public decimal? OriginalUnitCost { get; set; }
        public string WarehouseCode { get; set; }
        public string UnitOfMeasure { get; set; }
        public string UseTax { get; set; }
        public string TaxClass { get; set; }
        public decimal? Weight { get; set; }
        public string ProductLine { get; set; }
        public string Valuation { get; set; }
        public string VendorAliasItemNo { get; set; }
        public decimal? ExtensionAmt { get; set; }
        public string CommentText { get; set; }
        public string JobNo { get; set; }
        public string WorkOrderNo { get; set; }
        public string CostCode { get; set; }
        public string CostType { get; set; }
        /// <summary>
        /// D404_QuantityOTW is the one non-nullable quantity here, so it reads 0 on a new line and
        /// cannot be null.
        /// </summary>
        public decimal D404_QuantityOTW { get; set; }

        public string UDF_1 { get; set; }
        public string UDF_2 { get; set; }
        public string UDF_3 { get; set; }
        public string UDF_4 { get; set; }
        public string UDF_5 { get; set; }
        public string UDF_6 { get; set; }
        public string UDF_7 { get; set; }
        public string UDF_8 { get; set; }
        public string UDF_9 { get; set; }
        public string UDF_10 { get; set; }
    }
}
