/*
 * Records the stock of one lot or serial number for an item in a warehouse and bin, with on-hand
 * and allocated quantities, ten UDF strings and the time of its last local sync. It matches
 * ItemWarehouse field for field except for the added LotSerialNo.
 */
using System;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class ItemLotSerial : IBusinessStringEntity
    {
        /// <summary>
        /// The empty constructor only chains to object's constructor and sets nothing, so every
        /// property starts at its default value.
        /// </summary>
        public ItemLotSerial()
            : base()
        {
        }

        public string ID { get; set; }
        public string ItemCode { get; set; }
        public string LotSerialNo { get; set; }
        public string WarehouseCode { get; set; }
        public decimal QuantityOnHand { get; set; }
        public decimal QuantityAllocated { get; set; }
        public string BinLocation { get; set; }
        public string WarehouseDesc { get; set; }
        public string CompanyCode { get; set; }
        public string UDF_1 { get; set; }
        public string UDF_2 { get; set; }
        public string UDF_3 { get; set; }
        public string UDF_4 { get; set; }
        public string UDF_5 { get; set; }
        public string UDF_6 { get; set; }
        public string UDF_7 { get; set; }
        public string UDF_8 { get; set; }
        public string UDF_9 { get; set; }
        public string UDF_10 { get; set; }
        /// <summary>
        /// DateTime is a value type, so a row that was never synced reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime LastLocalSync { get; set; }
    }

}
