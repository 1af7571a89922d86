using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    public partial class FieldAction
    {
        /// <summary>
        /// Result of a check that asks for a field to be shown.
        /// </summary>
        public const string SHOW = "SHOW";

        /// <summary>
        /// Icon and Action are other names for Background and doAction; writing one changes the
        /// other.
        /// </summary>
        public Image Icon
        {
            get { return Background; }
            set { Background = value; }
        }

        public DoAction Action
        {
            get { return doAction; }
            set { doAction = value; }
        }
    }
}
