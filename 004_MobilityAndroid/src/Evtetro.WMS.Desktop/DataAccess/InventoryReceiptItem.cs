/*
 * Holds one inventory receipt line: batch, warehouse, item, unit, bin, lot/serial, quantity and
 * user-defined fields, plus update and local sync times. Items lets a receipt hold nested lines of
 * the same type.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class InventoryReceiptItem : IBusinessStringEntity
    {
        /// <summary>
        /// Sets nothing, so the string properties and Items start as null.
        /// </summary>
        public InventoryReceiptItem() { }

        public string ID { get; set; }
        public string CompanyCode { get; set; }
        public string BatchNumber { get; set; }
        public string WarehouseCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemCodeDesc { get; set; }
        public string CommentText { get; set; }
        public string UnitOfMeasure { get; set; }
        public string Bin { get; set; }
        public string LotSerial { get; set; }
        public string Valuation { get; set; }
        /// <summary>
        /// Quantity is stored as text, not as a number, so it must be parsed before any arithmetic.
        /// </summary>
        public string Quantity { get; set; }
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
        public List<InventoryReceiptItem> Items { get; set; }
    }
}
