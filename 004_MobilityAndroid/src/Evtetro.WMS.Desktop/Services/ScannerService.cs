namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// Scanner helpers (imported with "using static").
    /// </summary>
    public static class ScannerService
    {
    }
}
