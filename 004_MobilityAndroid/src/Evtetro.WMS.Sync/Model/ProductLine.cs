/*
 * Holds a product line's codes, its units of measure with their conversion factors, GL account
 * keys, tax classes and flags, plus the last-update date and time.
 */
using System;

namespace Evtetro.WMS.Sync.Model
{
	public class ProductLine: BusinessStringEntityBase
	{
		public ProductLine ()
		{
		}
		public string ProductLineCode{ get; set; }
		public string ProductLineDesc{ get; set; }
		public DateTime DateUpdated{ get; set; }
		public double TimeUpdated{ get; set; }
		public string ProductType{ get; set; }
		public string Valuation{ get; set; }
		public string PriceCode{ get; set; }
		public string StandardUnitOfMeasure{ get; set; }
		public string PurchaseUnitOfMeasure{ get; set; }
		public string SalesUnitOfMeasure{ get; set; }
		public decimal SalesUMConvFctr{ get; set; }
		public decimal PurchaseUMConvFctr{ get; set; }
		public string InventoryAcctKey{ get; set; }
		public string CostOfGoodsSoldAcctKey{ get; set; }
		public string ReturnsAcctKey{ get; set; }
		public string PurchaseAcctKey{ get; set; }
		public string SalesIncomeAcctKey{ get; set; }
		public string TaxClass{ get; set; }
		public string PurchasesTaxClass{ get; set; }
		/// <summary>
		/// ExplodeKitItems is text, not a bool like MultiBinDisabled, so callers compare its string
		/// value.
		/// </summary>
		public string ExplodeKitItems{ get; set; }
		public bool MultiBinDisabled{ get; set; }
	}

}
