/*
 * Wraps a single package name string with no other state.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class Package
    {
        public string PackageName { get; set; }
    }
}
