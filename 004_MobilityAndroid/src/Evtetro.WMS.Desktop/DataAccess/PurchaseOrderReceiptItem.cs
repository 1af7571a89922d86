/*
 * One purchase order receipt line. It records the bin and lot/serial, ordered and received
 * quantities as non-nullable doubles, item details, ten user-defined fields and sync stamps.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PurchaseOrderReceiptItem : IBusinessStringEntity
    {
        public PurchaseOrderReceiptItem()
        {
        }
        public string ID { get; set; }
        public string ItemCode { get; set; }
        public string LineKey { get; set; }
        public string PurchaseOrderNo { get; set; }
        public string Bin { get; set; }
        public string LotSerial { get; set; }
        /// <summary>
        /// Doubles that default to 0, unlike the nullable decimal quantities on PurchaseOrderItem.
        /// Values copied from there need a null check and a conversion.
        /// </summary>
        public double QuantityOrdered { get; set; }
        public double QuantityReceived { get; set; }
        public string WarehouseCode { get; set; }
        public string UnitOfMeasure { get; set; }
        public string ItemType { get; set; }
        public string ItemCodeDesc { get; set; }
        public string VendorAliasItemNo { get; set; }
        public string Valuation { get; set; }
        public string CompanyCode { get; set; }
        public string CommentText { get; set; }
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
        public DateTime DateUpdated { get; set; }
        public double TimeUpdated { get; set; }
        public DateTime LastLocalSync { get; set; }

        /// <summary>
        /// Nested list of receipt lines. It is null until assigned.
        /// </summary>
        private List<PurchaseOrderReceiptItem> p_Items = null;
        public List<PurchaseOrderReceiptItem> Items
        {
            get { return p_Items; }
            set { p_Items = value; }
        }
    }
}
