/*
 * Holds a code and a details string as a plain pair, with no behaviour or validation.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class GenericLookupModel
    {
        public string Code { get; set; }
        public string Details { get; set; }
    }
}
