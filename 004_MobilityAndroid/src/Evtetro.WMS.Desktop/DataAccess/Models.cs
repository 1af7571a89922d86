namespace Evtetro.WMS.Desktop.DataAccess
{
    /// <summary>
    /// Model helpers of the data access layer (imported with "using static").
    /// </summary>
    public static class Models
    {
    }
}
