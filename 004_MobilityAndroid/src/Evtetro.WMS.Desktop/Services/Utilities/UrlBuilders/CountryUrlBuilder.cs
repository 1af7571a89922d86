/*
 * Gives the base builder what it needs for the country list request: a fixed path set in the
 * constructor, and the company code, which GetParameters returns as its single parameter.
 */
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services.Utilities.UrlBuilders
{
    public class CountryUrlBuilder : Services.UriBuilderBase
    {
        private const string PATH_PATT = "api/Utilities/GetCountries";

        private readonly string _companyCode;

        public CountryUrlBuilder(string webAddres, string companyCode) : base(webAddres)
        {
            // The company code must not be blank; this is checked before it is stored.
            Desktop.Utilities.Assert.True(!string.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _path = PATH_PATT;
        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection parameters = new NameValueCollection();

            parameters.Add("companyCode", _companyCode);

            return parameters;
        }
    }
}
