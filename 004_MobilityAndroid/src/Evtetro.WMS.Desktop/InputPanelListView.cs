using Xamarin.Forms;
using Evtetro.Common;
using System.Timers;

namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// This class is the TOP level stack layout for the entry panels.  It has been extended with a Tap Gesture Recognizer so that
	/// any empty space clicked will refresh the view and focus back into the entry area.
	/// </summary>
	public class InputPanelListView : StackLayout
	{
		public InputPanelListView()
		{
			Orientation = StackOrientation.Vertical;

			HorizontalOptions = LayoutOptions.FillAndExpand;
			VerticalOptions = LayoutOptions.FillAndExpand;

			var tChanged = new TapGestureRecognizer();
			tChanged.NumberOfTapsRequired = 1;
			// Every single tap on the layout triggers a full view update. Sender and event
			// arguments are ignored.
			tChanged.Tapped += (sender, e) =>
			{
				DesktopClient.UpdateView();
			};
			GestureRecognizers.Add(tChanged);
		}
	}

}
