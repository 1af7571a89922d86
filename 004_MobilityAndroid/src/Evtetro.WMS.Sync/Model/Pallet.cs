/*
 * Stores one pallet row keyed by a string ID, with its pallet ID, type, item, warehouse, bin, lot
 * and total quantity, plus a row ID, a delete flag and update date and time.
 */
using System;
using System.Xml.Serialization;
using SQLite;
using Evtetro.WMS.Sync.Helpers;

namespace Evtetro.WMS.Sync.Model
{
	public class Pallet: ISyncEntity, IBusinessStringEntity
	{
		public Pallet()
		{
		}
		[PrimaryKeyAttribute]
		public string ID { get; set; }
		public string PalletID { get; set; }
		public string PalletType { get; set; }
		public string PalletDesc { get; set; }
		/// <summary>
		/// Links to another pallet only by its ID text; nothing here checks that the pallet exists.
		/// </summary>
		public string ToPalletIDLink { get; set; }
		public string ItemCode { get; set; }
		public string WarehouseCode { get; set; }
		public string CompanyCode { get; set; }
		public string BinLocation { get; set; }
		public string LotSerialNo { get; set; }
		public decimal TotalQuantity { get; set; }
		public long RowID { get; set; }
		public bool IsDeleteRow { get; set; }
		public DateTime DateUdpated { get; set;}
		public double TimeUpdated { get; set;}
	}
}
