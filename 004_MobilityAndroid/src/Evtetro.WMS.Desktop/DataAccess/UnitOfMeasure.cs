/*
 * Plain data holder for a unit of measure: a string code, a Standard, Purchase or Sales type,
 * three decimal conversion values and one flag, with no logic of its own.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class UnitOfMeasure
    {
        public enum Type
        {
            Standard,
            Purchase,
            Sales
        }

        public string UOM { get; set; }
        public Type UOMType { get; set; }
        public decimal ConversionFactor { get; set; }
        public decimal DisplayConversion { get; set; }
        public decimal PopulateConversion { get; set; }
        public bool UseDisplayQtyUOM { get; set; }
    }
}
