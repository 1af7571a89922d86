/*
 * Holds the setup data for a WMS customer: companies, users, warehouses, devices, modifications
 * and settings, plus flags and version strings. The constructor creates empty Users and Devices
 * lists and turns offline mode on, while the other lists stay null until assigned. IsEmpty and
 * SageVersionDouble are worked out on each read, and ToString walks the public properties by
 * reflection to build a multi-line dump.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evtetro.WMS.Desktop.DataAccess;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class WMSSetup
    {
        /// <summary>
        /// Filled on the first ToString call and reused afterwards, so the reflection lookup runs
        /// once per instance.
        /// </summary>
        private System.Reflection.PropertyInfo[] _PropertyInfos;

        public WMSSetup()
        {
            Users = new List<WMSUser>();
            UseOfflineMode = true;
            Devices = new List<PortalDevice>();
        }

        public List<Company> Companies { get; set; }
        public List<WMSUser> Users { get; set; }
        public List<Warehouse> Warehouses { get; set; }
        public int CustomerId { get; set; }
        public virtual string CustomerCode { get; set; }
        public List<Modification> Modifications { get; set; }
        public List<IMSetting> IMSettings { get; set; }
        public List<BatchNumber> BatchLookups { get; set; }
        public string ErrorDescription { get; set; }

        public bool IsEmpty
        {
            // Reads Users, so Users must not be null; a new setup counts as empty because the
            // constructor starts Users as an empty list.
            get { return Users.Count == 0; }
        }

        public string MessageForUser { get; set; }

        public virtual bool UseOfflineMode { get; set; }
        public bool EnableLogging { get; set; }
        public bool EnableSync100 { get; set; }
        public List<PortalDevice> Devices { get; set; }

        public bool IsEnterprise { get; set; }
        public string SageVersion { get; set; }
        public string ConnectItVersion { get; set; }

        public double SageVersionDouble
        {
            get
            {
                // A missing version reads as 0.
                if (SageVersion.IsNullOrEmpty())
                    return 0;
                var newVersion = SageVersion;
                // The search starts at index 2, so a dot within the first two characters is passed
                // over and the cut is made at a later dot.
                var versionIndex = newVersion.IndexOf(".", 2, StringComparison.InvariantCultureIgnoreCase);
                if (versionIndex > 0)
                    newVersion = newVersion.Substring(0, versionIndex - 1);
                return newVersion.NullToZeroDouble();
            }
        }

        public override string ToString()
        {
            if (_PropertyInfos == null)
                _PropertyInfos = this.GetType().GetProperties();
            StringBuilder sb = new StringBuilder();

            foreach (var info in _PropertyInfos)
            {
                // Every property getter runs here, including IsEmpty and SageVersionDouble; a null
                // value is shown as (null) in the default branch.
                var value = info.GetValue(this, null) ?? "(null)";
                string sInfoName = info.Name;
                // Collection properties get their own header line, followed by each element's
                // ToString padded with two spaces and all on one line; every other property goes
                // to the default branch as Name: value.
                switch (sInfoName)
                {
                    case "Companies":
                        sb.AppendLine("Companies:");
                        // A null list still writes its header but no elements.
                        if (Companies != null)
                            foreach (var company in Companies)
                            {
                                sb.Append("  " + company.ToString() + "  ");
                            }
                        break;
                    case "Devices":
                        sb.AppendLine("Devices:");
                        if (Devices != null)
                            foreach (var item in Devices)
                            {
                                sb.Append("  " + item.ToString() + "  ");
                            }
                        break;
                    case "Users":
                        sb.AppendLine("WMSUsers:");
                        if (Users != null)
                            foreach (var item in Users)
                            {
                                sb.Append("  " + item.ToString() + "  ");
                            }
                        break;
                    case "Warehouses":
                        sb.AppendLine("Warehouses:");
                        if (Warehouses != null)
                            foreach (var item in Warehouses)
                            {
                                sb.Append("  " + item.ToString() + "  ");
                            }
                        break;
                    case "Modifications":
                        sb.AppendLine("Modifications:");
                        if (Modifications != null)
                            foreach (var item in Modifications)
                            {
                                sb.Append("  " + item.ToString() + "  ");
                            }
                        break;
                    case "IMSettings":
                        sb.AppendLine("IMSettings:");
                        if (IMSettings != null)
                            foreach (var item in IMSettings)
                            {
                                sb.Append("  " + item.ToString() + "  ");
                            }
                        break;
                    default:
                        // Derived properties appear here with their values at the time of the
                        // call.
                        sb.AppendLine(info.Name + ": " + value.ToString() + "  ");
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
