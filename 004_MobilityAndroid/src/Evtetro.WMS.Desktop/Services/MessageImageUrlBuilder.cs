/*
 * Builds the address of the Enterprise GetMediaFile call. The company code from device settings
 * fills the path. The file name, which must be non-blank, is sent under the query name id.
 */
using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services {
    public class MessageImageUrlBuilder : UriBuilderBase {

        const string PATH_PATT = "api/Enterprise/{0}/GetMediaFile";

        readonly string _companyCode;
        readonly string _filename;

        public MessageImageUrlBuilder(string webAddres, string filename)
            : base(webAddres) {
            var companyCode = DeviceSettings.CurrentCompany.ERPCode;
            Assert.True(!String.IsNullOrWhiteSpace(companyCode));
            Assert.True(!String.IsNullOrWhiteSpace(filename));

            _companyCode = companyCode;
            _filename = filename;


            // Company C01 and file pic.png give the path api/Enterprise/C01/GetMediaFile, with
            // pic.png under id.
            _path = String.Format(PATH_PATT, _companyCode);
        }

        protected override NameValueCollection GetParameters() {
            var parameters = new NameValueCollection();
            parameters.Add("id", _filename);

            return parameters;
        }
    }
}
