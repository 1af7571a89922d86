/*
 * Extends a purchase order line with an item description, a unit of measure and a bin location.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class POItemLinesLookup : POItemLines
    {
        public string POItemCodeDesc { get; set; }
        public string UnitOfMeasure { get; set; }
        public string BinLocation { get; set; }
    }
}
