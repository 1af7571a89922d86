/*
 * Builds the request that validates one purchase order number for a company and identifies the
 * current user by ERP code.
 */
using System;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public class ValidatePurchaseOrderUriBuilder : UriBuilderBase
    {
        private const String PATH = "api/POOrder/ValidatePurchaseOrder";
        private readonly String _companyCode;
        private readonly String _purchaseOrderNo;

        public ValidatePurchaseOrderUriBuilder(String webAddres, String companyCode, String purchaseOrderNo)
            : base(webAddres)
        {
            Evtetro.WMS.Desktop.Utilities.Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Evtetro.WMS.Desktop.Utilities.Assert.True(!string.IsNullOrWhiteSpace(purchaseOrderNo), "");

            _companyCode = companyCode;
            _purchaseOrderNo = purchaseOrderNo;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var parameters = new NameValueCollection();
            parameters.Add("purchaseOrderNo", _purchaseOrderNo);
            parameters.Add("companyCode", _companyCode);
            // Read each time the parameters are built, not at construction, so the user active at
            // that moment is sent. The enterprise mode flag, by contrast, is fixed when its
            // builder is constructed.
            parameters.Add("masUserID", DeviceSettings.CurrentUser.ERPCode);

            return parameters;
        }
    }
}
