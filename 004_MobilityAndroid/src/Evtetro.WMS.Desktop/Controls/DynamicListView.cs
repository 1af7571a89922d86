using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.Controls
{
    /// <summary>
    /// A list view of T rows (base of BasicList).
    /// </summary>
    public class DynamicListView<T> : ListView
    {
    }
}
