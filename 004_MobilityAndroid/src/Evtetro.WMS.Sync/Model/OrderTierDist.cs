/*
 * Ties a sales order line, by SalesOrderNo and LineKey, to a lot or serial number, bin, pallet,
 * item and warehouse with the quantity ordered and its unit-of-measure conversion factor, under a
 * caller-supplied string key.
 */
using SQLite;

using Evtetro.WMS.Sync.Helpers;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// The order tier dist.
    /// </summary>
    public class OrderTierDist : ISyncEntity, IBusinessStringEntity
    {
        public long RowID { get; set; }

        public bool IsDeleteRow { get; set; }
        [PrimaryKey]
        public string ID { get; set; }
        public string CompanyCode { get; set; }
        public string SalesOrderNo { get; set; }
        public string LineKey { get; set; }
        public string LotSerialNo { get; set; }
        public string BinLocation { get; set; }
        public string PalletID { get; set; }
        public string ItemCode { get; set; }
        public string WarehouseCode { get; set; }
        public decimal QuantityOrdered { get; set; }
        public decimal UnitOfMeasureConvFactor { get; set; }

    }

}
