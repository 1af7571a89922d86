/*
 * Holds what a PCbyItem GetFreezeItems request needs: the company code formatted into the path, a
 * required warehouse code, and a multi-bin flag kept as given.
 */
using System;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public partial class WarehouseFreezeItemsUrlBuilder : UriBuilderBase {
        const string PATH_PATT = "api/PCbyItem/{0}/GetFreezeItems";

        readonly string _companyCode;
        readonly string _warehouseCode;
        readonly bool _useMultiBin;

        public WarehouseFreezeItemsUrlBuilder(string webAddres, string companyCode, string warehouseCode, bool useMultiBin)
            : base(webAddres) {

            Assert.True(!String.IsNullOrWhiteSpace(companyCode));
            Assert.True(!String.IsNullOrWhiteSpace(warehouseCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            _useMultiBin = useMultiBin;

            // Company C01 gives api/PCbyItem/C01/GetFreezeItems.
            _path = String.Format(PATH_PATT, _companyCode);
        }
    }
}
