using System;
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// The definition setup.
    /// </summary>
    public class DefSetup : IBusinessEntity
    {

        /// <summary>
        /// Backing field for WebAddress; it stays null until a value is assigned.
        /// </summary>
        private String webAddress;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefSetup"/> class.
        /// </summary>
        public DefSetup() { }

        /// <summary>
        /// The SQLite library fills in ID on insert, so a new instance reads 0 until it has been
        /// saved.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        /// <summary>
        /// Unlike the documented fields, this has no default and reads null until assigned.
        /// </summary>
        public String Warehouse { get; set; }

        /// <summary>
        /// Gets or sets the web address.
        /// </summary>
        public String WebAddress
        {
            get { return webAddress; }
            // Whatever is assigned, including null or an empty string, is stored and read back
            // unchanged.
            set
            {
                webAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        public String Port { get; set; }

        /// <summary>
        /// Gets or sets the last user identifier.
        /// </summary>
        public String LastUserID { get; set; }

        /// <summary>
        /// Gets or sets the last sales order refresh.
        /// </summary>
        public DateTime LastSalesOrderRefresh { get; set; }
        /// <summary>
        /// Gets or sets the last customer names refresh.
        /// </summary>
        public DateTime LastCustomerNamesRefresh { get; set; }
        /// <summary>
        /// Gets or sets the last item refresh.
        /// </summary>
        public DateTime LastItemRefresh { get; set; }

        /// <summary>
        /// Gets or sets the name of the company.
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// Gets or sets the company code.
        /// </summary>
        public string CompanyCode { get; set; }
        /// <summary>
        /// Gets or sets the warehouse desc.
        /// </summary>
        public string WarehouseDesc { get; set; }

        /// <summary>
        /// Gets or sets the last synchronize date time.
        /// </summary>
        public DateTime LastSyncDateTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether WebServer is connected.
        /// </summary>
        public bool WebServerConnected { get; set; }

        /// <summary>
        /// Gets or sets the sales order sort by.
        /// </summary>
        public int SalesOrderSortBy { get; set; }

        /// <summary>
        /// Gets or sets the credit card website.
        /// </summary>
        public string CreditCardWebsite { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [demo mode].
        /// </summary>
        public bool DemoMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use bluetooth scanner].
        /// </summary>
        public bool UseBluetoothScanner { get; set; }

        /// <summary>
        /// Gets or sets the bluetooth device address.
        /// </summary>
        public string BluetoothDeviceAddress { get; set; }

        /// <summary>
        /// Gets or sets the name of the bluetooth device.
        /// </summary>
        public string BluetoothDeviceName { get; set; }

        /// <summary>
        /// Gets or sets the name of the sync file.
        /// </summary>
        public string SyncFileName { get; set; }
        /// <summary>
        /// Gets or sets the sync file request time.
        /// </summary>
        public DateTime SyncFileRequestTime { get; set; }

        /// <summary>
        /// A bool column that reads false unless set, so a row saved without it does not count as a
        /// reload.
        /// </summary>
        public bool SyncFileIsReload { get; set; }

    }


    /// <summary>
    /// Unlike the other model classes here, this carries no SQLite attributes and no entity
    /// interface, and its ID is a string rather than an auto-increment int.
    /// </summary>
    public class FileNames
    {
        public string ID { get; set; }
        public string CompanyCode { get; set; }

        public string FileName { get; set; }
    }
}
