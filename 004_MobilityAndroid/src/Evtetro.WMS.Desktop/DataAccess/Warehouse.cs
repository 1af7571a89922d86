/*
 * Holds one warehouse record with address, company, update-stamp and bin settings, and implements
 * IBusinessStringEntity. Two read-side values are derived from stored fields: Description falls
 * back to Name, and DisplayDescription joins ERPCode, a multi-bin marker and Description. ToString
 * writes out every public property by reflection and caches the property list after its first
 * call.
 */
using System;
using System.Text;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class Warehouse : IBusinessStringEntity
    {
        private string _description = null;
        private System.Reflection.PropertyInfo[] _PropertyInfos = null;

        public Warehouse() { }

        public string ID { get; set; }

        public string ERPCode { get; set; }

        public string Name { get; set; }

        public string Description {
            get {
                // A null description reads back as Name, so assigning null restores the fallback;
                // an empty string is kept as is.
                return _description ?? Name;
            }
            set {
                _description = value;
            }
        }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string Address3 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }

        public string CountryCode { get; set; }

        public string TelephoneNo { get; set; }

        public string TelephoneExt { get; set; }

        public string ContactName { get; set; }

        public string PostToGLSubAcct { get; set; }

        public string CompanyCode { get; set; }

        public string CompanyERPCode { get; set; }

        public DateTime DateUpdated { get; set; }

        public double TimeUpdated { get; set; }

        public bool IsEnable { get; set; }

        public bool IsMultiBin { get; set; }

        public string POBinLocation { get; set; }

        public string SOBinLocation { get; set; }

        public string DisplayDescription 
        {
            // Example: ERPCode "001", IsMultiBin true and Description "Main" give "001 | (MB)
            // Main"; with IsMultiBin false the marker and its trailing space are dropped.
            get => $"{ERPCode} | {(IsMultiBin ? "(MB) " : "")}{Description}";
        }

        /// <summary>
        /// Lists all syncing fields.  As new properties are created, they will auto list in debugging.
        /// Also, good documentation showing what is syncing.
        /// </summary>
        /// <returns>string representation of a single warehouse table.</returns>
        public override string ToString() {
            if (_PropertyInfos == null) {
                // The cache is per instance, not per type, so each new Warehouse runs
                // GetProperties on its first ToString.
                _PropertyInfos = GetType().GetProperties();
            }

            StringBuilder sb = new StringBuilder();
            foreach (var info in _PropertyInfos) {
                // Null values print as "(null)" instead of throwing; Description prints its Name
                // fallback because the getter runs.
                var value = info.GetValue(this, null) ?? "(null)";
                sb.Append("  " + info.Name + ": " + value.ToString() + "  ");
            }
            return sb.ToString();
        }
    }
}
