/*
 * Stores one user row keyed by a string ID, with credentials, default codes, a profile ID, a row
 * ID and a delete flag. The attached profile and modifications stay off the table and must be set
 * after loading.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Evtetro.WMS.Sync.Helpers;


namespace Evtetro.WMS.Sync.Model
{
    public class WMSUser : IBusinessStringEntity
    {
        public WMSUser()
        {

        }
        [PrimaryKeyAttribute]
        public string ID { get; set; }
        public new string ERPCode
        {
            get; set;
        }
        public string Name { get; set; }
        public string Password { get; set; }
        public string CompanyCode { get; set; }
        public bool Active { get; set; }
        public string DefaultCompanyERPCode { get; set; }
        public string DefaultWarehouseERPCode { get; set; }
        public int ProfileId { get; set; }

        public long RowID { get; set;}
        public bool IsDeleteRow { get; set; }

        private bool _loggedIn;
        private WMSProfile _wmsProfile;
        private List<Modification> _mods;

        [IgnoreAttribute]
        public WMSProfile WMSProfile
        {
            get { return _wmsProfile; }
            set { _wmsProfile = value; }
        }

        /// <summary>
        /// Kept off the table, unlike Password, so it exists only in memory.
        /// </summary>
        [IgnoreAttribute]
        public string PasswordText { get; set; }

        [IgnoreAttribute]
        public List<Modification> CompanyModifications
        {
            get { return _mods; }
            set { _mods = value; }
        }

        /// <summary>
        /// LoggedIn and Validated have no IgnoreAttribute, so SQLite-net maps both as columns.
        /// </summary>
        public bool LoggedIn
        {
            get
            {
                return _loggedIn;
            }
            set
            {
                if (_loggedIn != value)
                {
                    _loggedIn = value;
                }
            }
        }

        /// <summary>
        /// Returns empty when no profile is attached or the profile has no warehouses. Otherwise it
        /// keeps the warehouses whose CompanyERPCode equals companyCode and joins each ERPCode,
        /// passed through PadSingleQuotes, with commas. For example, W1 and W2 give two padded
        /// codes separated by one comma, and no match gives empty.
        /// </summary>
        public string ProfileWarehouseList(string companyCode)
        {
            string returnValue = string.Empty;
            if (_wmsProfile != null && _wmsProfile.Warehouses.Any())
            {
                returnValue = string.Join(",", _wmsProfile.Warehouses.Where(p => p.CompanyERPCode == companyCode).Select(w => w.ERPCode.PadSingleQuotes()));
            }

            return returnValue;
        }

        public bool Validated { get; set; }
    }
}
