/*
 * Builds the address of the GetItemBinInFreeze API call for the company in device settings. The
 * constructor reads that company code, checks it and the warehouse code, and fixes the path once.
 * GetParameters later supplies the warehouse and bin codes as the warehouseCode and binCode query
 * values.
 */
using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public class FreezeItemBinLookupUrlBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/PCbyItem/{0}/GetItemBinInFreeze";

        readonly string _companyCode;
        readonly string _warehouseCode;
        readonly string _binCode;

        public FreezeItemBinLookupUrlBuilder(string webAddres, string warehouseCode, string binCode)
            : base(webAddres)
        {
            var companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!String.IsNullOrWhiteSpace(companyCode));
            Assert.True(!String.IsNullOrWhiteSpace(warehouseCode));

            _companyCode = companyCode;
            _warehouseCode = warehouseCode;
            // Unlike the warehouse code, binCode is not checked and is stored as given, even when
            // blank.
            _binCode = binCode;

            // Example: company code C01 gives the path api/PCbyItem/C01/GetItemBinInFreeze.
            _path = String.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters()
        {
            var parameters = new NameValueCollection();
            parameters.Add("warehouseCode", _warehouseCode);
            parameters.Add("binCode", _binCode);

            return parameters;
        }
    }
}
