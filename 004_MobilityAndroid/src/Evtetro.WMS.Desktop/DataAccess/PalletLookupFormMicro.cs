/*
 * Extends the compact pallet row with a string ID and a font colour string.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PalletLookupFormMicro : PalletLookupMicro
    {
        public string ID { get; set; }
        public string FONT_COLOR { get; set; }
    }

}
