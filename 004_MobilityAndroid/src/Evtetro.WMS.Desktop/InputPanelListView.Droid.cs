/*
 * Android renderer for InputPanelListView that hides the row dividers and lets views inside the
 * rows take focus before the list.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Evtetro.WMS.Desktop;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer (typeof (InputPanelListView), typeof (InputPanelListViewRenderer))]
namespace Evtetro.WMS.Desktop
{
	public class InputPanelListViewRenderer : ListViewRenderer
	{       
        public InputPanelListViewRenderer()
		{
            DescendantFocusability = DescendantFocusability.AfterDescendants;
		}

		protected override void OnElementChanged (ElementChangedEventArgs<Xamarin.Forms.ListView> e)
		{
			base.OnElementChanged (e);

			// Control is the native ListView made by the base call, so that call must come first.
			Control.DividerHeight = 0;

			// Set on the native list as well as on the renderer view set in the constructor.
			Control.DescendantFocusability = DescendantFocusability.AfterDescendants;
		}
	}
}
