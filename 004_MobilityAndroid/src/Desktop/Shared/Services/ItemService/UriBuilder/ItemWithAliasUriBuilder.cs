/*
 * Builds the request address for the items, with their aliases, of a sales order. The company code
 * goes into the path, and the sales order number and transaction code become query parameters,
 * which the base class reads through the GetParameters override.
 */
using System;
using System.Collections.Specialized;

using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Utilities;

namespace Desktop.Shared.Services.ItemService.UriBuilder
{
    /// <summary>
    /// api/Utilities/{company}/GetItemsWithAlias: the items (with their aliases) of a sales order for a transaction.
    /// </summary>
    public class ItemWithAliasUriBuilder : UriBuilderBase
    {
        const string PATH_PATT = "api/Utilities/{0}/GetItemsWithAlias";

        readonly string _salesOrderNo;
        readonly int _tranCode;

        public ItemWithAliasUriBuilder(string webAddress, string companyCode, string salesOrderNo, int tranCode)
            : base(webAddress)
        {
            // The company code is required because it forms a path segment.
            Assert.True(!String.IsNullOrWhiteSpace(companyCode));

            _salesOrderNo = salesOrderNo;
            _tranCode = tranCode;

            // For example, company code ABC gives the path api/Utilities/ABC/GetItemsWithAlias.
            _path = String.Format(PATH_PATT, companyCode);
        }

        protected override NameValueCollection GetParameters()
        {
            var parameters = new NameValueCollection();
            parameters.Add("salesOrderNo", _salesOrderNo);
            // The transaction code is formatted with the base class's Culture, not the device
            // locale.
            parameters.Add("tranCode", _tranCode.ToString(Culture));

            return parameters;
        }
    }
}
