/*
 * A LookupForm subclass whose constructor passes only the navigation object to the base
 * constructor.
 */
using Xamarin.Forms;

using Evtetro.WMS.PCL.Db;
using Evtetro.WMS.Desktop.Db;

namespace Evtetro.WMS.Desktop
{
    public class LookupPurchaseOrders : LookupForm
    {
        public LookupPurchaseOrders(INavigation nav) : base(nav)
        {
        }
    }
}
