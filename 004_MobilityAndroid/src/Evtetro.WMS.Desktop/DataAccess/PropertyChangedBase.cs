/*
 * Base class that implements INotifyPropertyChanged. Subclasses call OnPropertyChanged with a
 * property name to notify subscribers.
 */
using System.ComponentModel;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means that a subscriber removed between the
            // null check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
