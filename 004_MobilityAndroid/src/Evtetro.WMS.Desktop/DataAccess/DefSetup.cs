/*
 * Holds one device's local setup: the warehouse and company it works for, the web server address
 * and port, the last user, and the times of the last data refreshes and sync.
 */
using System;


namespace Evtetro.WMS.Desktop.DataAccess {
    /// <summary>
    /// Uses an int ID, unlike the string-keyed entities. The DateTime fields are not nullable, so
    /// an unset refresh time reads as DateTime.MinValue.
    /// </summary>
    public class DefSetup : IBusinessEntity {
        public DefSetup() { }

        public int ID { get; set; }
        public string Warehouse { get; set; }
        public string WebAddress { get; set; }
        public string Port { get; set; }
        public string LastUserID { get; set; }
        public DateTime LastSalesOrderRefresh { get; set; }
        public DateTime LastCustomerNamesRefresh { get; set; }
        public DateTime LastItemRefresh { get; set; }
        public string CompanyName { get; set; }
        public string CompanyCode { get; set; }
        public string WarehouseDesc { get; set; }
        public DateTime LastSyncDateTime { get; set; }
        public bool WebServerConnected { get; set; }
        public int SalesOrderSortBy { get; set; }
        public string CreditCardWebsite { get; set; }
        public bool DemoMode { get; set; }
    }
}
