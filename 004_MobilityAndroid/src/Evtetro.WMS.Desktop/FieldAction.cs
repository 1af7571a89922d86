/*
 * Describes one action button for a field: a name, a background image, button text and a DoAction
 * routine to run. The toggle constructor adds a second state, and IsSelected then swaps Background
 * and ButtonText between the selected and unselected image and text. The other constructors create
 * plain actions whose selected pair is not set up.
 */
using Xamarin.Forms;
using static Evtetro.WMS.Desktop.DesktopClient;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    public partial class FieldAction
    {
        public string Name;
        public Image Background;
        public Image UnSelectedBackground;
        public Image SelectedBackground;

        private bool _isToggle; 
        private bool _selected;
        private string _selectedText = "";
        private string _unSelectedText = "";

        public string ButtonText { get; set; }

        public bool IsSelected
        {
            set
            {
                // Setting IsSelected always overwrites Background and ButtonText from the selected
                // or unselected pair. On a non-toggle action that pair is unset unless the public
                // background fields were filled, so the result is a null image and empty text.
                _selected = value;
                if (_selected == true)
                {
                    this.Background = this.SelectedBackground;
                    this.ButtonText = this.SelectedText;
                }
                else
                {
                    this.Background = this.UnSelectedBackground;
                    this.ButtonText = this.UnSelectedText;
                }
            }

            get
            {
                return _selected;
            }
        }

        public bool IsToggle
        {
            get
            {
                return _isToggle;
            }
        }

        public string SelectedText
        {
            get
            {
                return _selectedText;
            }
        }

        public string UnSelectedText
        {
            get
            {
                return _unSelectedText;
            }
        }

        public DoAction doAction;
        public FieldAction() { }
        public FieldAction(string name, Image bg = null, DoAction routine = null, string text = "")
        {
            Name = name;
            doAction = routine;
            Background = bg;
            ButtonText = text;
        }

        public FieldAction(string name, DoAction routine = null, string text = "")
        {
            Name = name;
            doAction = routine;
            ButtonText = text;
        }

        /// <summary>
        /// Only this constructor sets _isToggle and the text pair. The pair and both backgrounds
        /// are stored before IsSelected is assigned, because its setter reads them to choose
        /// Background and ButtonText.
        /// </summary>
        public FieldAction(string name, Image unSelectedBackground, Image selectedBackground, string unselectedText, string selectedText, bool isSelected, DoAction routine)
        {
            Name = name;
            doAction = routine;
            Background = unSelectedBackground;
            UnSelectedBackground = unSelectedBackground;
            SelectedBackground = selectedBackground;
            ButtonText = unselectedText;
            _unSelectedText = unselectedText;
            _selectedText = selectedText;
            _isToggle = true;
            IsSelected = isSelected;
        }
    }
}
