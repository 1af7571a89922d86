/*
 * A Xamarin.Forms view that pairs a glyph label (chkbx) with a text label (lbl) and behaves as a
 * tappable checkbox. Each bindable property pushes its new value into one child view through its
 * propertyChanged callback. A tap anywhere on the view flips Checked, and because Checked binds
 * TwoWay by default, the flip flows back to a bound source.
 */
using System;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.Controls
{
    public partial class CheckBoxLabel : ContentView
    {
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create("Checked", typeof(bool),
            typeof(CheckBoxLabel), default(bool), BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (CheckBoxLabel) bindable;
                // Xamarin raises propertyChanged only when the stored value really changes, so
                // this callback keeps the glyph in step with changes made through bindings.
                control.chkbx.Text = (bool) newValue ? FontAwesomeIcon.Icon.Checkmark : FontAwesomeIcon.Icon.EmptySquare;
            });

        public bool Checked
        {
            get => (bool) GetValue(CheckedProperty);
            set
            {
                if (Checked != value)
                {
                    SetValue(CheckedProperty, value);
                }

                // The setter also writes the glyph when the value is unchanged, so assigning the
                // current value re-syncs the glyph with Checked.
                chkbx.Text = value ? FontAwesomeIcon.Icon.Checkmark : FontAwesomeIcon.Icon.EmptySquare;
            }
        }


        /// <summary>
        /// Registered under the name "Text", so XAML and bindings refer to it as Text even though
        /// the field is named TextLabelProperty.
        /// </summary>
        public new static readonly BindableProperty TextLabelProperty = BindableProperty.Create("Text", typeof(string),
            typeof(CheckBoxLabel), string.Empty, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (CheckBoxLabel) bindable;
                control.lbl.Text = (string) newValue;
            });

        public new string Text
        {
            get => (string) GetValue(TextLabelProperty);
            set
            {
                if (Text != value)
                {
                    SetValue(TextLabelProperty, value);
                }
            }
        }

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create("FontSize", typeof(double),
            typeof(CheckBoxLabel), Font.Default.FontSize, BindingMode.OneWay, propertyChanged:
            (bindable, oldValue, newValue) =>
            {
                var control = (CheckBoxLabel) bindable;
                control.lbl.FontSize = (double) newValue;
            });

        public new double FontSize
        {
            get => (double) GetValue(FontSizeProperty);
            set
            {
                // Changes of 0.01 or less are ignored; for example, going from 14.0 to 14.005
                // leaves the label size as it is.
                if (Math.Abs(FontSize - value) > 0.01)
                {
                    SetValue(FontSizeProperty, value);
                }
            }
        }

        public static readonly BindableProperty CheckboxSizeProperty = BindableProperty.Create("CheckboxSize",
            typeof(double),
            typeof(CheckBoxLabel), 26d, BindingMode.OneWay, propertyChanged:
            (bindable, oldValue, newValue) =>
            {
                var control = (CheckBoxLabel) bindable;
                control.chkbx.FontSize = (double) newValue;
            });

        public double CheckboxSize
        {
            get => (double) GetValue(CheckboxSizeProperty);
            set => SetValue(CheckboxSizeProperty, value);
        }

        public CheckBoxLabel()
        {
            InitializeComponent();

            // The default false for Checked never fires the change callback, so the empty-square
            // glyph has to be set here by hand.
            chkbx.Text = FontAwesomeIcon.Icon.EmptySquare;

            // Create the click event
            var clickEvent = new TapGestureRecognizer();
            clickEvent.Tapped += (s, e) =>
            {
                Checked = !Checked;
            };
            // The recognizer is attached to the whole ContentView, so a tap on either the glyph or
            // the text toggles the box.
            GestureRecognizers.Add(clickEvent);
        }
    }
}
