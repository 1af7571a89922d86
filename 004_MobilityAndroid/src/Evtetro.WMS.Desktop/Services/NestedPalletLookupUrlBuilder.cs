/*
 * Builds the URL that lists the pallets nested in a parent pallet. The company code is part of the
 * path, while warehouse code and pallet id are sent as query parameters.
 */
using Evtetro.WMS.Desktop.Utilities;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public class NestedPalletLookupUrlBuilder : PagedUriBuilder
    {
        private const string PATH_PATT = "api/ItemInquiry/{0}/GetNestedPalletLookup";
        private readonly string _companyCode;

        private readonly string _warehouseCode;
        /// <summary>
        /// The constructor always assigns this field, so a null parentPalletID is stored as null
        /// despite the empty-string initializer.
        /// </summary>
        private readonly string _palletID = string.Empty;

        public NestedPalletLookupUrlBuilder(string webAddres, string companyCode, string warehouseCode, string parentPalletID)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _palletID = parentPalletID;
            // With company code "C01" the path becomes api/ItemInquiry/C01/GetNestedPalletLookup.
            _path = string.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("warehouseCode", _warehouseCode);
            collection.Add("palletID", _palletID);
            return collection;
        }
    }
}
