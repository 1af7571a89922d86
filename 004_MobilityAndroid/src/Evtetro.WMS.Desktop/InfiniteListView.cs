/*
 * A ListView that runs its bindable LoadMoreCommand when the last item of an IList items source
 * appears, so the bound model can append more rows. OnTap runs the same command on demand. Both
 * constructors wire the same appearing handler, and each path checks the command for null and
 * CanExecute(null) before Execute(null).
 */
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop {
    public class InfiniteListView : ListView {
        public static readonly BindableProperty LoadMoreCommandProperty =
            BindableProperty.Create("LoadMoreCommand", typeof(ICommand), typeof(InfiniteListView), default(ICommand));
        public Command OnTap;

        public ICommand LoadMoreCommand {
            get { return (ICommand)GetValue(LoadMoreCommandProperty); }
            set { SetValue(LoadMoreCommandProperty, value); }
        }

        public InfiniteListView() {
            this.ItemAppearing += InfiniteListView_ItemAppearing;
            // The lambda reads LoadMoreCommand each time it is tapped, not at construction, so a
            // command bound later is still the one run.
            OnTap = new Command(_ => Execute(LoadMoreCommand));
        }

        public InfiniteListView(ListViewCachingStrategy strategy) : base(strategy) {
            this.ItemAppearing += InfiniteListView_ItemAppearing;
            OnTap = new Command(_ => Execute(LoadMoreCommand));
        }

        void InfiniteListView_ItemAppearing(object sender, ItemVisibilityEventArgs e) {
            var items = this.ItemsSource as IList;
            // The item is compared with the current last element, so after rows are appended the
            // trigger moves to the new last row.
            if (items != null && e.Item == items[items.Count - 1]) {
                if (LoadMoreCommand != null && LoadMoreCommand.CanExecute(null)) {
                    LoadMoreCommand.Execute(null);
                }
            }
        }

        public static void Execute(ICommand command) {
            if(command == null)
                return;

            if (command.CanExecute(null)) {
                command.Execute(null);
            }
        }
    }
}
