/*
 * Builds the request address for trash reason codes from a fixed API path plus a single
 * companyCode parameter.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services.Utilities.UrlBuilders
{
    public class TrashReasonUrlBuilder : UriBuilderBase
    {
        private const string PATH_PATT = "api/IMIssue/GetTrashReasonCodes";
        private readonly string _companyCode;

        public TrashReasonUrlBuilder(string webAddres, string companyCode)
            : base(webAddres)
        {

            // A null, empty or whitespace company code fails this assertion in the constructor,
            // before any address is built.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            _companyCode = companyCode;
            _path = PATH_PATT;
        }

        /// <summary>
        /// Supplies the one companyCode pair that the base builder uses for this request.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            var parameters = new NameValueCollection();
            parameters.Add("companyCode", _companyCode);

            return parameters;
        }
    }
}
