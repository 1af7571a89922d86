using System;
using System.Linq;

namespace Evtetro.WMS.Desktop.DataAccess
{
    /// <summary>
    /// One line of a wave pick batch; ID is a new GUID per instance, so it identifies the object,
    /// not its data, and cannot be set.
    /// </summary>
    public class WaveBatchLineItem
    {
        private string _id;
        /// <summary>
        /// Starts at 1, not 0, so a line whose factor is never set reads as one each.
        /// </summary>
        private decimal _uomEachQty = 1;

        public WaveBatchLineItem()
        {
            _id = Guid.NewGuid().ToString();
        }
        #region Primary Properties
        public string WavePickNo { get; set; }

        public string WarehouseCode { get; set; }

        public string BinLocation { get; set; }

        [Obsolete]
        public virtual string BinLocationDesc { get; set; }

        public string PickedBinLocation { get; set; }

        [Obsolete]
        public virtual string PickedStagingLocation { get; set; }

        public string ItemCode { get; set; }

        public string ItemCodeDesc { get; set; }

        public decimal QuantityOrdered { get; set; }

        public decimal QuantityPicked { get; set; }

        /// <summary>
        /// For imports only
        /// </summary>
        public string LotSerialNo { get; set; }

        public string PickedLotSerialNo { get; set; }

        public int Valuation { get; set; }

        public string PalletId { get; set; }

        public string PickedPalletId { get; set; }

        public string MasterWavePickNo { get; set; }
		
        public bool Selected { get; set; }

        public bool Picked { get; set; }

        public string StandardUnitOfMeasure { get; set; }

        [Obsolete]
        public virtual string PurchaseUnitOfMeasure { get; set; }

        [Obsolete]
        public virtual decimal PurchaseUOMConvFactor { get; set; }

        public string AllocateToWarehouse1 { get; set; }

        public string AllocateToWarehouse2 { get; set; }

        public string AllocateToBinLocation1 { get; set; }

        public string AllocateToBinLocation2 { get; set; }

        public string SortCode { get; set; }

        /// <summary>
        /// True only when AllocateToWarehouse1 has a value and equals WarehouseCode exactly
        /// (ordinal, case-sensitive); WarehouseCode must be non-null once AllocateToWarehouse1 is
        /// set.
        /// </summary>
        public bool WarehouseIsStageWarehouse1() {
            if (AllocateToWarehouse1.IsNullOrEmpty()) {
                return false;
            }

            if (!AllocateToWarehouse1.IsNullOrEmpty()
                && WarehouseCode.Equals(AllocateToWarehouse1)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same rule as the first check, applied to AllocateToWarehouse2.
        /// </summary>
        public bool WarehouseIsStageWarehouse2() {
            if (AllocateToWarehouse2.IsNullOrEmpty()) {
                return false;
            }

            if (!AllocateToWarehouse2.IsNullOrEmpty()
                && WarehouseCode.Equals(AllocateToWarehouse2)) {
                return true;
            }
            return false;
        }

        #endregion


        #region Primary Localized Only Properties
        // client side only, not synced back to server
        // combination of identifiers that make the line unique
        public string ID { get { return _id; } }
        public int LineCount { get; set; }
        public string SalesOrderNo { get; set; }
        public virtual string PackageNo { get; set; }
        public string LineKey { get; set; }

        public virtual decimal UomEachQty { 
            get {
                return _uomEachQty;
            }
			set {
                _uomEachQty = value;
            }
        }

        public decimal TotalQuantityPicked { get; set; }

        /// <summary>
        /// Example: QuantityPicked 2 and TotalQuantityPicked 5 give 7; neither stored value
        /// changes.
        /// </summary>
        public decimal TotalPicked => QuantityPicked + TotalQuantityPicked;

        /// <summary>
        /// For most, this is if PickedBinLocation has a value but when we don't
        /// split bins it is always true (IsMultiBin = false).
        /// </summary>
        public virtual bool HasPickedBinLocation { get; set; }

        /// <summary>
        /// This indicates that a pick has been made from all over and the user will
        /// be prompted to move it into the stage Warehouse. This should occur when
        /// the last item/stage bin is finished. Null/false disregards this.
        /// </summary>
        public virtual bool IsLocked { get; set; }

        #endregion

        /// <summary>
        /// "Qty Scanned" shows QuantityPicked alone, while "Total Picked" shows the sum.
        /// </summary>
        public override string ToString() {
            return string.Format("WavePickLineItem: SalesOrderNo: {0} Warehouse: {1}  ItemCode: {2}  BinLocation: {3} PickedBinLocation: {4} " +
                                 "LotSerialNo: {5} Picked LotSerialNo: {6} LineKey: {7}  Qty Ordered: {8}  Total Picked: {9}  Qty Scanned: {10} PalletId: {11} ",
                                 SalesOrderNo, WarehouseCode, ItemCode, BinLocation, PickedBinLocation,
                                 LotSerialNo, PickedLotSerialNo, LineKey, QuantityOrdered, TotalPicked, QuantityPicked, PalletId);
        }
    }
}
