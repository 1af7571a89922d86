/*
 * A Grid that stacks a rounded box under a white label, both bound to this control's own BoxColor
 * and Text. Visibility and width follow Text through two converters. A corner radius of half the
 * size makes the box round at its starting width.
 */
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Count badge: a coloured round box with the count on it; hidden while the count is empty or zero, wider for longer counts.
    /// </summary>
    public class Badge : Grid
    {
        /// <summary>
        /// Text starts empty, and BoxColor starts red.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(Badge), string.Empty);

        public static readonly BindableProperty BoxColorProperty = BindableProperty.Create("BoxColor", typeof(Color), typeof(Badge), Color.Red);

        public Badge(double size, double fontSize)
        {
            HeightRequest = size;
            WidthRequest = size;

            // A radius of half the size turns a size-by-size box into a circle.
            var box = new RoundedBox { CornerRadius = size / 2 };
            box.SetBinding(BackgroundColorProperty, new Binding("BoxColor", source: this));

            var label = new Label { TextColor = Color.White, FontSize = fontSize };
            label.SetBinding(Label.TextProperty, new Binding("Text", source: this));

            Children.Add(box);
            Children.Add(label);

            // Both bindings use the Badge itself as their source, so setting Text updates the
            // visibility and the width.
            SetBinding(IsVisibleProperty, new Binding("Text", converter: new BadgeVisibleValueConverter(), source: this));
            // The converter receives the starting size, and its result replaces the WidthRequest
            // set above.
            SetBinding(WidthRequestProperty, new Binding("Text", converter: new BadgeWidthConverter(size), source: this));
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Color BoxColor
        {
            get { return (Color)GetValue(BoxColorProperty); }
            set { SetValue(BoxColorProperty, value); }
        }
    }
}
