/*
 * Settings row for one warehouse, with label IDs for inventory, PO, shipping, SO and BOM printing.
 * It also holds login and negative-quantity options as strings rather than bools, so the values
 * they accept are decided by the code that reads them.
 */
using RestSharp;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class WarehouseOptions : IBusinessStringEntity
    {
        public string ID { get; set; }

        public string CompanyCode { get; set; }

        public string WarehouseDesc { get; set; }
        
        public string InventoryLabelID { get; set; }

        public string POLabelID { get; set; }

        public string ShippingLabelID { get; set; }

        public string SOLabelID { get; set; }

        // Options
        public string AllowLogin { get; set; }

        public string AllowNegativeQty { get; set; }

        public string BOMLabelID { get; set; }
    }
}
