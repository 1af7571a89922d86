/*
 * Defines flat records for looking up scanned transaction lines, pallets and unposted transaction
 * counts. DelItemLookupFull carries one line with its header, detail and distribution keys, item,
 * quantity, bins, lot/serial and document numbers, and it derives a display label from the
 * valuation code. DelPalletReceiptLookup extends the pallet lookup with the item, unit and
 * quantity received on the pallet. Apart from the label and the count-card alias, these types hold
 * no logic beyond property access.
 */
namespace Evtetro.WMS.Desktop.DataAccess {
    /// <summary>
    /// Holds two header counts per transaction code for a company; the class keeps no relation
    /// between the two counts.
    /// </summary>
    public class UnpostedTransaction : IBusinessStringEntity {
        public string ID { get; set; }

        public string CompanyCode { get; set; }

        public int TransactionCode { get; set; }

        public int HeaderCountBC { get; set; }

        public int HeaderCountCE { get; set; }
    }

    public class DelItemLookupFull : IBusinessStringEntity {

        public DelItemLookupFull() { }

        public string ID { get; set; }
        public string UserId { get; set; }
        public string HeaderKey { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public decimal TransactionQuantity { get; set; }
        public string TransactionUnitOfMeasure { get; set; }
        /// <summary>
        /// Kept as a string, so this class does no date parsing or format checking.
        /// </summary>
        public string TransactionDate { get; set; }
        public string DetailKey { get; set; }
        public string DistributionKey { get; set; }
        public string BinLocation { get; set; }
        public string AlternateBinLocation { get; set; }
        public string LotSerialNo { get; set; }
        public string WarehouseCode { get; set; }
        public string ToWarehouseCode { get; set; }
        public string CompanyCode { get; set; }
        public string ImageFile { get; set; }
        public string Valuation { get; set; }
        public string ImageUrl { get; set; }
        /// <summary>
        /// Plain flags; nothing in this class sets or reads them.
        /// </summary>
        public bool IsDirty { get; set; }
        public bool IsMarkedForDelete { get; set; }
        public int LineCount { get; set; }
        public string PurchaseOrderNo { get; set; }
        public string SalesOrderNo { get; set; }
        public string SOInvoiceNo { get; set; }
        public string BatchNo { get; set; }
        public string JobNo { get; set; }
        public string CostCode { get; set; }
        public string GLAcc { get; set; }
        public virtual string RMANo { get; set; }
        public virtual string ReasonCode {get;set;}

        /// <summary>
        /// Maps the valuation code to a field label: "5" gives "Lot No.", "6" gives "Serial No.",
        /// and any other value, including null, gives an empty string.
        /// </summary>
        public string LotSerialLabel {
            get {
                if (this.Valuation == "5") { return "Lot No."; }
                else if (this.Valuation == "6") { return "Serial No."; }
                else { return ""; }
            }
        }

        //SCAN-53586 : Changes for Distribution Charges in Sales Order
        public virtual int SOScanTierDistKey { get; set; }
        public virtual int SOLineSyncKey { get; set; }
        //SCAN-53586 : End Changes

        public virtual string PalletID { get; set; }
        public virtual string BillNo { get; set; }
        public virtual string Revision { get; set; }
        public virtual string Options { get; set; }
        public virtual string PackageNo { get; set; }
        public virtual string PutAwayListNo { get; set; }
        public virtual string PalletType { get; set; }
        public virtual decimal TotalCost { get; set; }
        public virtual decimal AliasQty { get; set; }
        public virtual bool MultiBinDisabled { get; set; }
        public virtual string ContainerID { get; set; }
        /// <summary>
        /// Has no storage of its own and reads and writes PutAwayListNo, so setting either property
        /// changes both. For example, setting CountCardNo to "C1" makes PutAwayListNo "C1".
        /// </summary>
        public virtual string CountCardNo {
			get {
				return PutAwayListNo;
			}
			set {
				PutAwayListNo = value;
			}
		}

		public virtual string ScheduleNo { get; set; }
        public virtual string VendorLot { get; set; }
        public virtual string VendorExpDate { get; set; }
        public virtual string UDF_1 { get; set; }
        public virtual string UDF_2 { get; set; }
        public virtual string UDF_3 { get; set; }
        public virtual string UDF_4 { get; set; }
        public virtual string UDF_5 { get; set; }
        /// <summary>
        /// These numeric user-defined fields read 0 when not set.
        /// </summary>
        public virtual decimal UDF_N1 { get; set; }
        public virtual decimal UDF_N2 { get; set; }
        public virtual decimal UDF_N3 { get; set; }
        public virtual decimal UDF_N4 { get; set; }
        public virtual decimal UDF_N5 { get; set; }

        public virtual string TransactionName { get; set; }
        public virtual int TransactionCode { get; set; }
        public virtual int TransactionCount { get; set; }

        public virtual string MD_Line_S2 { get; set; } //Mover Only
        //SCAN - 53898: Container Receiving Catchweight changes starts 
        public bool IsCatchWeightItem { get; set; }
        //SCAN - 53898: Container Receiving Catchweight changes ends  
    }

    // Might be used for future searches against PM Line
    public class DelItemLookup {
        public virtual string ItemCode { get; set; }
        public virtual string ItemDescription { get; set; }
        public virtual string ItemValuation { get; set; }
        public virtual string UOM { get; set; }
        public virtual decimal Qty { get; set; }
    }

    public class DelPalletLookup {

        public DelPalletLookup() { }

        public string PalletID { get; set; }
        public string HeaderKey { get; set; }
        public string DetailKey { get; set; }
        public string DistributionKey { get; set; }
        public string BinLocation { get; set; }
        public string AlternateBinLocation { get; set; }
        public string WarehouseCode { get; set; }
        public string ToWarehouseCode { get; set; }
    }

    /// <summary>
    /// Inherits all pallet keys and bin fields from DelPalletLookup and adds the received item,
    /// unit, quantity and shift.
    /// </summary>
    public class DelPalletReceiptLookup : DelPalletLookup {

        public DelPalletReceiptLookup() { }

        public string PalletItem { get; set; }
        public string UOM { get; set; }
        public decimal Quantity { get; set; }
        public string Shift { get; set; }
    }
}
