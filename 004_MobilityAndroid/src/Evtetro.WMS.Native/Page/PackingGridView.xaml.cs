/*
 * Declares a page type that derives from EvtetroApplication and adds no members or constructor
 * logic of its own.
 */
using Android.Content.Res;
using Evtetro.Native.Shared.Classes;
using Evtetro.WMS.Desktop;
using Evtetro.WMS.Native.View.EntryCell;
using Evtetro.WMS.Sync;
using Evtetro.WMS.Sync.Classes;
using Evtetro.WMS.Sync.Model;
using Evtetro.WMS.Sync.Model.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evtetro.WMS.Native.Page
{
    public class PackingGridView : EvtetroApplication
    {
        public PackingGridView()
        {
        }
  }
}
