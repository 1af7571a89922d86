/*
 * Carries one shipping code in a virtual property that subclasses can override.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class ShippingCodeLookup
    {
        public virtual string ShippingCode { get; set; }
    }
}
