/*
 * Builds the request address for fetching batches. The company code is checked for blank and then
 * formatted into the path, so company "C1" gives "api/IMRcptItem/C1/GetBatch".
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// BatchUriBuilder
    /// </summary>

    public class BatchUriBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/IMRcptItem/{0}/GetBatch";
        readonly string _companyCode;

        public BatchUriBuilder(string webAddres, string companyCode)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;

            _path = string.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters()
        {
            // Returns an empty collection because the company code is already in the path and
            // nothing else is sent.
            return new NameValueCollection();
        }
    }
}
