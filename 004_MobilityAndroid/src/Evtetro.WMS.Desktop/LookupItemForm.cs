/*
 * A LookupForm subclass with two constructors, one with and one without a LookupButtons layout.
 * Both pass true to the base.
 */
using Xamarin.Forms;

using Evtetro.WMS.PCL.Db;
using Evtetro.WMS.Desktop.Db;
using Evtetro.WMS.Desktop.Transactions;

namespace Evtetro.WMS.Desktop
{
    public class LookupItemForm : LookupForm
    {
        public LookupItemForm(INavigation nav) : base(nav, true)
        {
        }
        public LookupItemForm(LookupButtons buttons, INavigation nav) : base(buttons, nav, true)
        {
        }
    }
}
