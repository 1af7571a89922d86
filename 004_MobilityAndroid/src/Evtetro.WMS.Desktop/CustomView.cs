/*
 * Android renderers for custom Xamarin.Forms views. One draws a box as an anti-aliased rounded
 * rectangle in its background color. One gives labels a typeface loaded from an asset font, and
 * one makes list views follow their newest rows. The label and list renderers apply their setup
 * only when an element is first attached, while the box renderer repaints whenever its element or
 * its corner radius changes.
 */
using System.ComponentModel;
using Android.Content;
using Android.Widget;
using Evtetro.Common;
using XLabs.Forms.Controls;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using XLabs.Forms.Converters;
using XLabs.Forms.Extensions;
using XLabs.Forms.Validation;
using XLabs.Platform.Device;
using View = Xamarin.Forms.View;
using XLabs.Forms.Mvvm;

namespace Evtetro.WMS.Desktop
{
        #region Light and dark boxes
        public class RoundedBoxRenderer : BoxRenderer
        {
            public RoundedBoxRenderer(Context context) : base(context)
            {
            }

            protected override void OnElementChanged(ElementChangedEventArgs<BoxView> e)
            {
                base.OnElementChanged(e);
                // Android skips drawing views flagged will-not-draw, so clearing the flag lets the
                // Draw override below run, and Invalidate schedules the first paint.
                SetWillNotDraw(false);
                Invalidate();
            }

            protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                base.OnElementPropertyChanged(sender, e);
                // Only a corner radius change needs a repaint here, because Draw reads the radius
                // on every call.
                if (e.PropertyName == BoxView.CornerRadiusProperty.PropertyName)
                    Invalidate();
            }

            public override void Draw(Android.Graphics.Canvas canvas)
            {
                var box = Element as RoundedBox;

                var rectangle = new Android.Graphics.Rect();
                var paint = new Paint() {Color = box.BackgroundColor.ToAndroid(), AntiAlias = true};
                GetDrawingRect(rectangle);

                // Converts the radius from Forms units to pixels using the ratio of drawn width to
                // element width. A 300 px rectangle for a 100-unit box with a 10-unit top-left
                // radius gives 30 px, which is then used for every corner.
                var radius = (float) (rectangle.Width() / box.Width * box.CornerRadius.TopLeft);

                canvas.DrawRoundRect(new RectF(rectangle), radius, radius, paint);
            }
        }
        #endregion

        #region Labels with icons
        public class FontAwesomeIconRenderer : Xamarin.Forms.Platform.Android.LabelRenderer
        {
            protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
            {
                base.OnElementChanged(e);

                // The typeface is loaded from the app's asset path only on first attach, not when
                // the element is swapped.
                if (e.OldElement == null) Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "Fonts/FontAwesome.ttf");
            }
        }
        #endregion

        #region Endless list/grid
        public class InfiniteListViewRenderer : Xamarin.Forms.Platform.Android.ListViewRenderer
        {
            protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> e)
            {
                base.OnElementChanged(e);

                if (e.OldElement == null)
                {
                    // AlwaysScroll makes the native list jump to its last row whenever its data
                    // changes.
                    Control.TranscriptMode = Android.Widget.TranscriptMode.AlwaysScroll;
                }
            }
        }
        #endregion
}
