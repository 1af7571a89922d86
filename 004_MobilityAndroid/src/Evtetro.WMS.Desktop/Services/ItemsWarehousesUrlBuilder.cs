using System;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public partial class ItemsWarehousesUrlBuilder : PagedUriBuilder {

        const string PATH_PATT = "api/Item/{0}/GetItemsWarehouses";

        readonly string _companyCode;
        readonly DateTime _syncDate;

        public ItemsWarehousesUrlBuilder(string webAddres, string companyCode, DateTime syncDate)
            : base(webAddres) {

            Assert.True(!String.IsNullOrWhiteSpace(companyCode));

            _companyCode = companyCode;
            _syncDate = syncDate;

            // The company code becomes a path segment, so code "C1" gives
            // "api/Item/C1/GetItemsWarehouses". The assert above checks that it is not blank.
            _path = String.Format(PATH_PATT, _companyCode);
        }
    }
}
