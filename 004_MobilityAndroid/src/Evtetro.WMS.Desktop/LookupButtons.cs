/*
 * Maps a dialog button layout, chosen in the constructor or later through Configuration, to the
 * captions of its left and right buttons. Both captions are worked out again from Configuration on
 * every read.
 */
namespace Evtetro.WMS.Desktop
{
    public class LookupButtons
    {
        public enum Config { OKCancel, DelCancel, YesNo, OKFinish, SendCancel, ReStageAllCancel, OKOnly, BackCancel };
        public Config Configuration;

        private string p_LeftButtonText;
        /// <summary>
        /// Each read replaces whatever the setter stored with the caption for Configuration. YesNo,
        /// OKFinish, SendCancel and ReStageAllCancel are not listed, so they give "Yes".
        /// </summary>
        public string LeftButtonText { 
            get {
                switch (Configuration) {
                    case Config.OKCancel:           p_LeftButtonText = "OK";        break;
                    case Config.BackCancel:         p_LeftButtonText = "Back";      break;
                    case Config.DelCancel:          p_LeftButtonText = "Delete";    break;
                    case Config.OKOnly:             p_LeftButtonText = "OK";        break;
                    default:                        p_LeftButtonText = "Yes";       break;
                }
                return p_LeftButtonText;
            }
            set {
                p_LeftButtonText = value;
            }
        }
        private string p_RightButtonText;
        public string RightButtonText {
            get {
                // OKCancel falls through and shares "Cancel" with DelCancel, and OKOnly yields an
                // empty string. BackCancel and every other layout give "No".
                switch (Configuration) {
                    case Config.OKCancel:
                    case Config.DelCancel:          p_RightButtonText = "Cancel";   break;
                    case Config.OKOnly:             p_RightButtonText = "";         break;
                    default:                        p_RightButtonText = "No";       break;
                }
                return p_RightButtonText;
            }
        }
        public LookupButtons(Config btnConfig)
        {
            Configuration = btnConfig;
        }
    }
}
