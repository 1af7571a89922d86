/*
 * Carries one item line's data as plain settable properties with no logic: batch, company, user,
 * device, warehouse, item, unit, quantities, bin, lot, order and pallet values. It also carries
 * ten user-defined strings and five string and five decimal slots each for header, line and
 * distribution. Nothing here checks or links the values, so callers must fill whatever fields
 * their own code reads. Three properties use explicit backing fields so that a new instance starts
 * with non-default values. Five members are virtual, so a subclass can give them its own storage
 * or accessors.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulateItem
    {
        /// <summary>
        /// Gives GetQtyCounted an initial value of true, where an auto-property would start at
        /// false.
        /// </summary>
        private bool _getQtyCounted = true;
        /// <summary>
        /// Starts QtyRange at -1 instead of the int default of 0; this field is read and written
        /// only through the base QtyRange accessors.
        /// </summary>
        private int _qtyRange = -1;
        /// <summary>
        /// Gives OneHeader an initial value of true, where an auto-property would start at false.
        /// </summary>
        private bool _oneHeader = true;
        public string BatchNo { get; set; }
        public string CompanyCode { get; set; }
        public string MasUserID { get; set; }
        public string DeviceID { get; set; }
        public string WarehouseCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemCodeDesc { get; set; }
        public string Valuation { get; set; }
        public string UOM { get; set; }
        public decimal Qty { get; set; }
        public decimal AliasQty { get; set; }
        public bool AccumulateQty { get; set; }
        public string BinLocation { get; set; }
        public string Lotsn { get; set; }
        public string LineKey { get; set; }
        public string OrderNo { get; set; }
        public bool AllowMultiUser { get; set; }
        public string PalletID { get; set; }
        public string PalletType { get; set; }
        public bool GetQtyCounted { get { return _getQtyCounted; } set { _getQtyCounted = value; } }
        /// <summary>
        /// Virtual, so an override with its own accessors stops using _qtyRange, and the -1
        /// starting value no longer applies to that instance.
        /// </summary>
        public virtual int QtyRange { get { return _qtyRange; } set { _qtyRange = value; } }
        //User defined fields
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
        public bool OneHeader { get { return _oneHeader; } set { _oneHeader = value; } }
        public string BatchComment { get; set; }
        /// <summary>
        /// These four virtual auto-properties start at null or false; a subclass may override them
        /// with different storage.
        /// </summary>
        public virtual string VendorLotCode { get; set; }
        public virtual string ExpirationDate { get; set; }
        public virtual bool DefaultAliasQtyZero { get; set; }
        public virtual bool IsCatchWeightItem { get; set; }        
    }
}
