/*
 * A plain holder of settable values with no logic of its own; a new instance has null strings,
 * zero numbers and false.
 */
namespace Evtetro.WMS.Desktop.Model
{
    public class PopulatePrintData
    {
        public PopulatePrintData()
        {
        }

        public string DataType { get; set; }
        public string API { get; set; }
        public string PrintDirectorKey { get; set; }
        public string PrinterID { get; set; }
        public string LabelFileName { get; set; }
        public bool UpdLastUsed { get; set; }
        public int LabelsQty { get; set; }
        public string MasUserID { get; set; }
        public string WarehouseCode { get; set; }
        public string PurchaseOrderNo { get; set; }
        public string SalesOrderNo { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescr { get; set; }
        public string Uom { get; set; }
        /// <summary>
        /// Qty, UnitQty and PalletQty are decimals, so they allow fractional amounts, while
        /// LabelsQty and RangeQty are whole-number counts.
        /// </summary>
        public decimal Qty { get; set; }
        public string LineKey { get; set; }
        public string BinLocation { get; set; }
        public string LotSn { get; set; }
        public string BatchNo { get; set; }
        public string CompanyCode { get; set; }
        public string VendorLotSn { get; set; }
        /// <summary>
        /// Expiration is stored as a string, so this class enforces no date format or parsing.
        /// </summary>
        public string Expiration { get; set; }
        public int RangeQty { get; set; }
        public string JobNo { get; set; }
        public string Vendor { get; set; }
        public decimal UnitQty { get; set; }
        public decimal PalletQty { get; set; }
        public string ShipperID { get; set; }
        public string BoxNo { get; set; }
        public string BadgeNo { get; set; }
        public string PalletId { get; set; }
    }
}
