/*
 * Builds the batch validation address used by IMRcptService.ValidateTrxBatchNumberAsync. The path
 * is fixed, so both values travel as parameters, "batchNo" first and then "companyCode". The
 * company code and the batch number must both be non-blank.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// ValidateTrxBatchNumberUriBuilder
    /// </summary>
    public class ValidateTrxBatchNumberUriBuilder : UriBuilderBase
    {
        const string PATH = "api/IMRcptItem/ValidateIMBatch";
        readonly string _companyCode;
        readonly string _batchNumber;

        public ValidateTrxBatchNumberUriBuilder(string webAddres, string companyCode, string batchNumber)
            : base(webAddres)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrWhiteSpace(batchNumber));

            _companyCode = companyCode;
            _batchNumber = batchNumber;
            _path = PATH;
        }

        protected override NameValueCollection GetParameters()
        {
            var pairs = new NameValueCollection();
            pairs.Add("batchNo", _batchNumber);
            pairs.Add("companyCode", _companyCode);

            return pairs;
        }
    }
}
