/*
 * Purchase order data shapes. PurchaseOrder is the full header with item lists.
 * PurchaseOrderWithItems is a subclass whose Items hides the base one. POLookup,
 * PurchaseOrderLookup and PurchaseOrderLookupMicro are progressively smaller rows used for listing
 * orders. The header implements both the desktop and the sync IBusinessStringEntity interfaces.
 * Its list properties carry SQLite.Ignore, so only the scalar fields map to table columns.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PurchaseOrder : IBusinessStringEntity, Evtetro.WMS.Sync.Model.IBusinessStringEntity // a table of the device (batch mode) as well
    {
        /// <summary>
        /// Items starts as an empty list, but PurchaseOrderItems starts as null. They are two
        /// separate lists.
        /// </summary>
        public PurchaseOrder()
        {
            Items = new List<PurchaseOrderItem>();
        }
        /// <summary>
        /// The sqlite-net Ignore attribute keeps this list out of the table's columns.
        /// </summary>
        [global::SQLite.Ignore]
        public List<PurchaseOrderItem> Items { get; set; }
        public string CompanyCode { get; set; }
        public string ID { get; set; }
        public string PurchaseOrderNo { get; set; }
        public string OrderType { get; set; }
        public string WareHouseCode { get; set; }
        public string SalesOrderNo { get; set; }
        public DateTime? PurchaseOrderDate { get; set; }
        public string VendorNo { get; set; }
        public string OnHold { get; set; }
        public string APDivisionNo { get; set; }
        public string UseTax { get; set; }
        public string PurchaseName { get; set; }
        public string PurchaseAddress1 { get; set; }
        public string PurchaseAddress2 { get; set; }
        public string PurchaseAddress3 { get; set; }
        public string PurchaseCity { get; set; }
        public string PurchaseState { get; set; }
        public string PurchaseZipCode { get; set; }
        public string PurchaseCountryCode { get; set; }
        public string ShipToName { get; set; }
        public string ShipToAddress1 { get; set; }
        public string ShipToAddress2 { get; set; }
        public string ShipToAddress3 { get; set; }
        public string ShipToCity { get; set; }
        public string ShipToState { get; set; }
        public string ShipToZipCode { get; set; }
        public string ShipToCountryCode { get; set; }
        public string ShipVia { get; set; }
        public string ShipToCode { get; set; }
        public string OrderStatus { get; set; }
        public string CancelReasonCode { get; set; }
        public string CustomerNo { get; set; }
        public string ConfirmTo { get; set; }
        public string TermsCode { get; set; }
        public decimal? FreightAmt { get; set; }
        public decimal? TaxableAmt { get; set; }
        public decimal? NonTaxableAmt { get; set; }
        public decimal? SalesTaxAmt { get; set; }
        public DateTime? LastInvoiceDate { get; set; }
        public string LastInvoiceNo { get; set; }
        /// <summary>
        /// Unlike the other amounts, this one is non-nullable, so an unset value reads as 0 rather
        /// than null.
        /// </summary>
        public decimal InvoicedAmt { get; set; }
        public string TaxSchedule { get; set; }
        /// <summary>
        /// The update stamp here is a nullable DateTime plus a nullable decimal. PurchaseOrderItem
        /// uses a non-nullable DateTime plus a double.
        /// </summary>
        public DateTime? DateUpdated { get; set; }
        public decimal? TimeUpdated { get; set; }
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
        public DateTime LastLocalSync { get; set; }
        public string ServerReason { get; set; }

        /// <summary>
        /// Starts as null, unlike Items. Callers must check for null before enumerating it.
        /// </summary>
        private List<PurchaseOrderItem> p_PurchaseOrderItems = null;
        [global::SQLite.Ignore]
        public List<PurchaseOrderItem> PurchaseOrderItems
        {
            get { return p_PurchaseOrderItems; }
            set { p_PurchaseOrderItems = value; }
        }
    }
    /// <summary>
    /// Declares its own Items with new. Code holding a PurchaseOrder reference sees the base list,
    /// and code holding this type sees the other one.
    /// </summary>
    public class PurchaseOrderWithItems : PurchaseOrder
    {
        public PurchaseOrderWithItems()
        {
            // Inside this class, this.Items resolves to the new property, so this line sets
            // _items. The base Items keeps the separate list created by the base constructor.
            this.Items = new List<PurchaseOrderItem>();
        }

        /// <summary>
        /// Already initialized here, so the constructor's assignment replaces one empty list with
        /// another.
        /// </summary>
        private List<PurchaseOrderItem> _items = new List<PurchaseOrderItem>();

        public new List<PurchaseOrderItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
    /// <summary>
    /// Lookup row that carries ordered and received totals, an ASN, a warehouse, and flags for user
    /// assignment and completion.
    /// </summary>
    public class POLookup
    {
        public string PurchaseOrderNo { get; set; }
        public DateTime? PurchaseOrderDate { get; set; }
        public string VendorNo { get; set; }
        public string PurchaseName { get; set; }
        public virtual decimal TotalQtyOrd { get; set; }
        public virtual decimal TotalQtyRcvd { get; set; }
        public virtual string ASN { get; set; }        
        public bool IsAssignedToUser { get; set; }
        public virtual string WarehouseCode { get; set; }
        public virtual bool IsFinished { get; set; }
    }
    /// <summary>
    /// More compact lookup row. The order number, date and a details string are given, plus a long
    /// Index.
    /// </summary>
    public class PurchaseOrderLookup
    {
        public string Order { get; set; }
        public DateTime? Date { get; set; }
        public string Details { get; set; }
        public virtual string ASN { get; set; }
        public virtual bool IsAssignedToUser { get; set; }
        public long Index { get; set; }
        public virtual string WarehouseCode { get; set; }
    }
    /// <summary>
    /// Holds only the order number.
    /// </summary>
    public class PurchaseOrderLookupMicro
    {
        public string PurchaseOrderNo { get; set; }
    }
}
