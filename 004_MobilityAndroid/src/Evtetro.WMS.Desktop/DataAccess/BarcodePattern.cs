namespace Evtetro.WMS.Desktop.DataAccess
{
    // Barcode patterns: imported with "using static" by the app; none of its members is used in this tree.
    public static class BarcodePattern
    {
    }
}
