/*
 * Builds the bin lookup request address and splits its two inputs. The company code is formatted
 * into the path, so "C1" gives "api/IMRcptBin/C1/BinLookup". The warehouse code is returned from
 * GetParameters as the "warehouseCode" parameter. Both codes must be non-blank when the
 * constructor runs.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public class BinLookupUriBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/IMRcptBin/{0}/BinLookup";

        readonly string _companyCode;
        readonly string _warehouseCode;

        public BinLookupUriBuilder(string webAddres, string companyCode, string warehouseCode)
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
