/*
 * The shared label print fields and one subtype per transaction kind; PrintFactory posts each
 * object to a print route chosen by which of its arguments the object came in as.
 */
namespace Evtetro.WMS.Desktop
{
    // What a label print request sends to the server: printer, label and the data printed on it.
    public abstract class LabelPrintData
    {
        public string PrintDirector { get; set; }
        public string PrinterName { get; set; }
        public string LabelFileName { get; set; }
        /// <summary>
        /// Set by PrintFactory.AddJob to the count entered on the print screen, replacing whatever
        /// the opener put here.
        /// </summary>
        public int LabelsQty { get; set; }
        public int RangeQty { get; set; }
        public string UserID { get; set; }
        public string CompanyCode { get; set; }
        public string WarehouseCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string UOM { get; set; }
        public string BinLocation { get; set; }
        public string LotSerial { get; set; }
        public decimal Quantity { get; set; }
        public string BatchNo { get; set; }
        public string PalletNo { get; set; }
        public string PalletItem { get; set; }
        public decimal PalletQty { get; set; }
        public string Expiration { get; set; }
        public string ManufactureDate { get; set; }
        public string DeviceID { get; set; }
    }

    /// <summary>
    /// Posted to Print/PostPrintSOLabelExt.
    /// </summary>
    public class SOPrintData : LabelPrintData
    {
        public string SalesOrder { get; set; }
        public string LineKey { get; set; }
        public string BoxNo { get; set; }
        public string ShipperID { get; set; }
    }

    /// <summary>
    /// Posted to Print/PostPrintPOLabelExt.
    /// </summary>
    public class POPrintData : LabelPrintData
    {
        public string PurchaseOrder { get; set; }
        public string LineKey { get; set; }
        public string VendorLotSn { get; set; }
        public bool UsePOCounterOnLabel { get; set; }
    }

    /// <summary>
    /// Posted to Print/PostPrintITLabelExt; the receipt and count reviews build it in DoPrint from
    /// the current line.
    /// </summary>
    public class ITPrintData : LabelPrintData
    {
        public string AlternateBinLocation { get; set; }
    }

    /// <summary>
    /// Posted to Print/PostPrintPltLabelExt.
    /// </summary>
    public class PalletPrintData : LabelPrintData
    {
        public string SalesOrder { get; set; }
        public string PurchaseOrder { get; set; }
        public string Vendor { get; set; }
    }
}
