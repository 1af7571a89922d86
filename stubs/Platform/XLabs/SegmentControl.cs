// Stand-in for XLabs.Forms.Controls.SegmentControl: a row of segments, one a button; tapping a segment
// selects it and reports its index through SelectedSegmentChanged.
using System;
using Xamarin.Forms;

namespace XLabs.Forms.Controls
{
	public class SegmentControl : StackLayout
	{
		public SegmentControl () { Orientation = StackOrientation.Horizontal; }

		public Color TintColor { get; set; } = Color.Default;
		public int SelectedSegment { get; private set; }

		public event EventHandler<int> SelectedSegmentChanged;

		public void AddSegment (string segment)
		{
			var button = new Button { Text = segment };
			int index = Children.Count;
			button.Clicked += (s, e) => SelectSegment (index);
			Children.Add (button);
		}

		public void SelectSegment (int index)
		{
			if (index == SelectedSegment)
				return;
			SelectedSegment = index;
			SelectedSegmentChanged?.Invoke (this, index);
		}
	}
}
