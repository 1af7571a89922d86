/*
 * Adds an alias item string and a description to the PopulateItem fields.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulateUtilItem : PopulateItem
    {
        public string AliasItem { get; set; }
        public string Description { get; set; }
    }
}
