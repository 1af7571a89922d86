/*
 * A BoxView subclass with an empty constructor and no members of its own.
 */
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    public class RoundedBox : BoxView
    {
        public RoundedBox() : base()
        {
        }
    }
}
