/*
 * Builds the bin validation address. The company code goes into the path, for example
 * "api/IMRcptBin/C1/ValidateBin", while the warehouse code and bin ID are returned as parameters.
 * All three values are checked to be non-blank before they are stored.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// ValidateBinUriBuilder
    /// </summary>

    public class ValidateBinUriBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/IMRcptBin/{0}/ValidateBin";
        readonly string _companyCode;
        readonly string _warehouseCode;
        readonly string _binId;

        public ValidateBinUriBuilder(string webAddres, string companyCode, string warehouseCode, string binId)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(warehouseCode));
            Assert.True(!string.IsNullOrWhiteSpace(binId));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;

            _binId = binId;
            _path = string.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters()
        {
            var pairs = new NameValueCollection();
            pairs.Add("warehouseCode", _warehouseCode);
            // The key is spelled "binID" with a capital D, and the request sends the bin under
            // exactly that name.
            pairs.Add("binID", _binId);

            return pairs;
        }
    }
}
