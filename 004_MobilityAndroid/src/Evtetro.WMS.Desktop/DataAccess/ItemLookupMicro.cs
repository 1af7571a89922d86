/*
 * Compact item row holding a code, a details string and a 64-bit index.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class ItemLookupMicro
    {
        public string ItemCode { get; set; }
        public string Details { get; set; }
        public long Index { get; set; }
    }

}
