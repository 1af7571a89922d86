/*
 * Maps a sales order header to a SQLite table and to the ISyncEntity and IBusinessStringEntity
 * interfaces, with the string ID as primary key. The Items line list is marked Ignore, so it is
 * never stored with the header row, and it stays null on a loaded order until code assigns it. The
 * remaining fields cover the order itself, local state flags and timestamps, ten UDF text fields,
 * and sync markers such as RowID and IsDeleteRow. DeepCopy hands the object to the shared Clone
 * helper. OrderTotals is a separate small result type holding a sum and an order count.
 */
using System;
using System.Collections.Generic;
using SQLite;

using Evtetro.WMS.Sync.Helpers;
namespace Evtetro.WMS.Sync.Model
{
    public class SalesOrder : ISyncEntity, IBusinessStringEntity
    {
        #region Constructor
        public SalesOrder() { }
        #endregion
        #region Properties: ID
        /// <summary>
        /// Unique identifier for the sales order record.
        /// </summary>
        [PrimaryKey]
        
        public string ID { get; set; }
        #endregion
        #region Properties: SalesOrderNo
        /// <summary>
        /// "SalesOrderNo" field.
        /// </summary>
        
        public string SalesOrderNo { get; set; }

        #endregion
        #region Properties: ARDivisionNo
        /// <summary>
        /// "ARDivisionNo" field.
        /// </summary>
        
        public string ARDivisionNo { get; set; }

        #endregion
        #region Properties: OrderType
        /// <summary>
        /// "OrderType" field.
        /// </summary>
        
        public string OrderType { get; set; }

        #endregion
        #region Properties: WareHouseCode
        /// <summary>
        /// "WareHouseCode" field.
        /// </summary>
        
        public string WareHouseCode { get; set; }

        #endregion
        #region Properties: CustomerNo
        /// <summary>
        /// "CustomerNo" field.
        /// </summary>
        
        public string CustomerNo { get; set; }

        #endregion
        #region Properties: OrderDate
        /// <summary>
        /// "OrderDate" field.
        /// </summary>
        
        public DateTime OrderDate { get; set; }

        #endregion
        #region Properties: OrderStatus
        /// <summary>
        /// "OrderStatus" field.
        /// </summary>
        
        public string OrderStatus { get; set; }

        #endregion
        #region Properties: CurrentInvoiceNo
        /// <summary>
        /// "CurrentInvoiceNo" field.
        /// </summary>
        
        public string CurrentInvoiceNo { get; set; }

        #endregion
        #region Properties: Comment
        /// <summary>
        /// "Comment" field.
        /// </summary>
        
        public string Comment { get; set; }

        #endregion
        #region Properties: Syncd
        /// <summary>
        /// Plain column with no logic here. Like InSync, IsDirty and IsNew, it is only stored,
        /// never set by this class.
        /// </summary>
        public bool Syncd { get; set; }
        #endregion

        #region Properties: ItemCount
        /// <summary>
        /// Defaults to -1 rather than 0, which no real line count can equal, so a count never
        /// assigned can be told apart from an order with zero lines.
        /// </summary>
        private int _itemCount = -1;
        public int ItemCount { get { return _itemCount; } set { _itemCount = value; } }

        #endregion
        #region ItemsAsString
        /// <summary>
        /// A stored text column, independent of the Items list; nothing in this class keeps the two
        /// in step.
        /// </summary>
        public string ItemsAsString { get; set; }
        #endregion
        #region Property: ShipExpireDate
        /// <summary>
        /// Nullable, so an order without this date stores NULL instead of DateTime.MinValue.
        /// </summary>
        public DateTime? ShipExpireDate { get; set; }
        #endregion
        #region Properties: DateCreated
        /// <summary>
        /// Non-nullable; until it is assigned it holds DateTime.MinValue.
        /// </summary>
        public DateTime DateCreated { get; set; }
        #endregion
        #region Properties: DateUpdated
        public DateTime DateUpdated { get; set; }
        #endregion
        #region Properties: TimeCreated
        /// <summary>
        /// A double kept alongside DateCreated; this class does not derive either value from the
        /// other.
        /// </summary>
        public double TimeCreated { get; set; }
        #endregion
        #region Properties: TimeUpdated
        public double TimeUpdated { get; set; }
        #endregion
        #region Properties: IsDirty
        public bool IsDirty { get; set; }
        #endregion
        #region Properties: IsNew
        public bool IsNew { get; set; }
        #endregion
        #region Properties: DiscountAmt
        /// <summary>
        /// Stored as double, whereas OrderTotals.Sum is decimal, so totals built from these values
        /// need a conversion.
        /// </summary>
        public double DiscountAmt { get; set; }
        #endregion
        #region Properties: DiscountRate
        public double DiscountRate { get; set; }
        #endregion
        #region Properties: CompanyCode
        /// <summary>
        /// Plain string column with no link to the primary key; rows for different companies are
        /// told apart only by ID.
        /// </summary>
        public string CompanyCode { get; set; }
        #endregion
        #region Properties: UDF_1
        /// <summary>
        /// "UDF_1" field.
        /// </summary>
        
        public string UDF_1 { get; set; }
        #endregion
        #region Properties: UDF_2
        /// <summary>
        /// "UDF_2" field.
        /// </summary>
        
        public string UDF_2 { get; set; }
        #endregion
        #region Properties: UDF_3
        /// <summary>
        /// "UDF_3" field.
        /// </summary>
        
        public string UDF_3 { get; set; }
        #endregion
        #region Properties: UDF_4
        /// <summary>
        /// "UDF_4" field.
        /// </summary>
        
        public string UDF_4 { get; set; }
        #endregion
        #region Properties: UDF_5
        /// <summary>
        /// "UDF_5" field.
        /// </summary>
        
        public string UDF_5 { get; set; }
        #endregion
        #region Properties: UDF_6
        /// <summary>
        /// "UDF_6" field.
        /// </summary>
        
        public string UDF_6 { get; set; }
        #endregion
        #region Properties: UDF_7
        /// <summary>
        /// "UDF_7" field.
        /// </summary>
        
        public string UDF_7 { get; set; }
        #endregion
        #region Properties: UDF_8
        /// <summary>
        /// "UDF_8" field.
        /// </summary>
        
        public string UDF_8 { get; set; }
        #endregion
        #region Properties: UDF_9
        /// <summary>
        /// "UDF_9" field.
        /// </summary>
        
        public string UDF_9 { get; set; }
        #endregion
        #region Properties: UDF_10
        /// <summary>
        /// "UDF_10" field.
        /// </summary>
        
        public string UDF_10 { get; set; }
        #endregion
        #region Property: LastLocalSync
        /// <summary>
        /// Non-nullable, so an order that has never been synced holds DateTime.MinValue here.
        /// </summary>
        public DateTime LastLocalSync { get; set; }
        #endregion
        #region Property: ServerReason
        public string ServerReason { get; set; }
        #endregion
        #region Property: RowID
        /// <summary>
        /// Int64, the same type as the LastSalesOrderRowId marker in Record100SyncRequest.
        /// </summary>
        public Int64 RowID { get; set; }
        #endregion
        #region Property: IsDeletRow
        /// <summary>
        /// Just a stored flag; setting it does not remove the row from SQLite.
        /// </summary>
        public bool IsDeleteRow { get; set; }
        #endregion

        #region Property: JT158_WTClass
        public string JT158_WTClass { get; set; }
        #endregion
        #region Properties: Items
        /// <summary>
        /// Line items of the sales order
        /// </summary>
        /// <returns>List<SalesOrderItem> </returns>
        [Ignore]
        public List<SalesOrderItem> Items { get; set; }

        #endregion
        #region Static Method: DeepCopy
        /// <summary>
        /// Delegates to ExtensionMethods.Clone. How deep the copy goes, including whether Items is
        /// copied, is decided by that helper.
        /// </summary>
        public static SalesOrder DeepCopy(SalesOrder other)
        {
            return ExtensionMethods.Clone<SalesOrder>(other);
        }
        #endregion
        #region Properties: InSync
        /// <summary>
        /// Another stored flag, separate from Syncd; neither one is derived from the other here.
        /// </summary>
        public bool InSync { get; set; }

        #endregion
    }

    /// <summary>
    /// An aggregate result rather than a sales order row. It inherits BusinessStringEntityBase and
    /// adds a decimal Sum and an int OrderCount, both 0 until assigned.
    /// </summary>
    public class OrderTotals : BusinessStringEntityBase
    {
        public decimal Sum { get; set; }
        public int OrderCount { get; set; }
    }
}
