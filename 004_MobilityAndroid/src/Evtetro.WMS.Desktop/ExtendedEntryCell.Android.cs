/*
 * Android renderer for ExtendedEntryCell: it builds the standard view-cell view, then lets the
 * cell's child views take focus before the cell itself.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Evtetro.WMS.Desktop;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;


[assembly: ExportRenderer (typeof (ExtendedEntryCell), typeof (ExtendedEntryCellRenderer))]
namespace Evtetro.WMS.Desktop
{
	public class ExtendedEntryCellRenderer : ViewCellRenderer
	{       
		protected override Android.Views.View GetCellCore (Cell item, Android.Views.View convertView, ViewGroup parent, Context context)
		{
            Android.Views.View cell = base.GetCellCore(item, convertView, parent, context);
            
            (cell as ViewGroup).DescendantFocusability = DescendantFocusability.AfterDescendants;

            // With AfterDescendants the cell takes focus only when none of its children want it.
            return cell;


		}
	}
}
