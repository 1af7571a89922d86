/*
 * Holds pallet settings (on flag, length, type, bin restriction); the constructor makes PalletType
 * an empty string so a new setup never reads null there, and PalletLength, a byte, ranges 0 to
 * 255.
 */
using Evtetro.WMS.Sync.Helpers;
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class PalletSetup : ISyncEntity, IBusinessStringEntity
    {
        public PalletSetup()
        {
            this.PalletOn = false;
            this.PalletLength = 0;
            this.PalletType = string.Empty;
        }

        [PrimaryKey]
        public string ID { get; set; }
        public bool PalletOn { get; set; }
        public byte PalletLength { get; set; }
        public string PalletType { get; set; }
        public string OnlyBinLocation { get; set; }
        public long RowID { get; set; }
        public bool IsDeleteRow { get; set; }
        public string CompanyCode { get; set; }
    }
}
