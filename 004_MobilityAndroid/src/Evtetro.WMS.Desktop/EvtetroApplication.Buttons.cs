/*
 * Manages the on-screen Enter button in the toolbar for the current input field. AddEnterButton
 * records the field's action and name, then swaps any earlier Enter button for a new image button
 * whose command passes `action.doAction` to `DesktopClient.ProceedInput`. RemoveAllButtons takes
 * the hide, show, Enter and `_abc` buttons out of `ToolbarGrid`.
 */
using System.Collections.Generic;
using XLabs.Forms.Controls;
using Xamarin.Forms;
using Evtetro.WMS.Desktop;
using Xamarin.Essentials;

namespace Evtetro.WMS.Desktop
{
    public partial class EvtetroApplication : MyContentPage
    {
        public void AddEnterButton(FieldAction action, string field)
        {
            // A null action or empty field name leaves the toolbar and stored action unchanged.
            if (action == null || field.IsNullOrEmpty()) return;

            bool showEnterButton = true;
            // A missing "ShowEnterKey" property means the button is shown; a stored value must be
            // a bool or the cast throws.
            if (Application.Current.Properties.ContainsKey("ShowEnterKey"))
            {
                showEnterButton = (bool)Application.Current.Properties["ShowEnterKey"];

            }

            if (!showEnterButton)
            {
                // With the key disabled, the toolbar collapses to zero height, and the return
                // comes before the new action is stored.
                DesktopClient.CurrentApplication.ToolbarGrid.HeightRequest = 0;
                return;
            }

            _holdEnterAction = action;
            _fieldName = field;

            // While the field's keyboard is shown, the action is stored but no button is added.
            if (CurrentField.TextBox != null && CurrentField.TextBox.KeyboardShown) return;

            int sequence = 0;

            // Removing the previous button first keeps at most one Enter button from this method
            // in the grid.
            if (_Enterbutton != null)
            {
                ToolbarGrid.Children.Remove(_Enterbutton);
                _Enterbutton = null;
            }

            _Enterbutton = new XLabs.Forms.Controls.ImageButton()
            {
              
                ImageSource = string.Format("enterkey{0}.png", Xamarin.Forms.Device.RuntimePlatform == "Android" ? "black" : ""),
                Text = "Enter",
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 40,
                BorderWidth = 0,
                BackgroundColor = Color.Transparent,


            };
           
             _Enterbutton.Command =  new Command(() =>
            {
                // The button takes itself out of the grid before the action runs.
                ToolbarGrid.Children.Remove(_Enterbutton);
                DesktopClient.ProceedInput(action.doAction, null);
            });


            AutomationProperties.SetIsInAccessibleTree(_Enterbutton, true);
            AutomationProperties.SetName(_Enterbutton, "Enter");

            if (sequence == 0)
            {
                ToolbarGrid.Children.Add(_Enterbutton);
            }

            // `_abc` stays only when the current field is numeric-only.
            if (_abc != null && !DesktopClient.CurrentApplication.CurrentField.NumericOnly)
            {
                ToolbarGrid.Children.Remove(_abc);
            }

        }

        /// <summary>
        /// The fields keep their references after removal.
        /// </summary>
        public void RemoveAllButtons()
        {
            if (_HideButton != null)
            {
                ToolbarGrid.Children.Remove(_HideButton);
            }

            if (_ShowButton != null)
            {
                ToolbarGrid.Children.Remove(_ShowButton);
            }

            if (_Enterbutton != null)
            {
                ToolbarGrid.Children.Remove(_Enterbutton);
            }

            if (_abc != null)
            {
                ToolbarGrid.Children.Remove(_abc);
            }
        }

        public void RemoveEnterButton()
        {
        }


    }
}
