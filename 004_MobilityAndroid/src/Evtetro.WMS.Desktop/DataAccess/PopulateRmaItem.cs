/*
 * Adds the RMA number, division, customer and reason code, and item and customer action strings to
 * the PopulateItem fields.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulateRMAItem : PopulateItem
    {
        public string RmaNo { get; set; }
        public string ARDivisionNo { get; set; }
        public string ItemAction { get; set; }
        public string CustomerAction { get; set; }
        public string CustomerNo { get; set; }
        public string ReasonCode { get; set; }
    }
}
