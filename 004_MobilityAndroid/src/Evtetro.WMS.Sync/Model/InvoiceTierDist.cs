/*
 * Stores one distribution of a shipped invoice line across lot or serial, bin and pallet, keyed by
 * a string ID and carrying a row ID and a delete flag.
 */
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class InvoiceTierDist: ISyncEntity,IBusinessStringEntity
    {
        public long RowID { get; set; }
        public bool IsDeleteRow { get; set; }
        [PrimaryKeyAttribute]
        public string ID { get; set; }
        public string CompanyCode { get; set; }
        public string InvoiceNo { get; set; }
        public string LineKey { get; set; }
        public string LotSerialNo { get; set; }
        public string BinLocation { get; set; }
        public string PalletID { get; set; }
        public string ItemCode { get; set; }
        public string WarehouseCode { get; set; }
        /// <summary>
        /// The quantity and the conversion factor are stored separately; nothing here converts
        /// between units.
        /// </summary>
        public decimal QuantityShipped { get; set; }
        public decimal UnitOfMeasureConvFactor { get; set; }
    }
}
