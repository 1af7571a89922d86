/*
 * A LookupForm subclass whose only constructor passes the navigation object and true to the base.
 */
using Xamarin.Forms;

using Evtetro.WMS.PCL.Db;
using Evtetro.WMS.Desktop.Db;

namespace Evtetro.WMS.Desktop
{
    public class LookupInquiryForm : LookupForm
    {
        public LookupInquiryForm(INavigation nav) : base(nav, true)
        {
        }
    }
}
