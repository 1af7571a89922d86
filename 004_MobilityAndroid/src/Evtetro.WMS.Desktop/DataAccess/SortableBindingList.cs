using System.ComponentModel;

namespace Evtetro.WMS.Desktop.DataAccess
{
    // The list that look-ups are bound to.
    public class SortableBindingList<T> : BindingList<T>
    {
    }
}
