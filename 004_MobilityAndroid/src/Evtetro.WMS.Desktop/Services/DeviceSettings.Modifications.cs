/*
 * Exposes one flag per customer modification of the setup. Each property calls HasModification on
 * every read, so a flag changes as soon as the setup's modification list or the user's profile
 * changes. HasModification returns false when there is no setup or no modification list, and when
 * the current user's profile disables all modifications.
 */
using System.Linq;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class DeviceSettings
    {
        /// <summary>
        /// The stored key name is upper-cased before the compare and every argument here is already
        /// upper case, so an entry stored in lower case still turns its flag on.
        /// </summary>
        public static bool HasDimex => HasModification("WH_DIMEX");

        public static bool HasTelsaNex => HasModification("WH_TELSANEX");

        public static bool HasSymeNex => HasModification("WH_SYMENEX");

        public static bool HasPrivaTo => HasModification("WH_PRIVATO");

        public static bool HasParman => HasModification("WH_PARMAN");

        public static bool HasArlington => HasModification("WH_ARLINGTON");

        public static bool HasDobbs_Stanford => HasModification("WH_DOBBS_STANFORD");

        public static bool HasTorvovan => HasModification("WH_TORVOVAN");

        public static bool HasTechnimark => HasModification("WH_TECHNIMARK");

        public static bool HasTalreDex => HasModification("WH_TALREDEX");

        public static bool HasSolraNor => HasModification("WH_SOLRANOR");

        public static bool HasRenteRa => HasModification("WH_RENTERA");

        public static bool HasExelint => HasModification("WH_EXELINT");

        public static bool HasEvvaNo => HasModification("WH_EVVANO");

        /// <summary>
        /// True on a device made by Evtetro.
        /// </summary>
        public static bool IsEvtetroDevice => (Android.OS.Build.Manufacturer ?? string.Empty).ToUpper().Contains("EVTETRO");

        /// <summary>
        /// The login (ID) of the user signed in.
        /// </summary>
        public static string CurrentUserLogin => CurrentUser?.ID;

        /// <summary>
        /// A customer modification of the setup, unless the profile disables all modifications.
        /// </summary>
        private static bool HasModification(string keyName) => (Instance._setup != null)
                                                              && (Instance._setup.Modifications != null)
                                                              && ((CurrentUser.WMSProfile == null) || !CurrentUser.WMSProfile.DisableAllModifications)
                                                              && Instance._setup.Modifications.Any(m => m.KeyName.ToUpper() == keyName);
    }
}
