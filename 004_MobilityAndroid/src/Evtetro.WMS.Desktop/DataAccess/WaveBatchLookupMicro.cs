/*
 * String-only summary row for a wave pick, with LineCount and FONT_COLOR held as text rather than
 * numbers.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class WaveBatchLookupMicro
    {
        public string WavePickNo { get; set; }
        public string Details { get; set; }
        public string ID { get; set; }
        public string FONT_COLOR { get; set; }
        public string LineCount { get; set; }
    }
}
