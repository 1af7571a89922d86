/*
 * Holds one cost code with its billing rate, unit cost, unit of measure, GL account text and cost
 * type.
 */
namespace Evtetro.WMS.Sync.Model
{
	public class CostCodes: BusinessStringEntityBase
	{
		public CostCodes ()
		{
		}
		public string CostCode{ get; set; }
		public decimal BillingRate{ get; set; }
		public decimal UnitCost{ get; set; }
		public string UnitOfMeasure{ get; set; }
		public string GLCostAcct{ get; set; }
		public string CostType{ get; set; }
	}
}
