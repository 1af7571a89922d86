/*
 * Extends PopulateShippingItem with a transaction code, sort column, alias item code and scan-each
 * flag.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class RequestLookupShipping : PopulateShippingItem
    {
        public int TransactionCode { get; set; }
        public string SortColumn { get; set; }
        public string AliasItemCode { get; set; }
        public bool ScanEach { get; set; }
    }
}
