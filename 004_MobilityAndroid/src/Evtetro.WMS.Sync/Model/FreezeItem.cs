/*
 * Stores one frozen item row keyed by a string ID. It holds on-hand and counted quantities, units
 * of measure, image references, alias items and a row ID with a delete flag.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SQLite;
using Evtetro.WMS.Sync.Helpers;
using Xamarin.Forms.Internals;
using Newtonsoft.Json;

namespace Evtetro.WMS.Sync.Model
{
	public class FreezeItem: ISyncEntity, IBusinessStringEntity
	{ 
		[PrimaryKeyAttribute]
		public string ID { get; set; }
		public string ItemCode { get; set; }
		public string ItemCodeDesc { get; set; }
		public string WarehouseCode { get; set; }
		public string CompanyCode { get; set; }
		public string BinLocation { get; set; }
		public string LotSerialNo { get; set; }
		public string Valuation { get; set; }
		public string StandardUnitOfMeasure { get; set; }
		public decimal QuantityOnHand { get; set; }
		public decimal QuantityCounted { get; set; }
		public string PurchaseUnitOfMeasure { get; set; }
		public string ImageFile { get; set; }
		public string ImageUrl { get; set; }
		/// <summary>
		/// IgnoreAttribute keeps this list out of the table, and AliasItemList holds it as JSON
		/// instead. Each read deserializes a new list, so edits to the returned list are lost
		/// unless it is assigned back. A null or empty list is stored as an empty string.
		/// </summary>
		[IgnoreAttribute]
		public List<AliasItem> AliasItems { get { return JsonConvert.DeserializeObject<List<AliasItem>>(AliasItemList.NullToEmptyString()); } set { if (value != null && value.Count > 0) { AliasItemList = JsonConvert.SerializeObject(value); } else { AliasItemList = string.Empty; } } }
		public string AliasItemList { get; set; }
		public long RowID { get; set; }
		public bool IsDeleteRow { get; set; }

	}
}
