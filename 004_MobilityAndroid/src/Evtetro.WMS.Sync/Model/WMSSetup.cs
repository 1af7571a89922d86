/*
 * Bundles setup data for a customer: companies, users, warehouses, devices, modifications, pallet
 * and BOM setup, plus error and user messages and switches such as offline mode and logging.
 */
using System.Collections.Generic;
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class WMSSetup
    {
        /// <summary>
        /// Users, Devices, Warehouses and Modifications start as empty lists and offline mode
        /// starts on; Companies starts null.
        /// </summary>
        public WMSSetup()
        {
            Users = new List<WMSUser>();
            Devices = new List<PortalDevice>();
            Warehouses = new List<Warehouse>();
            Modifications = new List<Modification>();
            UseOfflineMode = true;
        }


        public List<Company> Companies { get; set; }
        public List<WMSUser> Users { get; set; }
        public List<Warehouse> Warehouses { get; set; }
        public int CustomerId { get; set; }


        public virtual string CustomerCode { get; set; }
        public List<Modification> Modifications { get; set; }
        public List<PortalDevice> Devices { get; set; }
        public string ErrorDescription { get; set; }

        public virtual PalletSetup PalletSetup { get; set; }
        public virtual BOMSetup BOMSetup { get; set; }
        /// <summary>
        /// True when Users holds no entries; this throws if Users has been set to null.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return Users.Count == 0;
            }

        }


        public string MessageForUser { get; set; }
        public virtual bool UseOfflineMode { get; set; }

        public bool EnableSync100 { get; set; }
        public bool EnableLogging { get; set; }
    }
}
