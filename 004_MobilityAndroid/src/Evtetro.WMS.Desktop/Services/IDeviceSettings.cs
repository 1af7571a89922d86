using Evtetro.WMS.Desktop.DataAccess;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// Service for verifying if the server can be connected to
    /// </summary>
	public delegate void CheckForServerEvent(object o, CheckForServerEventArgs e);

	/// <summary>
	/// Settings specific to the device
	/// </summary>
	public interface IDeviceSettings
	{
        /// <summary>
        /// Gets or sets the current company.
        /// </summary>
        /// <value>The current company.</value>
		Company CurrentCompany { get; set; }

        /// <summary>
        /// Gets or sets the current warehouse.
        /// </summary>
        /// <value>The current warehouse.</value>
		Warehouse CurrentWarehouse { get; set; }

        /// <summary>
        /// Gets or sets the current user.
        /// </summary>
        /// <value>The current user.</value>
		WMSUser CurrentUser { get; set; }
	}
}
