/*
 * Holds what a PCbyItem ValidateItemInFreeze request needs. The company code is formatted into the
 * path, and the item code, warehouse code and multi-bin flag are kept alongside it. The company,
 * item and warehouse codes must all be non-blank.
 */
using System;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public partial class ValidatePCItemUriBuilder : UriBuilderBase {
        const string PATH_PATT = "api/PCbyItem/{0}/ValidateItemInFreeze";

        readonly string _companyCode;
        readonly string _itemCode;
        readonly string _warehouseCode;
        readonly bool _useMultiBin;

        public ValidatePCItemUriBuilder(string webAddres, string companyCode, string itemCode, string warehouseCode, bool useMultiBin)
            : base(webAddres) {

            Assert.True(!String.IsNullOrWhiteSpace(companyCode));
            Assert.True(!String.IsNullOrWhiteSpace(itemCode));
            Assert.True(!String.IsNullOrWhiteSpace(warehouseCode));

            _companyCode = companyCode;
            _itemCode = itemCode;
            _warehouseCode = warehouseCode;
            // The flag is stored as given and is not checked.
            _useMultiBin = useMultiBin;

            _path = String.Format(PATH_PATT, _companyCode);
        }
    }
}
