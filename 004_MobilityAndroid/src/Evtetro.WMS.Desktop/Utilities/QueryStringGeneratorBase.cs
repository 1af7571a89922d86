/*
 * Builds a "key=value&key=value" query string from a NameValueCollection, and each subclass
 * supplies the encoding used for both keys and values.
 */
using System.Collections.Specialized;
using System.Text;

namespace Evtetro.WMS.Desktop.Utilities
{
    public abstract class QueryStringGeneratorBase
    {
        protected abstract string Encode(string source);

        public virtual string ToQueryString(NameValueCollection nvc)
        {
            var sb = new StringBuilder();
            bool first = false;

            foreach (string key in nvc.AllKeys)
            {
                first = true;
                var keyToken = Encode(key);
                var val = Encode(nvc[key]);

                sb.Append(keyToken).Append("=").Append(val).Append("&");
            }

            // The flag is set only if a key was visited, so an empty collection yields "". For
            // example, a=1, b=2 becomes "a=1&b=2&", which is trimmed to "a=1&b=2".
            sb.Length -= first ? 1 : 0; // remove the last ampersand (if we accessed any items)

            return sb.ToString();
        }
    }
}
