/*
 * Builds the request address for generating the next batch number. It uses a fixed path with no
 * company segment, and the company code is checked for blank before it is stored.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// GenerateBatchNumberUriBuilder
    /// </summary>

    public class GenerateBatchNumberUriBuilder : UriBuilderBase
    {
        const string PATH = "api/IMRcptItem/GenerateNextIMBatchNo";
        readonly string _companyCode;

        public GenerateBatchNumberUriBuilder(string webAddres, string companyCode)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var pairs = new NameValueCollection();
            // The key is "companyCode1", not the "companyCode" used by the other builders. The
            // value is sent under this exact name, so renaming the key changes the request the
            // server receives.
            pairs.Add("companyCode1", _companyCode);

            return pairs;
        }
    }
}
