using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// A line of an invoice of a sales order, with the order line it ships (read by the offline mapper's GetQtyShipped4Line).
    /// </summary>
    public class InvoiceItem: ISyncEntity,IBusinessStringEntity
    {
        public long RowID { get; set; }
        public bool IsDeleteRow { get; set; }
        /// <summary>
        /// ID is the primary key, so InsertOrReplace with an existing ID overwrites that row.
        /// </summary>
        [PrimaryKeyAttribute]
        public string ID { get; set; }
        public string CompanyCode { get; set; }
        public string InvoiceNo { get; set; }
        public string OrderLineKey { get; set; }
        public string ItemCode { get; set; }
        public string WarehouseCode { get; set; }
        public decimal QuantityShipped { get; set; }
    }
}
