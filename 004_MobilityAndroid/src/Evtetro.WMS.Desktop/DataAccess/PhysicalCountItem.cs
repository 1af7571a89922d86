/*
 * Records one physical count line: item, unit, bin, lot or serial, quantity, count time,
 * warehouse, alias, image references and sync state, keyed by an integer ID. TypedValuation turns
 * the stored Valuation string into a ValuationType.
 */
using System;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PhysicalCountItem : IBusinessEntity
    {
        public int ID { get; set; }
        public string CompanyCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemCodeDesc { get; set; }
        public string UOM { get; set; }
        public string Bin { get; set; }
        public string SerialLot { get; set; }
        public DateTime CountedStamp { get; set; }
        public decimal Quantity { get; set; }
        public string Valuation { get; set; }
        public string WarehouseCode { get; set; }
        public string AliasItemNo { get; set; }
        public string ImageFile { get; set; }
        public string ImageUrl { get; set; }
        public bool Syncd { get; set; }
        public string SyncTimestamp { get; set; }

        /// <summary>
        /// Null, empty or whitespace Valuation gives None; otherwise the string is parsed as an int
        /// and cast, so 3 becomes ValuationType value 3 even if the enum has no such member, and a
        /// non-numeric string throws FormatException.
        /// </summary>
        public ValuationType TypedValuation
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Valuation))
                    return ValuationType.None;

                return (ValuationType)int.Parse(Valuation);
            }
        }
    }

}
