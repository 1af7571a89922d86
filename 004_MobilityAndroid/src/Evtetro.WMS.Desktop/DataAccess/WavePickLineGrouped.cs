namespace Evtetro.WMS.Desktop.DataAccess
{
    /// <summary>
    /// Used for staging picks grouped.
    /// </summary>
    public class WavePickLineGrouped : WavePickLine
    {
        /// <summary>
        /// Settable ID, unlike WaveBatchLineItem, whose ID is a fixed GUID.
        /// </summary>
        public virtual string ID { get; set; }
    }
}
