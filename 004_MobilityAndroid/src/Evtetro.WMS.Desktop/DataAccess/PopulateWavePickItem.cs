/*
 * Extends the shipping item with wave pick fields, so it inherits the reflection-based ToString,
 * which lists these properties as well.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulateWavePickItem : PopulateShippingItem
    {
        public string StageLocation { get; set; }
        public int LineSyncKey { get; set; }
        /// <summary>
        /// AllowMultiUserPicking is an int, not a bool, so callers compare it against numbers.
        /// </summary>
        public int AllowMultiUserPicking { get; set; }
        public string WavePickNo { get; set; }
        public string MasterWavePickNo { get; set; }
        public string AllocatedBinLocation { get; set; }
        public decimal ScannedQty { get; set; }
        public virtual bool GroupItems { get; set; }
        public virtual int KitProcessMethod { get; set; }
        public virtual int TransactionCode { get; set; }
        /// <summary>
        /// The picked pallet and lot or serial strings are not virtual, unlike GroupItems and the
        /// two int settings above.
        /// </summary>
        public string PickedPalletId { get; set; }
        public string PickedLotSerial { get; set; }
    }
}
