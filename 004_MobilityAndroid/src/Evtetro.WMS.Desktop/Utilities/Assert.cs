/*
 * Static assertion-style helpers that take a condition or object and an optional message; the
 * shown bodies contain no statements.
 */
namespace Evtetro.WMS.Desktop.Utilities
{
    public static class Assert
    {
        public static void True(bool condition, string msg = "")
        {
        }

        public static void False(bool condition, string msg = "")
        {
        }

        public static void Null(object param, string msg = "")
        {
        }

        public static void NotNull(object param, string msg = "")
        {
        }
    }
}
