/*
 * Plain data holder for one order line: string keys, item, lot/serial and unit fields, and the
 * decimals QtyOrdered, QtyShipped, QtyBackordered and QtyLeft2Ship; it checks nothing, so whoever
 * fills it keeps the quantities consistent.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class UnresolvedLine
    {
        public string LineKey { get; set; }
        public string SalesKitLineKey { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string SmartPartNo { get; set; }
        public string Valuation { get; set; }
        public string LotSerialNo { get; set; }
        public string UnitOfMeasure { get; set; }
        public decimal QtyOrdered { get; set; }
        public decimal QtyShipped { get; set; }
        public decimal QtyBackordered { get; set; }
        public decimal QtyLeft2Ship { get; set; }
    }
}
