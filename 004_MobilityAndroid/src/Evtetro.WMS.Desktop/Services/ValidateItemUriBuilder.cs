/*
 * Builds the item validation address with the company code in the path, for example
 * "api/IMRcptItem/C1/ValidateItem", and the item code as the only parameter, "itemCode". Both
 * values must be non-blank. Unlike the item lookups, it sends no warehouse code.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// ValidateItemUriBuilder
    /// </summary>

    public class ValidateItemUriBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/IMRcptItem/{0}/ValidateItem";
        readonly string _companyCode;
        readonly string _itemCode;

        public ValidateItemUriBuilder(string webAddres, string companyCode, string itemCode)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(itemCode));

            _companyCode = companyCode;

            _itemCode = itemCode;
            _path = string.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters()
        {
            var pairs = new NameValueCollection();
            pairs.Add("itemCode", _itemCode);

            return pairs;
        }
    }
}
