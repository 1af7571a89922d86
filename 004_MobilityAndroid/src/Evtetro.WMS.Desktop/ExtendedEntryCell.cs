/*
 * Builds a list cell with a label and an entry bound to an ExtendedEntryViewModel. It links that
 * entry to DesktopClient's active text box and current field. Text changes are upper-cased unless
 * allowed, held to MaxLength, and, when a trailing line feed arrives, stripped and turned into an
 * execution of the view model's DoAction. Focus requests arrive through the binding context or a
 * tap and are applied after a short delay on the UI thread.
 */
using System;
using System.Linq;
using Xamarin.Forms;

using Evtetro.Common;
using Evtetro.WMS.Dal.Services;
using System.Threading;

namespace Evtetro.WMS.Desktop
{
	public class ExtendedEntryCell : ViewCell
	{

		#region protected variables

		protected internal Label _label;
		protected internal TextBoxExtended _text;

		#endregion

		StackLayout _layout;
		bool _isFocused;
		Color _backColor = Color.White;

        public Label Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public TextBoxExtended TextField
        {
            get { return _text; }
            set { _text = value; }
        }


        public ExtendedEntryCell()
        {
            CreateCell();
        }

        /// <summary>
        /// Taps focus the entry only when it is enabled, so disabled fields cannot be entered by
        /// tapping the row.
        /// </summary>
        protected override void OnTapped()
        {
            base.OnTapped();
            if (_text.IsEnabled)
                SetFocus();
        }

        #region virtual and abstract methods

        public virtual void CreateCell()
        {
            _label = new Label
            {
                HorizontalOptions = LayoutOptions.Fill,
                MinimumWidthRequest = 75,
                WidthRequest = 110,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = DesktopClient.FontFamily
            };

            _label.SetBinding(Label.TextProperty, "Label");

            _text = new TextBoxExtended
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = DesktopClient.FontFamily
            };

            _text.SetBinding(Entry.IsPasswordProperty, "IsPassword");
            _text.SetBinding(VisualElement.IsEnabledProperty, "IsEnabled", BindingMode.TwoWay);
            // Two-way binding lets the view model's IsFocused drive the entry's focus request, and
            // lets the entry report changes back.
            _text.SetBinding(TextBoxExtended.FocusRequestProperty, "IsFocused", BindingMode.TwoWay);
            _text.SetBinding(TextBoxExtended.DoActionProperty, "DoAction");
            _text.SetBinding(Entry.TextProperty, "Text");
            // Highlights the focused entry and stores its previous background for the Unfocused
            // handler to restore. It also syncs DesktopClient's active text box and current field
            // with this entry.
            _text.Focused += (sender, e) => {
                _text.Handled = false;
                // get the backcolor of the entry
                _backColor = _text.BackgroundColor;
                ((TextBoxExtended)sender).BackgroundColor = Color.FromRgb(153, 0, 0);
                ((TextBoxExtended)sender).TextColor = Color.White;

                // if the current textbox is this textbox than leave it alone.  Someone had jumped away and back.
                if (DesktopClient.activeTextBox != _text)
                    DesktopClient.activeTextBox = _text;
                // if the textbox is the field then
                if (DesktopClient.CurrentApplication.CurrentField == null)
                {
                    // StyleId is expected to be "panel" plus a field name, so Substring(5) strips
                    // the five-character prefix. "panelQty" resolves to the field named or
                    // labelled "Qty". A StyleId shorter than five characters would throw here.
                    DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.Fields.FirstOrDefault(f => f.Name == _text.StyleId.Substring(5) || f.Label == _text.StyleId.Substring(5));
                }
                else
                {
                    // The comparison ignores case, so "PanelQty" still matches field "Qty" and no
                    // refocus happens. On a mismatch, only field names are checked (not labels)
                    // before the visible fields are adjusted around the new field.
                    if (("panel" + DesktopClient.CurrentApplication.CurrentField.Name).ToLower() != _text.StyleId.ToLower())
                    {

                        DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.Fields.FirstOrDefault(f => f.Name == _text.StyleId.Substring(5));
                        DesktopClient.activeTextBox = _text;
                        DesktopClient.CurrentApplication.AdjustVisibleFields(DesktopClient.CurrentApplication.CurrentField.Name);
                    }
                }


                // do select length to capture being added too
                _text.SelectionLength = _text.Text.Length;
            };
            _text.Unfocused += (sender, e) => {
                ((TextBoxExtended)sender).BackgroundColor = _backColor;
                ((TextBoxExtended)sender).TextColor = Color.Black;
            };

            // Scanners end input with a line feed. The hex dump of the text's bytes ends with "0A"
            // when the last character is a line feed. For example, "ab" plus a line feed with
            // lower case disallowed becomes "AB" plus a line feed, dumps as "41-42-0A", is marked
            // complete, and is trimmed to "AB".
            _text.TextChanged += (sender, e) => {
                var ctx = BindingContext as ExtendedEntryViewModel;
                string value = e.NewTextValue.NullToEmptyString();
                if (!ctx.AllowsLowerCase)
                    value = value.ToUpper();

                var data = BitConverter.ToString(System.Text.Encoding.Default.GetBytes(value));

                // ensure there is a connection to an entry
                if (DesktopClient.activeTextBox == null || DesktopClient.activeTextBox != _text)
                {
                    DesktopClient.activeTextBox = _text;
                }

                var complete = data.EndsWith("0A");

                //// capture complete entry
                if (complete)
                    value = value.Substring(0, e.NewTextValue.Length - 1);

                // Input longer than a positive MaxLength is rejected by restoring the old text. A
                // MaxLength of zero or less means no limit.
                if (ctx.MaxLength > 0)
                {
                    if (value == null || value.Length > ctx.MaxLength)
                    {
                        _text.Text = e.OldTextValue.NullToEmptyString();
                        return;
                    }
                }
                // Writing the cleaned value back raises TextChanged again, but the line feed is
                // gone by then, so DoAction runs only once per scanned line.
                _text.Text = value;

                //// if complete then execute the doaction
                if (complete && !((TextBoxExtended)sender).Handled)
                {
                    var x = BindingContext as ExtendedEntryViewModel;
                    if (x.DoAction is object)
                    {
                        x.DoAction.Execute(null);
                    }
                }
            };

            _layout = new StackLayout { Orientation = StackOrientation.Horizontal };
            _layout.Children.Add(_label);
            _layout.Children.Add(_text);

            View = _layout;
        }

        public bool IsFocused
        {
            get
            {
                return _isFocused;
            }
        }

        /// <summary>
        /// Re-registers the entry with the bound view model before returning it, so the view
        /// model's TextBox stays current.
        /// </summary>
        public TextBoxExtended GetTextBox()
        {
            var x = BindingContext as ExtendedEntryViewModel;
            if (x is object)
            {
                x.TextBox = _text;
            }
            return _text;
        }

        /// <summary>
        /// Applies a focus request that was set before the cell appeared, then clears it so the
        /// request is not repeated.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (_text.FocusRequest)
            {
                _text.Focus();
                _text.FocusRequest = false;
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (_text.IsFocused)
                _text.Focus();
        }

        /// <summary>
        /// Copies the view model's StyleId onto the entry, which the Focused handler needs to
        /// resolve its field. If the model is both focused and enabled, focus is scheduled after a
        /// 5 ms pause on the captured UI synchronization context.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var ctx = BindingContext as ExtendedEntryViewModel;
            _text.StyleId = ctx.StyleId;
            ctx.TextBox = _text;
            if (ctx.IsFocused && ctx.IsEnabled)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() => Thread.Sleep(5)).ContinueWith((result) =>
                {
                    var inputFocus = _text.Focus();
                    System.Console.WriteLine("Focus request = {0}", inputFocus);
                    return inputFocus;
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            }
        }

        /// <summary>
        /// Uses the same delayed, UI-context focus as OnBindingContextChanged, and also focuses
        /// right away if the entry is not already focused.
        /// </summary>
        public void SetFocus()
        {
            System.Threading.Tasks.Task.Factory.StartNew(() => Thread.Sleep(5)).ContinueWith((result) =>
            {
                var inputFocus = _text.Focus();
                System.Console.WriteLine("Focus request = {0}", inputFocus);
                return inputFocus;
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            if (!_text.IsFocused)
                _text.Focus();
        }
        #endregion

    }
}
