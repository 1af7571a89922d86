/*
 * Builds the item lookup address with the company code in the path, so "C1" gives
 * "api/IMRcptItem/C1/ItemLookup", and sends the warehouse code as the only parameter. Both codes
 * must be non-blank. ItemLookupListUriBuilder uses a path without the company segment and sends
 * both codes as parameters.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// ItemLookupUriBuilder
    /// </summary>

    public class ItemLookupUriBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/IMRcptItem/{0}/ItemLookup";
       
        readonly string _companyCode;
        readonly string _warehouseCode;

        public ItemLookupUriBuilder(string webAddres, string companyCode, string warehouseCode)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
  
            _path = string.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters()
        {
            var pairs = new NameValueCollection();
            pairs.Add("warehouseCode", _warehouseCode);

            return pairs;
        }
    }
}
