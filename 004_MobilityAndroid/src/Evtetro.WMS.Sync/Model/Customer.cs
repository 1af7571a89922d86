using System;
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class Customer : ISyncEntity, IBusinessStringEntity
    {
        public Customer()
        {
        }

        /// <summary>
        /// ID is Dao key
        /// </summary>
        [PrimaryKey]
        public string ID { get; set; }

        /// <summary>
        /// Customer Name.
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// CustomerNo from AR Customer.
        /// </summary>
        public string CustomerNo { get; set; }

        /// <summary>
        /// Divison (if any) this customer belongs to.
        /// </summary>
        public string Division { get; set; }

        /// <summary>
        /// CompanyCode for AR Customer.
        /// </summary>
        public string CompanyCode { get; set; }

        /// <summary>
        /// IsNew, ServerReason and IsDirty are stored columns; nothing in this class sets them.
        /// </summary>
        public bool IsNew { get; set; }

        public string ServerReason { get; set; }

        /// <summary>
        /// Date and time of the last update are separate columns, with the time as a double, as in
        /// AliasItem.
        /// </summary>
        public DateTime DateUpdated { get; set; }

        public double TimeUpdated { get; set; }

        public bool IsDirty { get; set; }

        public string CustomerStatus { get; set; }

        /// <summary>
        /// UDF_1 to UDF_10 are free text with no validation here.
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

        public DateTime LastLocalSync { get; set; }

        public long RowID { get; set; }

        /// <summary>
        /// True - this is a row record that must be deleted from local tables of like type
        /// for what local table type a json entity is synchronized to (per local sync design).
        /// </summary>
        public bool IsDeleteRow { get; set; }
    }
}
