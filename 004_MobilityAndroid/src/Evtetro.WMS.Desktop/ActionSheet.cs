/*
 * Shows a native Android dialog with a title and a list of button labels, and hands back the label
 * the user picks through a Task. UseActionSheet completes any earlier pending task with the cancel
 * text, builds the dialog through CreateDialog, then shows it. A list click or the negative button
 * completes the shared TaskCompletionSource and dismisses the dialog. Because tcs, strCancel and
 * dlg are shared fields, each new call replaces the previous call's task and dialog.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugin.CurrentActivity;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Evtetro.WMS.Desktop
{
    public class ActionSheet : IActionSheet
    {
        TaskCompletionSource<string> tcs;
        string strCancel;
        private AlertDialog dlg;

        public Task<string> UseActionSheet(Page p, string title, string cancel, string destruct, params string[] buttons)
        {
            // An earlier caller still awaiting its task gets the cancel text, so it is not left
            // waiting when a new sheet replaces it.
            if (tcs != null)
            {
                tcs.TrySetResult(strCancel ?? "");
                tcs.Task.Dispose();
            }

            if (dlg != null)
                dlg = null;

            tcs = new TaskCompletionSource<string>();
            // The stored cancel text is what the negative button and a replaced sheet resolve to,
            // and it falls back to "Cancel" when none is given.
            this.strCancel = cancel ?? "Cancel";

            try
            {
                // With no primary activity no dialog is built, and the returned task stays pending
                // until something completes it.
                if (MainActivity.PrimaryActivity != null)
                {
                    CreateDialog(title, cancel, destruct, buttons);

                    if (dlg is not null)
                        dlg.Show();
                }

            }
            catch (Exception e)
            {

                p.DisplayAlert("Error", e.Message, "OK");
            }


            return tcs.Task;
        }

        void CreateDialog(string title, string cancel, string destruct, params string[] buttons)
        {
            Android.App.AlertDialog.Builder builder = new AlertDialog.Builder(MainActivity.PrimaryActivity);

            Android.Views.View view = LayoutInflater.FromContext(MainActivity.PrimaryActivity).Inflate(Resource.Layout.custom_bottom, null);

            var lbl = (TextView)view.FindViewById(Resource.Id.titleLabel);
            if(lbl is not null)
                lbl.Text = title;

            Android.Widget.ListView lv = (Android.Widget.ListView)view.FindViewById(Resource.Id.listView);
            if(lv is not null)
            {
                var adapter = new ArrayAdapter(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity,
                        Resource.Layout.list_item, buttons);

                lv.Adapter = adapter;
                lv.ItemClick += lv_ItemClick;
            }


            builder.SetView(view);
            // The negative button is labelled with the destruct text but resolves the task with
            // strCancel, just like a replaced sheet.
            builder.SetNegativeButton(destruct, OnItemSelect);
            
            builder.SetCancelable(!cancel.IsNullOrEmpty());

            dlg = builder.Create();
        }
 
        void lv_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var lv = sender as Android.Widget.ListView;
            if(lv is not null)
            {
                var s = lv.GetItemAtPosition(e.Position);
                String operation = s.ToString();

                if (!string.IsNullOrEmpty(operation))
                {
                    // TrySetResult ignores a second completion, so a task already resolved by
                    // another path stays as it was.
                    tcs.TrySetResult(operation);
                    dlg.Dismiss();
                }
            }
        }

        void OnItemSelect(Object sender, Android.Content.DialogClickEventArgs e)
        {
            tcs.TrySetResult(strCancel ?? "");
            dlg.Dismiss();
        }
    }
}
