using System.Collections.Generic;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Sync.Model;
using Xamarin.Forms;
using WMSSetup = Evtetro.WMS.Desktop.DataAccess.WMSSetup;
using WMSUser = Evtetro.WMS.Desktop.DataAccess.WMSUser;
using Warehouse = Evtetro.WMS.Desktop.DataAccess.Warehouse;
using Company = Evtetro.WMS.Desktop.DataAccess.Company;

namespace Evtetro.WMS.Native
{
    /// <summary>
    /// Service for getting context of the current session
    /// </summary>
	public interface ICurrentService
	{

		/// <summary>
		/// Gets or sets the current user.
		/// </summary>
		/// <value>The current user.</value>
		WMSUser CurrentUser
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the current warehouse.
		/// </summary>
		/// <value>The current warehouse.</value>
		Warehouse CurrentWarehouse
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the current company.
		/// </summary>
		/// <value>The current company.</value>
		Company CurrentCompany
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the current companycode or an empty string when company is null
		/// </summary>
		string CurrentCompanyCode
		{
			get;
		}

		/// <summary>
		/// mobility for wms session id
		/// </summary>
		string SessionId
        {
            get;
            set;
        }

		/// <summary>
		/// The Connect IT version provided by the server
		/// </summary>
		string ConnectItVersion
		{
			get;
		}

        /// <summary>
        /// The Connect IT version provided by the server
        /// </summary>
        double ConnectIT
        {
            // Read-only to callers, like ConnectItVersion.
            get;
        }

		/// <summary>
		/// Gets the web address.
		/// </summary>
		/// <value>The web address</value>
		string WebAddress
		{
			get;
        }

        /// <summary>
        /// Gets offline mod key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        bool HasModKey(string key);

        /// <summary>
        /// Gets or sets synchronization history.
        /// </summary>
        List<Record100SyncRequest> SyncHistory
        {
            get;
            set;
        }

        /// <summary>
        /// Gets list of Evtetro Companies
        /// </summary>
        List<Company> Companies
        {
            get;
        }

        /// <summary>
        /// Save information retrieved from /Wms/GetWmsSetupAsync
        /// </summary>
        /// <param name="setup"></param>
        void SaveWmsSetup(WMSSetup setup);

        /// <summary>
        /// Load information retrieved from /Wms/GetWmsSetupAsync
        /// </summary>
        /// <returns></returns>
        WMSSetup LoadWmsSetup();

        /// <summary>
        /// Save Printer Config from /Printers/GetPrinterConfigAsync
        /// </summary>
        /// <param name="printConfig"></param>
        void SavePrintConfig(Lookup<PrintConfig> printConfig);

        /// <summary>
        /// Load Printer Config.
        /// </summary>
        /// <returns></returns>
        Lookup<PrintConfig> LoadPrintConfig();
    }
}
