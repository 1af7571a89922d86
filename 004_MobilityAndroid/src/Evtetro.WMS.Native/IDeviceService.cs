namespace Evtetro.WMS.Native
{
	/// <summary>
	/// Service that holds information about the device
	/// </summary>
	public interface IDeviceService
	{
        //
        //
        //============================================================

        /// <summary>
        /// Identifying key for IOS devices
        /// </summary>
        /// <value>The device identifier.</value>
        string DeviceId
		{
			// Read-only, like every member here except ConnectItVersion.
			get;
		}

		/// <summary>
		/// The device identifier no name.
		/// </summary>
		/// <value>An identifier key for the app</value>
		string DeviceIdNoName
		{
			get;
		}

        //
        //
        //============================================================

        /// <summary>
        /// 'Name' of device
        /// </summary>
        /// <value>The name of the device (THis is the same as the device name in the mobility for wms webpage).</value>
        string DeviceName
		{
			get;
		}

        //
        //
        //============================================================

        /// <summary>
        /// The 'Android' package name of the mobility for wms app
        /// </summary>
        /// <value>The name of the package.</value>
        string PackageName
		{
			get;
		}


        //
        //
        //============================================================

        /// <summary>
        /// The user-visible version string, eg. "1.2.3".
        /// </summary>
        /// <value>The name of the app version</value>
        string AppVersionName
		{
			get;
		}


        //
        //
        //============================================================


        /// <summary>
        /// Gets the app version code.
        /// </summary>
        /// <value>The app version code.</value>
        string AppVersionCode
		{
			// This is a string, so an ordinal text comparison puts "10" before "9"; parse it to a
			// number before comparing versions.
			get;
		}


        //
        //
        //============================================================


        /// <summary>
        /// Gets the os version.
        /// </summary>
        /// <value>The os version.</value>
        string OSVersion
		{
			get;
		}


        //
        //
        //============================================================


        /// <summary>
        /// Gets a value indicating whether this instance is pad.
        /// </summary>
        /// <value><c>true</c> if this instance is pad; otherwise, <c>false</c>.</value>
        bool IsPad
		{
			get;
		}

		/// <summary>
		/// Gets or sets the connect it version.
		/// </summary>
		/// <value>The connect it version.</value>
		string ConnectItVersion
		{
			// The only member with a setter, so callers can assign this value rather than only
			// read it.
			get;
			set;
		}

		/// <summary>
		/// Gets the architecture.
		/// </summary>
		string Architecture
		{
			get;
		}

		/// <summary>
		/// Gets the PLATFORM. (it is all caps)
		/// </summary>
		/// <value>The PLATFORM.</value>
		string PLATFORM
		{
			get;
		}

		/// <summary>
		/// Gets Authorization Token.
		/// </summary>
		/// <value>The Authorization Token.</value>
		string AuthorizationToken
		{
			// Read-only; the token cannot be replaced through this interface.
			get;
		}

		/// <summary>
		/// Determines whether the specified mod key is set.
		/// </summary>
		/// <param name="key">Key.</param>
		bool HasModKey(string key);

        /// <summary>
        /// Gets a value indicating whether the device is a Sage 2018 or newer.
        /// </summary>
        bool IsSage2018OrNewer
        {
            // These four OrNewer flags are separate properties; the interface does not link them,
            // so check the flag that matches the feature.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether the device is a Sage 2019 or newer.
        /// </summary>
        bool IsSage2019OrNewer
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether the device is a Sage 2020 or newer.
        /// </summary>
        bool IsSage2020OrNewer
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether the device is a Sage 2021 or newer.
        /// </summary>
        bool IsSage2021OrNewer
        {
            get;
        }

        /// <summary>
        /// Determines if this specified companyCode is Sage2020 expiration enabled.
        /// </summary>
        /// <returns><c>true</c> if is Sage2020 expiration enabled by facility; otherwise, <c>false</c>.</returns>
        /// <param name="companyCode">Company code.</param>
        bool IsSage2020ExpirationEnabled(string companyCode);
    }
}
