/*
 * Extends the current-item model with inquiry data for one warehouse bin: quantities on order, on
 * backorder and in shipping, costs and prices, reorder limits, dates kept as strings, the pallet,
 * and dimensions.
 */
using System;

namespace Evtetro.WMS.Desktop.DataAccess  {
    public class ItemInfoSet : CurrentItemModel  {
                
		
        public string WhseBinLocation { get; set; }
		/// <summary>
		/// Counted as a whole number, unlike the decimal quantities around it.
		/// </summary>
		public virtual int QuantityCounted { get; set;  }
		public virtual decimal QuantityOnPO { get; set; }
		public virtual decimal QuantityOnSO { get; set; }
        public virtual decimal QuantityOnBO { get; set; }
		public virtual string Comment { get; set; }
		public virtual string PrimaryVendorNo { get; set; }

        /// <summary>
        /// A blank value gives None. Other text is parsed with Int32.Parse, which throws on
        /// non-numeric input, and the result is cast even if ValuationType does not define it.
        /// </summary>
        public ValuationType TypedValuation {
            get {
                if (string.IsNullOrWhiteSpace(this.Valuation)) { return ValuationType.None; }
                return (ValuationType)Int32.Parse(this.Valuation);
            }
        }
				
		public virtual PalletInfoSet Pallet { get; set; }
		public virtual string ProductLine { get; set; }
		public virtual string LotSerialNo { get; set; }
		
		public virtual string UDF_UOM_Name { get; set; }
		public virtual decimal UDF_UOM_Factor { get; set; }
		public virtual string UDF_Comment { get; set; }
		public virtual decimal UDF_STD_SHIP_QTY { get; set; }
		public virtual decimal UDF_CARTON_QUANTITY { get; set; }
		public virtual string UDF_DEFAULT_COST_CODE { get; set; }
		public virtual string UDF_DEFAULT_COST_TYPE { get; set; }

		
		public virtual decimal StandardUnitCost { get; set; }
		public virtual decimal AverageUnitCost { get; set;  }
		public virtual decimal UnitCost { get; set; }
		/// <summary>
		/// These dates are strings, so no date parsing happens in this class.
		/// </summary>
		public virtual string LastPhysCountDate { get; set; }
		public virtual decimal ReorderPointQty { get; set; }
		public virtual decimal QuantityInShipping { get; set; }
		public virtual decimal StandardUnitPrice { get; set; }
		public virtual string Cycle { get; set; }
		public virtual string LastSoldDate { get; set; }
		public virtual string LastReceiptDate { get; set; }
		public virtual decimal QuantityMin { get; set; }
		public virtual decimal QuantityMax { get; set; }
		public virtual decimal QuantityUnpostedInSage { get; set; }
		public virtual string PrimaryBin { get; set; }
		public virtual bool MultiBinDisabledTo { get; set; }
		public virtual string ScannedAliasItemNo { get; set; }

        public decimal QtyInScanning { get; set; }

        /// <summary>
        /// Decimal dimensions, which read 0 when not loaded.
        /// </summary>
        public virtual decimal Length  {get;set;}
        public virtual decimal Width  {get;set;}
        public virtual decimal Height  {get;set;}
	}
}
