/*
 * Describes one barcode field identifier: its code, title, maximum data length, whether a
 * separator ends its data, the parsed value and an optional alias.
 */
namespace Evtetro.WMS.Desktop
{
    public class ApplicationIdentifier
    {
        public ApplicationIdentifier()
        {
            Alias = string.Empty;
        }
        public string AI { get; set; }
        public string DataTitle { get; set; }
        public bool FNC1Required { get; set; }
        public int MaxLength { get; set; }
        public string Value { get; set; }
        public string Alias { get; set; }

    }
}
