/*
 * Holds an item's stock figures for one warehouse: on-hand, on order, in shipping, reorder and
 * minimum quantities, average cost and its bin assignments. Rows are keyed by a caller-supplied
 * string ID, and all quantities are non-nullable decimals that read 0 until set.
 */
using System;

using Evtetro.WMS.Sync.Helpers;
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class ItemWarehouse : ISyncEntity, IBusinessStringEntity
    {
        public ItemWarehouse() { }

        [PrimaryKey]
        public string ID { get; set; }
        public string ItemCode { get; set; }
        public string WarehouseCode { get; set; }
        public string WarehouseDesc { get; set; }

        public string CompanyCode { get; set; }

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

        public long RowID { get; set; }
        public bool IsDeleteRow { get; set; }
        public string BinLocation { get; set; }
        public decimal QuantityOnHand { get; set; }
        /// <summary>
        /// LastPhysicalCountDate is kept as text, not a DateTime, so callers parse it themselves.
        /// </summary>
        public string LastPhysicalCountDate { get; set; }
        public decimal QuantityOnPurchaseOrder { get; set; }
        public decimal QuantityOnSalesOrder { get; set; }
        public decimal QuantityOnBackOrder { get; set; }
        public decimal ReorderPointQty { get; set; }
        public decimal MinimumOrderQty { get; set; }
        public decimal QuantityInShipping { get; set; }
        public decimal QuantityOnWorkOrder { get; set; }
        public decimal QuantityRequiredForWO { get; set; }
        public decimal D404_QuantityOTW { get; set; }
        public decimal AverageCost { get; set; }
        /// <summary>
        /// Nullable, so a row with no update stamp holds null rather than DateTime.MinValue or 0.
        /// </summary>
        public DateTime? DateUpdated { get; set; }
        public double? TimeUpdated { get; set; }

        /// <summary>
        /// Primary bins are five fixed columns and overflow bins three, so a record can name at
        /// most that many of each; adding a slot means adding a property and a column.
        /// </summary>
        public string BinLocationPrimary1 { get; set; }
        public string BinLocationPrimary2 { get; set; }
        public string BinLocationPrimary3 { get; set; }
        public string BinLocationPrimary4 { get; set; }
        public string BinLocationPrimary5 { get; set; }

        public string BinLocationOverflow1 { get; set; }
        public string BinLocationOverflow2 { get; set; }
        public string BinLocationOverflow3 { get; set; }

    }
}
