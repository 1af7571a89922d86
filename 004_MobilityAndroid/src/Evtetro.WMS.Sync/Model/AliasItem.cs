using System;
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// An association between a business entity and an alias specific to that entity.
    /// </summary>
    public class AliasItem : ISyncEntity, IBusinessStringEntity
    {
        /// <summary>
        /// Default Constructor - Do nothing.
        /// </summary>
        public AliasItem() { }

        /// <summary>
        /// String primary key with no AutoIncrement, so the caller must set it before insert;
        /// SQLite will not generate it.
        /// </summary>
        [PrimaryKey]
        public string ID { get; set; }

        public string ItemCode { get; set; }

        public string AliasItemNo { get; set; }

        public string AliasItemDesc { get; set; }

        public string Type { get; set; }

        public string ARDivisionNo { get; set; }

        public string CustomerNo { get; set; }

        public string VendorNo { get; set; }

        public string CompanyCode { get; set; }

        /// <summary>
        /// UDF_1 to UDF_10 are free text columns; this class applies no format or length rule to
        /// them.
        /// </summary>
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
        /// Date and time of the last update are kept in two columns, with the time as a double.
        /// </summary>
        public DateTime DateUpdated { get; set; }
        public double TimeUpdated { get; set; }
        public DateTime LastLocalSync { get; set; }

        /// <summary>
        /// SQL IDENTITY RowID added in Warehouse 10.0C.
        /// </summary>
        public long RowID { get; set; }

        /// <summary>
        /// True - this is a row record that must be deleted from local tables of like type
        /// for what local table type a json entity is synchronized to (per local sync design).
        /// </summary>
        public bool IsDeleteRow { get; set; }

        /// <summary>
        /// Unlike the string UDF columns above, this one is a decimal quantity.
        /// </summary>
        public decimal UDF_Alias_Qty { get; set; }

    }
}
