/*
 * Builds the request address for the batch-number lookup. The constructor checks that the company
 * code is not blank, then sets the inherited _path to a fixed relative path. GetParameters returns
 * the company code as the single "companyCode" parameter.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// BatchNumberListUriBuilder
    /// </summary>

    public class BatchNumberListUriBuilder : UriBuilderBase
    {
        const string PATH = "api/IMRcptItem/IMBatchLookup";
        readonly string _companyCode;

        public BatchNumberListUriBuilder(string webAddres, string companyCode)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            // The path has no company segment, so the company reaches the server only through the
            // parameter collection.
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var pairs = new NameValueCollection();
            pairs.Add("companyCode", _companyCode);

            return pairs;
        }
    }
}
