/*
 * Base entity with an auto-incremented integer SQLite key and a company code, for types keyed by
 * number rather than by string.
 */
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class BusinessEntityBase : IBusinessEntity
    {
        /// <summary>
        /// Default Constructor - do nothing
        /// </summary>
        public BusinessEntityBase() { }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string CompanyCode { get; set; }
    }
}
