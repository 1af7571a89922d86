/*
 * Builds the request for one company's list of purchase order batch numbers, with the company code
 * as its only query parameter.
 */
using System;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public class PurchaseOrderBatchNumberListUriBuilder : UriBuilderBase
    {
        private const String PATH = "api/POOrder/POBatchLookup";
        private readonly String _companyCode;

        public PurchaseOrderBatchNumberListUriBuilder(String webAddres, String companyCode)
            : base(webAddres)
        {
            Evtetro.WMS.Desktop.Utilities.Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");

            _companyCode = companyCode;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var parameters = new NameValueCollection();
            // The company code goes to the server under the key "companyCode1", not "companyCode".
            parameters.Add("companyCode1", _companyCode);
            return parameters;
        }
    }
}
