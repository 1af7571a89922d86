/*
 * Gathers header state for one purchase order: its warehouse, whether a different user holds it,
 * bin and multi-bin settings, status, tracking and five UDF strings.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class POInfoSet
    {
        public string PurchaseOrderNo { get; set; }
        public string POWarehouseCode { get; set; }
        public bool UsedByDiffUser { get; set; }
        public bool UseMultiBin { get; set; }
        public string InUseUser { get; set; }
        /// <summary>
        /// PurchaseOrder stays null until assigned, so code reading through it must check first.
        /// </summary>
        public virtual PurchaseOrder PurchaseOrder { get; set; }
        public virtual bool IsFinished { get; set; }
        public virtual string VendorNo { get; set; }
        public virtual string ROGBin { get; set; }
        /// <summary>
        /// HasInTransitTransfer is a string rather than a bool, so its values are compared as text.
        /// </summary>
        public string HasInTransitTransfer { get; set; }
        public string TrackingNo { get; set; }
        public virtual string OrderStatus { get; set; }
        public string UDF_1 { get; set; }
        public string UDF_2 { get; set; }
        public string UDF_3 { get; set; }
        public string UDF_4 { get; set; }
        public string UDF_5 { get; set; }
    }
}
