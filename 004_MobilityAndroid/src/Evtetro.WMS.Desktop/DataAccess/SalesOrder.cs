/*
 * Row types for sales orders: the order header, and three look-up row shapes of decreasing detail.
 * They range from SOLookup, which carries quantity totals, down to SalesOrderLookupMicro, which
 * holds only the order number.
 */
using System;
using SQLite;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class SalesOrder
    {
        public string SalesOrderNo { get; set; }
        public string WareHouseCode { get; set; }
        public string CustomerNo { get; set; }
        public string ShipVia { get; set; }
        public string TrackingNo { get; set; }
    }
    public class SOLookup
    {
        public string SalesOrderNo { get; set; }
        public string InvoiceNo { get; set; }
        public string CustomerNo { get; set; }
        public DateTime? ShipExpireDate { get; set; }
        public string BatchNo { get; set; }
        public virtual decimal TotalQtyOrd { get; set; }
        public virtual decimal TotalQtyShp { get; set; }
        public int LinesCount { get; set; }
        public bool IsAssignedToUser { get; set; }
        public virtual string WarehouseCode { get; set; }
    }
    public class SalesOrderLookup
    {
        public string SalesOrderNo { get; set; }
        public string InvoiceNo { get; set; }
        public string Customer { get; set; }
        public DateTime? Ship_Date { get; set; }
        public string Details { get; set; }
        public string BatchNo { get; set; }
        public int LinesCount { get; set; }
        public virtual bool IsAssignedToUser { get; set; }
        public long Index { get; set; }
        public virtual string WarehouseCode { get; set; }
    }
    public class SalesOrderLookupMicro
    {
        /// <summary>
        /// With this attribute, sqlite-net fills SalesOrderNo from a result column named OrderNo; a
        /// column named SalesOrderNo would be ignored.
        /// </summary>
        [Column("OrderNo")] // the offline look-up selects PopulateMaster.OrderNo
        public string SalesOrderNo { get; set; }
    }
}
