/*
 * Summary row for one wave pick batch, with its quantities and assignment flag plus a derived
 * split marker.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
	public class WaveBatchLookup
	{
        #region Primary Properties
        public string WavePickNo { get; set; }

        public string WavePickDesc { get; set; }

        public string MasterWavePickNo { get; set; }

        public virtual decimal QuantityOrdered { get; set; }

        public virtual decimal QuantityPicked { get; set; }

        /// <summary>
        /// True whenever MasterWavePickNo is non-null and non-empty; a whitespace-only value still
        /// counts as split.
        /// </summary>
        public bool HasBeenSplit => !string.IsNullOrEmpty(MasterWavePickNo);

        public bool IsAssignedToUser { get; set; }
        #endregion
    }
}
