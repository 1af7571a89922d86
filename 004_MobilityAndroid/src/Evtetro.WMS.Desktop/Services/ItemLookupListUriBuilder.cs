/*
 * Builds the address for the item lookup that takes both codes as parameters. The path is fixed,
 * and GetParameters returns "warehouseCode" followed by "companyCode". This differs from
 * ItemLookupUriBuilder, whose path embeds the company code. Both codes are checked to be non-blank
 * before they are stored.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// ItemLookupListUriBuilder
    /// </summary>

    public class ItemLookupListUriBuilder : UriBuilderBase
    {
        const string PATH = "api/IMRcptItem/ItemLookup";
        string _companyCode;

        readonly string _warehouseCode;

        public ItemLookupListUriBuilder(string webAddres, string companyCode, string warehouseCode)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var pairs = new NameValueCollection();
            pairs.Add("warehouseCode", _warehouseCode);
            pairs.Add("companyCode", _companyCode);

            return pairs;
        }
    }
}
