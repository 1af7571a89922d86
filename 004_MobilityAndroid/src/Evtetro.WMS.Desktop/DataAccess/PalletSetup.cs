/*
 * Holds pallet settings: whether pallets are on, a pallet length, a type and a MfgAssign string
 * that decides whether component collection is skipped.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PalletSetup
    {
        private bool p_PalletOn;

        /// <summary>
        /// Starts with pallets off, length zero and an empty type; the other strings stay null.
        /// </summary>
        public PalletSetup() {
            p_PalletOn = false;
            PalletLength = 0;
            PalletType = string.Empty;
        }

        public bool PalletOn {
            get {
                return p_PalletOn;
            }
            set {
                p_PalletOn = value;
            }
        }
        /// <summary>
        /// PalletLength is a byte, so it holds only 0 to 255.
        /// </summary>
        public byte PalletLength { get; set; }
        public string PalletType { get; set; }
        public virtual string OnlyBinLocation { get; set; }
        public string MfgAssign { get; set; }
        public bool SkipComponentCollection
        {
            get
            {
                return MfgAssign.NullToEmptyString() == "I" || MfgAssign.NullToEmptyString() == "W";
            }
        }
        public virtual string EnableExpVendor { get; set; }
    }
}
