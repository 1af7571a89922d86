using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// For internal use only on Mobile devices.
    /// </summary>
    public class GenericID:IBusinessStringEntity  
    {
        /// <summary>
        /// Implements only IBusinessStringEntity, not ISyncEntity like the other string-keyed
        /// models.
        /// </summary>
        public GenericID() { }

        /// <summary>
        /// String key with no AutoIncrement, so it must be set before insert.
        /// </summary>
        [PrimaryKey]
        public string ID { get; set; }
     
        public string CompanyCode { get; set; }

        public long RowID { get; set; }
        public bool IsDeleteRow { get; set; }
    }
}
