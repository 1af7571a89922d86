/*
 * Plain property bag holding a customer code and three warehouse strings, with no behavior,
 * defaults or checks.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    /// <summary>
    /// Warehouses available during consignment transfers
    /// </summary>
    public class ConsignmentWhse
    {
        public string CustomerCode { get; set; }

        public string WarehouseInTransit { get; set; }

        public string WarehouseConsignment { get; set; }

        public string WarehouseScanned { get; set; }
    }
}
