/*
 * Builds the request that submits transfers for one user and company, and chooses between two
 * endpoints based on a device setting.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;
namespace Evtetro.WMS.Desktop.Services
{
    public class TransfersProceedUriBuilder : UriBuilderBase
    {
        private const string PATH = "api/IMTrx/ProceedIMTrxTran";

        private readonly string _companyCode;
        private readonly string _userid;

        public TransfersProceedUriBuilder(string webAddress, string companyCode, string userid) : base(webAddress)
        {
            Assert.True(!string.IsNullOrWhiteSpace(companyCode));
            Assert.True(!string.IsNullOrEmpty(userid));

            _companyCode = companyCode;
            _userid = userid;
            
            // The path is fixed once, here, from DeviceSettings.HasSkyLine2. When that setting is
            // true the Skyline2ProceedIMTrxTran route is used; otherwise PATH is used. A later
            // change to the setting does not affect a builder that already exists.
            if (DeviceSettings.HasSkyLine2)
            {
                _path = "api/IMTrx/Skyline2ProceedIMTrxTran";
            }
            else
            {
                _path = PATH;
            }
        }

        /// <summary>
        /// Only the user id and the company code are sent, under the keys userId and companyCode.
        /// </summary>
        protected override NameValueCollection GetParameters()
        {
            return new NameValueCollection()
            {
                { "userId", _userid },
                { "companyCode", _companyCode }
            };
        }
    }
}
