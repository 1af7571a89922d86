/*
 * Describes one lot or serial number of an item in a warehouse, with its bin, pallet, on-hand and
 * allocated quantities, stored in SQLite under a caller-supplied string key.
 */
using System;
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// The item lot serial.
    /// </summary>
    public class ItemLotSerial : ISyncEntity, IBusinessStringEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemLotSerial"/> class.
        /// </summary>
        public ItemLotSerial() { }

        [PrimaryKey]
        public string ID { get; set; }
        public string ItemCode { get; set; }
        public string LotSerialNo { get; set; }
        public string WarehouseCode { get; set; }
        public double QuantityOnHand { get; set; }
        public double QuantityAllocated { get; set; }
        public string BinLocation { get; set; }
        public string WarehouseDesc { get; set; }
        public string PalletID { get; set; }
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
        /// LastLocalSync is not nullable and reads DateTime.MinValue on a new instance until set.
        /// </summary>
        public DateTime LastLocalSync { get; set; }

        public long RowID { get; set; }
        public bool IsDeleteRow { get; set; }
        /// <summary>
        /// DateUpdated and TimeUpdated are nullable here, so a row without an update stamp holds
        /// null rather than DateTime.MinValue or 0, unlike Item where both are non-nullable.
        /// </summary>
        public DateTime? DateUpdated { get; set; }
        public double? TimeUpdated { get; set; }
        public string Hold { get; set; }

    }
}
