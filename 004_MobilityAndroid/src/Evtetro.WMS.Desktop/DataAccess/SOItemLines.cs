/*
 * A sales order line treated as an item model. It inherits the item fields from CurrentItemModel
 * and adds the line key, kit links, warehouse and bin, the ordered, shipped, back-ordered,
 * allocated and available quantities, and the allocations shipped against the line.
 */
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class SOItemLines : CurrentItemModel
    {
        public string LineKey { get; set; }
        public string SalesKitLineKey { get; set; }
        public bool KitParentItem { get; set; }
        public string WarehouseCode { get; set; }
        public virtual string WhseBinLocation { get; set; }
        public decimal QuantityOrdered { get; set; }
        public decimal QuantityShipped { get; set; }
        public decimal QuantityBackOrdered { get; set; }
        public decimal QuantityAllocated { get; set; }
        public decimal QuantityAvailable { get; set; }
        public virtual List<ShippedAllocation> ShippedAllocations { get; set; }
        public string CreateLevel { get; set; }
        public string ShippingInterface { get; set; }
        public decimal CasesScanned { get; set; }
        public virtual decimal D140_Cases { get; set; }
    }
}
