/*
 * Describes an item row that SQLite can store, with ID as the table key, plus quantity,
 * distribution lines and alias fields. The type implements IBusinessStringEntity, whose string ID
 * it shares with the other entities here.
 */
using System.Collections.Generic;
using SQLite;

namespace Evtetro.WMS.Desktop.DataAccess
{

    public class ItemLookup : IBusinessStringEntity
    {
        /// <summary>
        /// The SQLite PrimaryKey attribute makes ID the table key, so each stored row needs a
        /// distinct ID.
        /// </summary>
        [PrimaryKey]
        public string ID { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string CompanyCode { get; set; }
        public string Valuation { get; set; }
        public string WarehouseCode { get; set; }

        public virtual string UOM { get; set; }
        public virtual decimal Quantity { get; set; }
        /// <summary>
        /// Nothing here creates this list, so it starts null and callers must check before
        /// enumerating it.
        /// </summary>
        public virtual List<SOLineDist> Distribution { get; set; }
        public virtual string AliasItemNo { get; set; }
        public virtual string AliasItemDesc { get; set; }
        public virtual bool InactiveItem { get; set; }
        public virtual string UDF_1 { get; set; }
        public virtual decimal UDF_D1 { get; set; }
    }
}
