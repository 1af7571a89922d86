/*
 * Holds one inventory transfer line that moves an item between warehouses and bins, and it can
 * hold its own list of nested lines. The constructor runs Reset, so string fields begin empty
 * rather than null. TypedValuation parses the valuation text into ValuationType, and
 * IsLotSerialTracked checks that result for lot or serial.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess {
    public class InventoryTransferItem : IBusinessStringEntity {
        public InventoryTransferItem () {
            Reset();
        }

        public string ID { get; set; }
        public string CompanyCode { get; set; }
        public string BatchNumber { get; set; }
        public string FromWarehouseCode { get; set; }
        public string ToWarehouseCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemCodeDesc { get; set; }
        public string CommentText { get; set; }
        public string UnitOfMeasure { get; set; }
        public string FromBin { get; set; }
        public string ToBin { get; set; }
        public string LotSerial { get; set; }
        public string Valuation { get; set; }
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
        public List<InventoryTransferItem> Items { get; set; }

        /// <summary>
        /// Uses TryParse, so an empty or non-numeric Valuation yields None instead of throwing. A
        /// numeric value is cast directly, even one that ValuationType does not define.
        /// </summary>
        public ValuationType TypedValuation {
            get {
                int temp = 0;
                
                if (!int.TryParse(this.Valuation, out temp)) {
                    return ValuationType.None;
                }
                return (ValuationType)temp;
            }
        }

        /// <summary>
        /// Parses Valuation once for each comparison and is true only for Lot or Serial. It is
        /// false right after Reset, because Valuation is then empty.
        /// </summary>
        public bool IsLotSerialTracked {
            get { return this.TypedValuation == ValuationType.Lot || this.TypedValuation == ValuationType.Serial; }
        }
        
        /// <summary>
        /// Clears each string field to empty. DateUpdated, TimeUpdated, LastLocalSync and Items are
        /// left as they are, so calling this on a used object keeps those values.
        /// </summary>
        public void Reset(){
            ID = string.Empty;
            CompanyCode = string.Empty;
            BatchNumber = string.Empty;
            FromWarehouseCode = string.Empty;
            ToWarehouseCode = string.Empty;
            ItemCode = string.Empty;
            ItemCodeDesc = string.Empty;
            CommentText = string.Empty;
            UnitOfMeasure = string.Empty;
            FromBin = string.Empty;
            ToBin = string.Empty;
            LotSerial = string.Empty;
            Valuation = string.Empty;
            Quantity = string.Empty;
            UDF_1 = string.Empty;
            UDF_2 = string.Empty;
            UDF_3 = string.Empty;
            UDF_4 = string.Empty;
            UDF_5 = string.Empty;
            UDF_6 = string.Empty;
            UDF_7 = string.Empty;
            UDF_8 = string.Empty;
            UDF_9 = string.Empty;
            UDF_10 = string.Empty;
        }
    }
}
