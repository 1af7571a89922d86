/*
 * Represents a WMS user with login details, company and warehouse defaults, a profile and company
 * modifications. ProfileWarehouseList turns the profile's warehouses for one company into a
 * comma-joined string, and ToString lists every public property by reflection with the password
 * fields masked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;


namespace Evtetro.WMS.Desktop.DataAccess
{
    public class WMSUser : IBusinessStringEntity
    {
        private bool _loggedIn;
        private WMSProfile _wmsProfile;
        private List<Modification> _mods;

        /// <summary>
        /// Cached on the first ToString call so that reflection runs once per instance.
        /// </summary>
        private PropertyInfo[] _PropertyInfos;
        public WMSUser()
        {
        }

        public string ID { get; set; }
        public string ERPCode { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string CompanyCode { get; set; }
        public bool Active { get; set; }
        public string DefaultCompanyERPCode { get; set; }
        public string DefaultWarehouseERPCode { get; set; }
        public int ProfileId { get; set; }
        public WMSProfile WMSProfile
        {
            get { return _wmsProfile; }
            set
            {
                _wmsProfile = value;
            }
        }
        public string PasswordText { get; set; }
        public List<Modification> CompanyModifications
        {
            get { return _mods; }
            set { _mods = value; }
        }
        public bool LoggedIn
        {
            get { return _loggedIn; }
            set
            {
                if (_loggedIn == value)
                    return;
                _loggedIn = value;
            }
        }

        public string ProfileWarehouseList(string companyCode)
        {
            string retVal = string.Empty;
            // Gives an empty string when there is no profile, no profile warehouses, or no
            // warehouse matching the company code, because joining nothing yields an empty string.
            if (_wmsProfile != null && _wmsProfile.Warehouses.Any())
            {
                // Each matching warehouse's ERPCode goes through PadSingleQuotes, and the results
                // are joined with commas, so two matches give two entries with one comma between
                // them.
                retVal = string.Join(",", _wmsProfile.Warehouses.Where(p => p.CompanyERPCode == companyCode)
                    .Select(w => w.ERPCode.PadSingleQuotes()));
            }
            return retVal;
        }

        public virtual List<ScanEachState> TransactionScanEachState { get; set; }

        public override string ToString()
        {
            if (_PropertyInfos == null)
                _PropertyInfos = this.GetType().GetProperties();
            StringBuilder sb = new StringBuilder();

            foreach (var info in _PropertyInfos)
            {
                var value = info.GetValue(this, null) ?? "(null)";
                // The profile is written through its own ToString with no name label, and Password
                // and PasswordText print as a fixed eight asterisks that show neither the value
                // nor its length.
                if (info.Name == "WMSProfile")
                    sb.AppendLine(value.ToString());
                else if (info.Name == "Password" || info.Name == "PasswordText")
                    sb.AppendLine(info.Name + ": " + "********");
                else
                    sb.AppendLine(info.Name + ": " + value.ToString());
            }
            return sb.ToString();
        }
    }
}
