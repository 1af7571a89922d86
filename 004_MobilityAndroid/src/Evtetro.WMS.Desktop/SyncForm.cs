using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// The sync log page (the offline sync engine that would fill it is not in this tree).
    /// </summary>
    public class SyncForm : ContentPage
    {
        /// <summary>
        /// Sets only the title; the page adds no content of its own.
        /// </summary>
        public SyncForm()
        {
            Title = "Sync Log";
        }
    }
}
