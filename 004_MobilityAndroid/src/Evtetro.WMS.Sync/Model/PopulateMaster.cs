/*
 * Gathers in one flat SQLite record the item, quantity, lot or serial, bin, pallet, warehouse,
 * order and document numbers, user and device values, method name and URL, plus numbered spare
 * string and decimal slots. It inherits an auto-numbered ID and CompanyCode, so each saved
 * instance gets its own row. A new instance is dated at construction and has GetQtyCounted on.
 * Serial numbers are kept as a list in memory with a semicolon-joined text form; neither is mapped
 * to a column.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Evtetro.WMS.Sync.Helpers;
using SQLite;
using Evtetro.WMS.Sync;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// Inherits the auto-numbered integer ID and CompanyCode from BussinessEntity.
    /// </summary>
    public class PopulateMaster : BussinessEntity
    {
        public bool AccumulateQty { get; set; }

        public string AliasItem { get; set; }

        public decimal AliasQty { get; set; }

        public bool AllowMultiUser { get; set; }

        public bool AllowOverShip { get; set; }

        public bool AllowOverReceive { get; set; }

        public bool AllowExceedQtyOnhand { get; set; }

        public string AltBinLocation { get; set; }

        public string ARDivisionNo { get; set; }

        public string BatchComment { get; set; }

        public string BatchNo { get; set; }

        public int BCTransactionCode { get; set; }

        public string BillComplete { get; set; }

        public string BinLocation { get; set; }

        public string Comment { get; set; }

        public string CostCode { get; set; }

        public string CustomerAction { get; set; }

        public string CustomerNo { get; set; }

        /// <summary>
        /// Date is stamped with the local clock when the object is built, not when it is saved, so
        /// a record built early and saved later keeps the earlier time; assigning Date replaces it.
        /// </summary>
        private DateTime _date = DateTime.Now;
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public string Description { get; set; }

        public string DeviceID { get; set; }

        /// <summary>
        /// GetQtyCounted reads true on a new instance unless a caller sets it false.
        /// </summary>
        private bool _getQtyCounted = true;

        public bool GetQtyCounted
        {
            get { return _getQtyCounted; }
            set { _getQtyCounted = value; }
        }

        public string GLAcc { get; set; }

        public virtual bool HasShipAllocated { get; set; }
        public string InvoiceNo { get; set; }

        public string ItemAction { get; set; }

        public string ItemCode { get; set; }

        public string ItemCodeDesc { get; set; }

        public string JobNo { get; set; }

        public string LineKey { get; set; }

        public DateTime? ExpirationDate { get; set; }

        public string Lotsn { get; set; }

        public string MasUserID { get; set; }

        /// <summary>
        /// The MD_Hdr, MD_Line and MD_Dist groups each hold five string and five decimal slots; the
        /// decimals read 0 and the strings null until set.
        /// </summary>
        public string MD_Hdr_S1 { get; set; }

        public string MD_Hdr_S2 { get; set; }

        public string MD_Hdr_S3 { get; set; }

        public string MD_Hdr_S4 { get; set; }

        public string MD_Hdr_S5 { get; set; }

        public decimal MD_Hdr_N1 { get; set; }

        public decimal MD_Hdr_N2 { get; set; }

        public decimal MD_Hdr_N3 { get; set; }

        public decimal MD_Hdr_N4 { get; set; }

        public decimal MD_Hdr_N5 { get; set; }



        public string MD_Line_S1 { get; set; }

        public string MD_Line_S2 { get; set; }

        public string MD_Line_S3 { get; set; }

        public string MD_Line_S4 { get; set; }

        public string MD_Line_S5 { get; set; }

        public decimal MD_Line_N1 { get; set; }

        public decimal MD_Line_N2 { get; set; }

        public decimal MD_Line_N3 { get; set; }

        public decimal MD_Line_N4 { get; set; }

        public decimal MD_Line_N5 { get; set; }



        public string MD_Dist_S1 { get; set; }

        public string MD_Dist_S2 { get; set; }

        public string MD_Dist_S3 { get; set; }

        public string MD_Dist_S4 { get; set; }

        public string MD_Dist_S5 { get; set; }

        public decimal MD_Dist_N1 { get; set; }

        public decimal MD_Dist_N2 { get; set; }

        public decimal MD_Dist_N3 { get; set; }

        public decimal MD_Dist_N4 { get; set; }

        public decimal MD_Dist_N5 { get; set; }



        public string MethodName { get; set; }

        public string OrderNo { get; set; }

        public string PackageNo { get; set; }

        public string PalletID { get; set; }

        public string PalletType { get; set; }

        public string PopulateItemType { get; set; }

        public string PrintLbls { get; set; }

        public decimal ProductionQty { get; set; }

        public int Processing { get; set; }

        public string PurchaseOrderNo { get; set; }

        public decimal Qty { get; set; }

        public decimal QtyAvailable { get; set; }

        public int QtyRange { get; set; }

        public bool RequireItemsOnPallet { get; set; }

        public string ReasonCode { get; set; }

        public string Revision { get; set; }

        public string RmaNo { get; set; }

        public string Shift { get; set; }

        public string ShipperID { get; set; }

        public string StageLocation { get; set; }

        public string ToBinLocation { get; set; }

        public string ToPalletId { get; set; }

        public string ToWarehouseCode { get; set; }

        public string Tracking { get; set; }

        public DateTime? TransactionDate { get; set; }

        public DateTime? UDF_ExpirationDate { get; set; }

        public string UOM { get; set; }

        public string Url { get; set; }

        public string UserId { get; set; }

        public decimal ValidatedQty { get; set; }

        public string Valuation { get; set; }

        public string WarehouseCode { get; set; }

        public string WavePickNo { get; set; }

        public string WorkOrder { get; set; }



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



        /// <summary>
        /// Ten decimal slots follow the ten string slots; the decimals read 0 when unset.
        /// </summary>
        public decimal UDF_N1 { get; set; }

        public decimal UDF_N2 { get; set; }

        public decimal UDF_N3 { get; set; }

        public decimal UDF_N4 { get; set; }

        public decimal UDF_N5 { get; set; }

        public decimal UDF_N6 { get; set; }

        public decimal UDF_N7 { get; set; }

        public decimal UDF_N8 { get; set; }

        public decimal UDF_N9 { get; set; }

        public decimal UDF_N10 { get; set; }

        /// <summary>
        /// The serial list starts empty, so Add works on a new record; the setter accepts any list,
        /// including null.
        /// </summary>
        private List<string> _serialList = new List<string>();
        [Ignore]
        public virtual List<string> SerialList
        {
            get { return _serialList; }
            set { _serialList = value; }
        }

        /// <summary>
        /// Neither this nor SerialList is mapped to a column (both are Ignore), so the serials are
        /// not saved with the row by the SQLite mapping; this property gives the list as one text
        /// value.
        /// </summary>
        [Ignore]
        public string SerialListSerialized
        {
            get
            {
                // Joins with ";", so ["A","B"] gives "A;B" and an empty list gives ""; SerialList
                // must not be null here, since string.Join throws on a null sequence.
                return string.Join(";", SerialList) ?? string.Empty;
            }
            set
            {
                // Splits on ";" and drops empty pieces, so "A;;B;" gives ["A","B"]; null or empty
                // text gives a new empty list. A serial containing ";" or an empty serial does not
                // survive a round trip: ["A;B"] joins to "A;B" and splits back into two entries.
                if (!string.IsNullOrEmpty(value))
                    SerialList = value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                else
                    SerialList = new List<string>();
            }
        }

    }
}
