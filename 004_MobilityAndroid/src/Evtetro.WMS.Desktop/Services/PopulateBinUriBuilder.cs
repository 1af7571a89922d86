/*
 * Builds the request address for the populate utility transaction that links an alias item to an
 * item code. The company code goes into the path, and the alias, item, user, device and optional
 * description go into the query.
 */
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    public class PopulateAliasItemTransactionUrlBuilder : UriBuilderBase
    {
        #region Private Members

        private const string PATH_PATT = "api/Populate/{0}/PopulateUtilTransaction";
        private readonly string _companyCode;
        private readonly string _itemCode;
        private readonly string _userId;
        private readonly string _aliasItem;
        private readonly string _description;

        #endregion

        #region Constructors

        public PopulateAliasItemTransactionUrlBuilder(string webAddres, string companyCode, string userId, string itemCode, string aliasItem, string description)
            : base(webAddres)
        {
            // The company, item, user and alias must be non-blank. The description is not checked
            // and may be null.
            Assert.True(!string.IsNullOrWhiteSpace(companyCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(itemCode), "");
            Assert.True(!string.IsNullOrWhiteSpace(userId), "");
            Assert.True(!string.IsNullOrWhiteSpace(aliasItem), "");
            _companyCode = companyCode;
            _itemCode = itemCode;
            _userId = userId;
            _aliasItem = aliasItem;
            // Normalised through NullToEmptyString before it is stored, so that GetParameters can
            // decide with IsNullOrEmpty whether to send it.
            _description = description.NullToEmptyString();
            // For company code ABC the path becomes api/Populate/ABC/PopulateUtilTransaction.
            _path = string.Format(PATH_PATT, _companyCode);
        }

        #endregion

        #region Initialization

        protected override NameValueCollection GetParameters()
        {
            // An empty description drops the description key entirely instead of sending it blank.
            // DeviceSettings.DeviceId is read each time the parameters are built.
            if (!string.IsNullOrEmpty(_description))
            {
                return new NameValueCollection
                {
                    { "aliasItem", _aliasItem },
                    { "itemCode", _itemCode },
                    { "masUserID", _userId },
                    { "deviceId", DeviceSettings.DeviceId },
                    { "description", _description }
                };
            }
            else
            {
                return new NameValueCollection
                {
                    { "aliasItem", _aliasItem },
                    { "itemCode", _itemCode },
                    { "masUserID", _userId },
                    { "deviceId", DeviceSettings.DeviceId }
                };
            }
        }

        #endregion
    }
}
