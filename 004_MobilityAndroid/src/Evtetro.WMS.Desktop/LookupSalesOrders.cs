/*
 * A LookupForm subclass whose constructor passes only the navigation object to the base
 * constructor.
 */
using Xamarin.Forms;

using Evtetro.WMS.PCL.Db;
using Evtetro.WMS.Desktop.Db;

namespace Evtetro.WMS.Desktop
{
    public class LookupSalesOrders : LookupForm
    {
        public LookupSalesOrders(INavigation nav) : base(nav)
        {
        }
    }
}
