/*
 * Represents one sales order pick line during wave picking, carrying order, bin, lot, quantity,
 * kit, UDF, shipping and expiration data. Nearly all properties are virtual, so derived types such
 * as the grouped line can extend it. Beyond plain storage it derives a few values: IsKitItem from
 * ProductType, and sort keys from BinLocation and SortCode through
 * ExtensionMethod.PadNumbersForSort. ToString builds a one-line summary from these fields.
 * UomEachQty starts at 1 rather than 0.
 */
using System;
using System.Linq;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class WavePickLine {
        #region Primary Properties

        public virtual int LineSyncKey { get; set; }

        /// <summary>
        /// ToString prints this value under the label DistLineKey.
        /// </summary>
        public virtual int LineDistKey { get; set; }

        public virtual string SalesOrder { get; set; }

        public virtual string LineKey { get; set; }

        public virtual string BinLocation { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual short Valuation { get; set; }

        public virtual string ItemDescription { get; set; }

        public virtual string UOM { get; set; }

        public virtual decimal QtyOrdered { get; set; }

        public virtual decimal QtyShipped { get; set; }

        public virtual decimal QtyAvailable { get; set; }

        /// <summary>
        /// QtyScanned and BinQtyScanned are separate fields, and nothing here keeps them in step
        /// with QtyOrdered or QtyAllocated.
        /// </summary>
        public virtual decimal QtyScanned { get; set; }

        public virtual decimal QtyAllocated { get; set; }

        public virtual decimal BinQtyScanned { get; set; }

        public virtual string Warehouse { get; set; }

        public virtual string StagingBinLocation { get; set; }

        public virtual string LotSerialNo { get; set; }

        /// <summary>
        /// Used in SO multi-shipping
        /// </summary>
        public virtual string ShipperID { get; set; }

        /// <summary>
        /// Package # for shipping
        /// </summary>
        public virtual string PackageNo { get; set; }

        public virtual string BatchNo { get; set; }

        public virtual string PrintASNLabel { get; set; }

        /// <summary>
        /// Kept as a short rather than a bool, so values other than 0 and 1 pass through unchecked.
        /// </summary>
        public virtual short RequirePallets { get; set; }

        /// <summary>
        /// M,X or C
        /// </summary>
        public virtual string OverMixed { get; set; }

        /// <summary>
        /// 1 = MIXED 
        /// 2 = OVER 
        /// 3 = COMPLETE
        /// </summary>
        public virtual int Processing { get; set; }

        public virtual string AliasDescription { get; set; }

        public virtual decimal AliasQty { get; set; }

        public virtual string SortCode { get; set; }

        public virtual bool MultiBinDisabled { get; set; }

        public virtual string ProductLine { get; set; }

        public virtual string ProductType { get; set; }

        /// <summary>
        /// Null ProductType short-circuits to false. "k" and "K" both match, but "KIT" does not,
        /// because the whole upper-cased value must equal "K".
        /// </summary>
        public virtual bool IsKitItem => ProductType != null && ProductType.ToUpper().Equals("K");

        public virtual string InvoiceNo { get; set; }

        public virtual string ExplodedKitItem { get; set; }

        /// <summary>
        /// Defaults to 0 when never assigned, like the other decimal quantities here.
        /// </summary>
        public virtual decimal QuantityPerBill { get; set; }

        /// <summary>
        /// If this is a kit, the line key of the kit
        /// </summary>
        public virtual string SalesKitLineKey { get; set; }

        /// <summary>
        /// Starts at 1, not 0, so a line whose factor is never assigned reports one each; the
        /// setter stores any value, including zero or negatives.
        /// </summary>
        private decimal _uomEachQty = 1;

        public virtual decimal UomEachQty {
            get {
                return _uomEachQty;
            }
			set {
                _uomEachQty = value;
            }
        }

        public virtual string PalletID { get; set; }
        #endregion

        #region UDF
        public virtual string UDF_1 { get; set; }

        public virtual string UDF_2 { get; set; }

        public virtual decimal UDF_D1 { get; set; }

        public virtual decimal UDF_D2 { get; set; }
        #endregion  

        #region Expanded Properties
        /// <summary>
        /// Nullable, so null means no receipt date was supplied, which is distinct from
        /// DateTime.MinValue.
        /// </summary>
        public virtual DateTime? ReceiptDate { get; set; }

        /// <summary>
        /// Compound Transaction Code has been denormalized from the WMS database design where it was not stored on the database. 
        /// This was done to keep data synchronization more straight forward, however the Tx code is used most often and should remain on the device.
        /// </summary>
        public virtual int TransactionCode { get; set; }

        /// <summary>
        /// A null BinLocation becomes an empty string before padding, so PadNumbersForSort never
        /// receives null; the key is recomputed on every read and never stored.
        /// </summary>
        public virtual string SortedBinLocation => ExtensionMethod.PadNumbersForSort(BinLocation.NullToEmptyString());

        /// <summary>
        /// SortCode gets the same null-to-empty step, and ToString reads both sort keys, so each
        /// ToString call also runs the padding.
        /// </summary>
        public virtual string SortedSortCode => ExtensionMethod.PadNumbersForSort(SortCode.NullToEmptyString());
        #endregion

        #region Hardware Barcode
        public virtual string CalculateSellDateBy { get; set; }
        public virtual int NumberToCalculateBy { get; set; }
        /// <summary>
        /// Nullable and independent of RequireExpirationDate; nothing here enforces a date when
        /// that flag is set.
        /// </summary>
        public virtual DateTime? ExpirationDate { get; set; }
        public virtual bool RequireExpirationDate { get; set; }
        public bool TrackLotSerialExpirationDate { get; set; }
        #endregion

        /// <summary>
        /// Formats fifteen values, {0} through {14}, in the argument order shown. Fields such as
        /// Warehouse, UOM, PalletID and PackageNo are left out. A null string argument prints as
        /// blank, while the sorted keys show whatever padding produced from an empty string.
        /// </summary>
        public override string ToString() {
            return string.Format("WavePickLine: SalesOrderNo: {0}  ItemCode: {1}  BinLocation: {2}  LotSerialNo: {3}  LineKey: {4}  "+
                "DistLineKey: {5}  LineSyncKey: {6}  Qty Ordered: {7}  Qty Shipped: {8}  Qty Allocated: {9}  Qty Scanned: {10}  "+
                "Bin Qty Scanned: {11} Qty Available: {12}  Sorted Bin: {13}  Sorted SortCode: {14}", 
                this.SalesOrder, ItemCode, BinLocation, LotSerialNo , LineKey, 
                LineDistKey, LineSyncKey, QtyOrdered, QtyShipped, QtyAllocated, QtyScanned, BinQtyScanned, QtyAvailable, SortedBinLocation, SortedSortCode);
        }
    }
}
