/*
 * Adds a purchase order number, an over-receive permission, a comment and an invoice number to the
 * PopulateItem fields.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulatePOItem : PopulateItem
    {
        public string PurchaseOrderNo { get; set; }
        public bool AllowOverReceive { get; set; }
        public string Comment { get; set; }
        public virtual string APInvoiceNo { get; set; }
    }
}
