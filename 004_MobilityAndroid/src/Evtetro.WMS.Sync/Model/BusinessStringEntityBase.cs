using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// Base for string-keyed sync entities. Nothing here generates ID, so it must be set before
    /// insert, and IsDeleteRow marks rows to remove locally.
    /// </summary>
    public class BusinessStringEntityBase : ISyncEntity, IBusinessStringEntity
    {
        /// <summary>
        /// Default Constructor - do nothing
        /// </summary>
        public BusinessStringEntityBase() { }

        [PrimaryKey]
        public string ID { get; set; }

        public string CompanyCode { get; set; }

        public long RowID { get; set; }

        /// <summary>
        /// True - this is a row record that must be deleted from local tables of like type
        /// for what local table type a json entity is synchronized to (per local sync design).
        /// </summary>
        public bool IsDeleteRow { get; set; }
    }
}
