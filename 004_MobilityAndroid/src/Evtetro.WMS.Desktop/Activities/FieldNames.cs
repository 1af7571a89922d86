/*
 * Constant prompt names for the Quick Picking fields, so that code compares field names against a
 * single spelling.
 */
namespace Evtetro.WMS.Desktop.Activities
{
    // Names of the Quick Picking prompts (Field.Name).
    public static class FieldNames
    {
        public const string SONumber = "SONumber";
        public const string PalletNo = "PalletNo";
        public const string Quantity = "Quantity";
        public const string QtyScanned = "QtyScanned";
        public const string Lot = "Lot";
        public const string Serial = "Serial";
    }
}
