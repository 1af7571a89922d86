/*
 * Declares BasicList, a DynamicListView whose item type is plain object and which adds no members
 * of its own.
 */
using Android.Content;
using Android.Widget;
using Evtetro.WMS.Desktop;
using Xamarin.Forms;
using XLabs.Forms;
using XLabs.Forms.Controls;

namespace Evtetro.WMS.Desktop.Controls
{
    public class BasicList : DynamicListView<object>
    {

    }
}
