/*
 * What the server returns about a sales order for picking: the order and its warehouse and batch,
 * whether another user has it in use, the credit hold state, whether a pallet is needed, and its
 * items with aliases.
 */
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class SOInfoSet
    {
        public virtual SalesOrder SalesOrder { get; set; }
        public string SOWarehouseCode { get; set; }
        public string BatchNo { get; set; }
        public string ShipperId { get; set; }
        public bool UsedByDiffUser { get; set; }
        public string InUseUser { get; set; }
        public string CustomerCreditHold { get; set; }
        public bool RequiresPallet { get; set; }
        public List<ItemWithAlias> ItemsWithAliases { get; set; }
    }
}
