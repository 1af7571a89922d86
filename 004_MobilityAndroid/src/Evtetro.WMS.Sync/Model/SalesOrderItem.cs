using System;
using System.Linq;
using SQLite;
namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// Line of a sales order, stored in SQLite under its own string ID. It refers to its order only
    /// through the SalesOrderNo string, because SalesOrder.Items is not persisted. Quantities, unit
    /// cost, unit price, conversion factor, extension amount and line discount percent are all
    /// doubles. Sums built from them can therefore differ slightly from decimal results, such as
    /// OrderTotals.Sum. ExtensionAmt is a stored value and is never computed here. For example,
    /// QuantityOrdered 3 and UnitPrice 2.5 would give 7.5, but ExtensionAmt keeps whatever value
    /// was assigned, even if it does not match. PriceOverridden, CostOverridden and Discount are
    /// strings. DropShip and Commissionable are bools. Numeric fields default to 0 and strings to
    /// null when the sender leaves them out. UnitOfMeasure is a free string, and nothing here
    /// checks it against the UnitsOfMeasure table.
    /// </summary>
    public class SalesOrderItem : ISyncEntity, IBusinessStringEntity
    {
        #region Constructor
        /// <summary>
        /// Parameterless constructor, which the SQLite mapping and JSON deserialization use to
        /// create instances.
        /// </summary>
        public SalesOrderItem() { }
        #endregion
        #region Properties: ID
        /// <summary>
        ///ID: Unique id to be used across systems
        /// </summary>

        [PrimaryKey]
        public string ID { get; set; }
        #endregion
        #region Properties: ItemCode
        /// <summary>
        /// Unique identifier for "ItemCode" field.
        /// </summary>
        
        public string ItemCode { get; set; }
        #endregion
        #region Properties: LineKey
        /// <summary>
        /// Unique identifier for "LineKey" field.
        /// </summary>
        
        public string LineKey { get; set; }
        #endregion
        #region Properties: SalesOrderNo
        /// <summary>
        /// Unique identifier for "SalesOrderNo" field.
        /// </summary>
        
        public string SalesOrderNo { get; set; }
        #endregion
        #region Properties: QuantityOrdered
        /// <summary>
        /// Unique identifier for "QuantityOrdered" field.
        /// </summary>
        
        public double QuantityOrdered { get; set; }
        #endregion
        #region Properties: QuantityBackOrdered
        /// <summary>
        /// Unique identifier for "QuantityBackOrdered" field.
        /// </summary>
        
        public double QuantityBackordered { get; set; }
        #endregion
        #region Properties: QuantityShipped
        /// <summary>
        /// Unique identifier for "QuantityShipped" field.
        /// </summary>
        
        public double QuantityShipped { get; set; }
        #endregion
        #region Properties: QuantityPerBill
        /// <summary>
        /// Unique identifier for "QuantityPerBill" field.
        /// </summary>
        
        public double QuantityPerBill { get; set; }
        #endregion
        #region Properties: UnitCost
        /// <summary>
        /// Unique identifier for "UnitCost" field.
        /// </summary>
        
        public double UnitCost { get; set; }
        #endregion
        #region Properties: UnitPrice
        /// <summary>
        /// Unique identifier for "UnitPrice" field.
        /// </summary>
        
        public double UnitPrice { get; set; }
        #endregion
        #region Properties: WarehouseCode
        /// <summary>
        /// Unique identifier for "WarehouseCode" field.
        /// </summary>
        
        public string WarehouseCode { get; set; }
        #endregion
        #region Properties: UnitOfMeasure
        /// <summary>
        /// Unique identifier for "UnitOfMeasure" field.
        /// </summary>
        
        public string UnitOfMeasure { get; set; }
        #endregion
        #region Properties: UnitOfMeasureConvFactor
        /// <summary>
        /// Unique identifier for "UnitOfMeasureConvFactor" field.
        /// </summary>
        
        public double UnitOfMeasureConvFactor { get; set; }
        #endregion
        #region Properties: ItemType
        /// <summary>
        /// Unique identifier for "ItemType" field.
        /// </summary>
        
        public string ItemType { get; set; }
        #endregion
        #region Properties: ItemCodeDesc
        /// <summary>
        /// Unique identifier for "ItemCodeDesc" field.
        /// </summary>
        
        public string ItemCodeDesc { get; set; }
        #endregion
        #region Properties: TaxClass
        /// <summary>
        /// Unique identifier for "TaxClass" field.
        /// </summary>
        
        public string TaxClass { get; set; }
        #endregion
        #region Properties: PriceOverridden
        /// <summary>
        /// Unique identifier for "PriceOverridden" field.
        /// </summary>
        
        public string PriceOverridden { get; set; }
        #endregion
        #region Properties: CostOverridden
        /// <summary>
        /// Unique identifier for "CostOverridden" field.
        /// </summary>
        
        public string CostOverridden { get; set; }
        #endregion
        #region Properties: AliasItemNo
        /// <summary>
        /// Unique identifier for "AliasItemNo" field.
        /// </summary>
        
        public string AliasItemNo { get; set; }
        #endregion
        #region Properties: Valuation
        /// <summary>
        /// Unique identifier for "Valuation" field.
        /// </summary>
        
        public string Valuation { get; set; }
        #endregion
        #region Properties: CompanyCode
        /// <summary>
        /// Unique identifier for "CompanyCode" field.
        /// </summary>
        
        public string CompanyCode { get; set; }
        #endregion
        #region Properties: Discount
        /// <summary>
        /// Unique identifier for "Discount" field.
        /// </summary>
        
        public string Discount { get; set; }
        #endregion
        #region Properties: DropShip
        /// <summary>
        /// Unique identifier for "DropShip" field.
        /// </summary>
        
        public bool DropShip { get; set; }
        #endregion
        #region Properties: Commissionable
        /// <summary>
        /// Unique identifier for "Commissionable" field.
        /// </summary>
        
        public bool Commissionable { get; set; }
        #endregion
        #region Properties: ExtensionAmt
        /// <summary>
        /// Unique identifier for "ExtensionAmt" field.
        /// </summary>
        
        public double ExtensionAmt { get; set; }
        #endregion
        #region Properties: LineDiscountPercent
        /// <summary>
        /// Unique identifier for "LineDiscountPercent" field.
        /// </summary>
        
        public double LineDiscountPercent { get; set; }
        #endregion
        #region Properties: ExplodedKitItem
        /// <summary>
        /// ExplodedKitItem is held as a string. SalesKitLineKey below is a separate string, and
        /// nothing here ties a kit line to its parent.
        /// </summary>
        public string ExplodedKitItem { get; set; }
        #endregion
        #region Properties: SalesKitLineKey
        /// <summary>
        /// Unique identifier for "SalesKitLineKey" field.
        /// </summary>
        
        public string SalesKitLineKey { get; set; }
        #endregion
        #region Properties: WarrantyCode
        /// <summary>
        /// Unique identifier for "WarrantyCode" field.
        /// </summary>
        
        public string WarrantyCode { get; set; }
        #endregion
        #region Properties: CommentText
        /// <summary>
        /// Unique identifier for "CommentText" field.
        /// </summary>
        
        public string CommentText { get; set; }
        #endregion
        #region Properties: PriceLevel
        /// <summary>
        /// Unique identifier for "PriceLevel" field.
        /// </summary>
        
        public string PriceLevel { get; set; }
        #endregion
        #region Properties: BinLocation
        /// <summary>
        /// Unique identifier for "BinLocation" field.
        /// </summary>
        
        public string BinLocation { get; set; }
        #endregion
        #region Properties: UDF_1
        /// <summary>
        /// Unique identifier for "UDF_1" field.
        /// </summary>
        
        public string UDF_1 { get; set; }
        #endregion
        #region Properties: UDF_2
        /// <summary>
        /// Unique identifier for "UDF_2" field.
        /// </summary>
        
        public string UDF_2 { get; set; }
        #endregion
        #region Properties: UDF_3
        /// <summary>
        /// Unique identifier for "UDF_3" field.
        /// </summary>
        
        public string UDF_3 { get; set; }
        #endregion
        #region Properties: UDF_4
        /// <summary>
        /// Unique identifier for "UDF_4" field.
        /// </summary>
        
        public string UDF_4 { get; set; }
        #endregion
        #region Properties: UDF_5
        /// <summary>
        /// Unique identifier for "UDF_5" field.
        /// </summary>
        
        public string UDF_5 { get; set; }
        #endregion
        #region Properties: UDF_6
        /// <summary>
        /// Unique identifier for "UDF_6" field.
        /// </summary>
        
        public string UDF_6 { get; set; }
        #endregion
        #region Properties: UDF_7
        /// <summary>
        /// Unique identifier for "UDF_7" field.
        /// </summary>
        
        public string UDF_7 { get; set; }
        #endregion
        #region Properties: UDF_8
        /// <summary>
        /// Unique identifier for "UDF_8" field.
        /// </summary>
        
        public string UDF_8 { get; set; }
        #endregion
        #region Properties: UDF_9
        /// <summary>
        /// Unique identifier for "UDF_9" field.
        /// </summary>
        
        public string UDF_9 { get; set; }
        #endregion
        #region Properties: UDF_10
        /// <summary>
        /// Unique identifier for "UDF_10" field.
        /// </summary>
        
        public string UDF_10 { get; set; }
        #endregion
        #region Property: MarkedForDeletion
        /// <summary>
        /// MarkedForDeletion and IsDeleteRow are independent flags. Both default to false, and this
        /// class never sets one from the other.
        /// </summary>
        public bool MarkedForDeletion { get; set; }
        #endregion
        #region Properties: DateUpdated
        /// <summary>
        /// Unique identifier for "DateUpdated" field.
        /// </summary>
        
        public DateTime DateUpdated { get; set; }
        #endregion
        #region Properties: TimeUpdated
        /// <summary>
        /// Unique identifier for "TimeUpdated" field.
        /// </summary>
        
        public double TimeUpdated { get; set; }
        #endregion
        #region Properties: LastLocalSync
        /// <summary>
        /// Unique identifier for "LastLocalSync" field.
        /// </summary>
        
        public DateTime LastLocalSync { get; set; }
        #endregion
        #region Properties: IsNew
        /// <summary>
        /// IsNew defaults to false when not set.
        /// </summary>
        public bool IsNew { get; set; }
        #endregion
        #region Property: RowID
        /// <summary>
        /// Int64, the same type as LastSalesOrderItemRowId in Record100SyncRequest. It defaults to
        /// 0.
        /// </summary>
        public Int64 RowID { get; set; }
        #endregion
        #region Property: IsDeletRow
        /// <summary>
        /// IsDeleteRow defaults to false. It is kept apart from MarkedForDeletion.
        /// </summary>
        public bool IsDeleteRow { get; set; }
        #endregion

        #region Properties: UDF_JT158_WTSmartPart
        /*---------------------------------------------------------------------
        * This is from the ERP Website where Charge parts are used, and it appends
        * the Smart part for the actual shipment
        */
        public string UDF_JT158_WTSmartPart { get; set; }
        #endregion
        #region Properties: UDF_JT158_WTChargePart
        /*---------------------------------------------------------------------
        * This is from the ERP Website where Charge parts are used, and it appends
        * the Smart part for the actual shipment
        */
        public string UDF_JT158_WTChargePart { get; set; }
        #endregion
    }
}
