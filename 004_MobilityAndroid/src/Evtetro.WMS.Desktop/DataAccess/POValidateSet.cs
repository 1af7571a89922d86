/*
 * Holds four order fields as strings; OnHold is text, so it is checked as text, not as a bool.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class POValidateSet
    {
        public string OrderType { get; set; }
        public string OrderStatus { get; set; }
        public string OnHold { get; set; }
        public string WarehouseCode { get; set; }
    }
}
