/*
 * Query-string generator that encodes keys and values with HttpUtility.UrlEncode, where spaces
 * become "+".
 */
using System.Web;

namespace Evtetro.WMS.Desktop.Utilities
{
    public class QueryStringUrlEncodedGenerator : QueryStringGeneratorBase
    {
        protected override string Encode(string source)
        {
            return HttpUtility.UrlEncode(source);
        }
    }
}
