/*
 * Query-string generator that encodes keys and values with HttpUtility.UrlPathEncode.
 */
using System.Web;

namespace Evtetro.WMS.Desktop.Utilities
{
    public class QueryStringPathEncodedGenerator : QueryStringGeneratorBase
    {
        protected override string Encode(string source)
        {
            return HttpUtility.UrlPathEncode(source);
        }
    }
}
