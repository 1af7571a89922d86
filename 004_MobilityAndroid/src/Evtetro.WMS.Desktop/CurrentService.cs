/*
 * Implements ICurrentService on top of the static DeviceSettings. The user, warehouse and company
 * pass straight through to it, so setting them here changes what other DeviceSettings readers see.
 * The WMS setup and the print configuration are stored as JSON files in the personal folder
 * through the private Save and Load helpers. SessionId and SyncHistory are the only state the
 * instance keeps itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Native;
using Evtetro.WMS.Sync.Model;
using WMSSetup = Evtetro.WMS.Desktop.DataAccess.WMSSetup;
using WMSUser = Evtetro.WMS.Desktop.DataAccess.WMSUser;
using Warehouse = Evtetro.WMS.Desktop.DataAccess.Warehouse;
using Company = Evtetro.WMS.Desktop.DataAccess.Company;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// The session context for the shared services: the user, company and warehouse of DeviceSettings,
    /// with the setup and print configuration kept as files in the app's personal folder.
    /// </summary>
    public class CurrentService : ICurrentService
    {
        private const string SetupFile = "WMSSetup.json";
        private const string PrintConfigFile = "PrintConfig.json";

        public WMSUser CurrentUser
        {
            get => DeviceSettings.CurrentUser;
            set => DeviceSettings.CurrentUser = value;
        }

        public Warehouse CurrentWarehouse
        {
            get => DeviceSettings.CurrentWarehouse;
            set => DeviceSettings.CurrentWarehouse = value;
        }

        public Company CurrentCompany
        {
            get => DeviceSettings.CurrentCompany;
            set => DeviceSettings.CurrentCompany = value;
        }

        /// <summary>
        /// Read-only here; the code changes when CurrentCompany changes.
        /// </summary>
        public string CurrentCompanyCode => DeviceSettings.CurrentCompanyCode;

        public string SessionId { get; set; }

        public string ConnectItVersion => DesktopClient.GetStringSetting("ConnectIt");

        public double ConnectIT => DesktopClient.ConnectItVersion();

        public string WebAddress => $"https://{DeviceSettings.DefaultSetup.WebAddress}:{DeviceSettings.DefaultSetup.Port}";

        public bool HasModKey(string key)
        {
            return DeviceSettings.HasModKey(key);
        }

        /// <summary>
        /// Kept in memory by this instance only; it is not saved with the other files.
        /// </summary>
        public List<Record100SyncRequest> SyncHistory { get; set; } = new List<Record100SyncRequest>();

        /// <summary>
        /// With no setup loaded, a new empty list is returned on each call, so items added to it
        /// are lost.
        /// </summary>
        public List<Company> Companies => DeviceSettings.Setup?.Companies ?? new List<Company>();

        public void SaveWmsSetup(WMSSetup setup)
        {
            Save(SetupFile, setup);
        }

        public WMSSetup LoadWmsSetup()
        {
            return Load<WMSSetup>(SetupFile);
        }

        public void SavePrintConfig(Lookup<PrintConfig> printConfig)
        {
            Save(PrintConfigFile, printConfig);
        }

        public Lookup<PrintConfig> LoadPrintConfig()
        {
            return Load<Lookup<PrintConfig>>(PrintConfigFile);
        }

        private static string PersonalFile(string name)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);
        }

        private static void Save(string name, object value)
        {
            // Overwrites the file with unindented JSON.
            File.WriteAllText(PersonalFile(name), JsonConvert.SerializeObject(value));
        }

        private static T Load<T>(string name) where T : class
        {
            var file = PersonalFile(name);
            // A missing file gives null, a file holding JSON null also gives null, and malformed
            // JSON throws.
            return File.Exists(file) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(file)) : null;
        }
    }
}
