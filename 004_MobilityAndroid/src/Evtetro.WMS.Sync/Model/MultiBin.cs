/*
 * Describes one bin location in a warehouse with its case-pack, minimum and maximum quantities and
 * maximum volume, plus location type, region, aisle and sort code, keyed by a caller-supplied
 * string ID.
 */
using Evtetro.WMS.Sync.Helpers;
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class MultiBin : ISyncEntity, IBusinessStringEntity
    {
        [PrimaryKey]
        public string ID { get; set; }
        public string BinLocation { get; set; }
        public string BinLocationDesc { get; set; }
        public string WarehouseCode { get; set; }
        public decimal CasePackQuantity { get; set; }
        public decimal MaximumQuantity { get; set; }
        public decimal MinimumQuantity { get; set; }
        public decimal MaximumVolume { get; set; }
        public long RowID { get; set; }
        public bool IsDeleteRow { get; set; }
        public string CompanyCode { get; set; }

        public string LocationType { get; set; }
        public string Region { get; set; }
        public string Aisle { get; set; }
        public string SortCode { get; set; }
        public string PrimaryBinLocation { get; set; }
        /// <summary>
        /// DisablePutAway is a string, not a bool, so callers compare its text value.
        /// </summary>
        public string DisablePutAway { get; set; }
    }
}
