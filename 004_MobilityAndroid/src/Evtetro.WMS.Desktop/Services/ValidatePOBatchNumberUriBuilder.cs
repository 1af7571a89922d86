/*
 * Builds the request that checks one batch number for a company, sending both values as query
 * parameters.
 */
using System;
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public class ValidatePOBatchNumberUriBuilder : UriBuilderBase
    {
        private const String PATH = "api/POOrder/ValidatePOBatch";
        private readonly String _companyCode;
        private readonly String _batchNumber;

        /// <summary>
        /// Both strings are checked for blankness before anything is stored, unlike the lookup
        /// builders, which accept a null filter.
        /// </summary>
        public ValidatePOBatchNumberUriBuilder(String webAddres, String companyCode, String batchNumber)
            : base(webAddres)
        {
            Evtetro.WMS.Desktop.Utilities.Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Evtetro.WMS.Desktop.Utilities.Assert.True(!string.IsNullOrWhiteSpace(batchNumber), "");

            _companyCode = companyCode;
            _batchNumber = batchNumber;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var parameters = new NameValueCollection();
            // Here the company code goes under "companyCode2", while the batch list request uses
            // "companyCode1".
            parameters.Add("batchNo", _batchNumber);
            parameters.Add("companyCode2", _companyCode);

            return parameters;
        }
    }
}
