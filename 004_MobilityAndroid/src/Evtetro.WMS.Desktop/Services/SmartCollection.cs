using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    // An observable list for the paged look-ups: AddRange adds a whole page and tells the list view once.
    public class SmartCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Items go into the inner list, so no per-item events fire. Count and Item[] are raised by
        /// hand, then one Reset. An empty sequence still raises all three.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Items.Add(item);
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
