using System;
using SQLite;
namespace Evtetro.WMS.Sync.Model
{
    #region Class - TableSyncDateStamp ()
    /// <summary>
    /// Last sync time of one table for one company. Only ID is a key, so this mapping does not make
    /// TableName together with CompanyCode unique.
    /// </summary>
    public class TableSyncDateStamp : IBusinessEntity
    {
        #region Constructor
        public TableSyncDateStamp() { }
        #endregion

        #region Properties: ID
        /// <summary>
        /// Auto-incremented unique identifier.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        public int ID { get; set; }
        #endregion
        #region Properties: TableName
        /// <summary>
        /// Name of the synchronized table.
        /// </summary>
        
        public string TableName { get; set; }

        #endregion
        #region Properties: CompanyCode
        /// <summary>
        /// Company the stamp belongs to.
        /// </summary>
        
        public string CompanyCode { get; set; }

        #endregion
        #region Properties: SyncDateStamp
        /// <summary>
        /// Date and time of the last synchronization of the table.
        /// </summary>
        
        public DateTime SyncDateStamp { get; set; }
        #endregion

        /// <summary>
        /// ERPCode is a plain stored string with no constraint.
        /// </summary>
        public string ERPCode { get; set; }
        #endregion
    }
}
