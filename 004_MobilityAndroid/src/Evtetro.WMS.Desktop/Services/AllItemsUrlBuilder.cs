/*
 * Sets up a paged address whose path points at the item list of one company, and keeps the company
 * code and sync date in fields. The path is fixed once, in the constructor.
 */
using System;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class AllItemsUrlBuilder : PagedUriBuilder
    {
        private const string PATH_PATT = "api/Item/{0}/GetItemsWMS";

        private readonly string _companyCode;
        private readonly DateTime _syncDate;


        public AllItemsUrlBuilder(string webAddres, string companyCode, DateTime syncDate): base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _companyCode = companyCode;
            _syncDate = syncDate;
            // The company code fills the {0} slot, so "C1" gives "api/Item/C1/GetItemsWMS".
            _path = string.Format(PATH_PATT, _companyCode);
        }
    }
}
