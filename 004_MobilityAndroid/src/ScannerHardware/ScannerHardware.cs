/*
 * Declares the scanner kinds, with None as the zero default value.
 */
namespace ScannerHardware
{
    public enum ScannerType
    {
        None,
        DataMan,
        Motorola
    }
}
