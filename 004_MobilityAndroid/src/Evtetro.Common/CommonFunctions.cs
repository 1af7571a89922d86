namespace Evtetro.Common
{
    /// <summary>
    /// Shared helper functions (imported with "using static").
    /// </summary>
    public static class CommonFunctions
    {
    }
}
