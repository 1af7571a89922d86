/*
 * Maps a warehouse to a SQLite table keyed by the string ID, with its ERP code, description, bin
 * defaults, flags and sync markers. Two members marked Ignore are not stored: CompanyERPCode,
 * which reads and writes CompanyCode, and DisplayDescription, which is built from other columns.
 */
using System;
using SQLite;
namespace Evtetro.WMS.Sync.Model
{
    public class Warehouse : IBusinessStringEntity
    {
        #region Constructor
        public Warehouse() { }
        #endregion
        #region Properties: ID
        [PrimaryKey]
        public string ID { get; set; }
        #endregion
        #region Properties: ERPCode
        public string ERPCode { get; set; }
        #endregion
        #region Properties: Description
        public string Description { get; set; }
        #endregion
        #region Properties: PostToGLSubAcct
        public string PostToGLSubAcct { get; set; }
        #endregion
        #region Properties: CompanyCode
        public string CompanyCode { get; set; }

        /// <summary>
        /// An alias only. Writing CompanyERPCode writes CompanyCode, so both names hold the same
        /// value, and only CompanyCode is persisted.
        /// </summary>
        [Ignore]
        public string CompanyERPCode { get {return CompanyCode;} set { CompanyCode = value; } }

        #endregion
        #region Properties: DateUpdated
        public DateTime DateUpdated { get; set; }
        #endregion
        #region Properties: TimeUpdated
        public double TimeUpdated { get; set; }
        #endregion
        #region Properties: IsEnable
        public bool IsEnable { get; set; }
        #endregion
        #region Properties: IsMultiBin
        public bool IsMultiBin { get; set; }
        #endregion
        #region Property: RowID
        public Int64 RowID { get; set; }
        #endregion
        #region Property: IsDeletRow
        public bool IsDeleteRow { get; set; }
        #endregion

        #region Properties: POBinLocation
        public string POBinLocation { get; set; }

        #endregion
        #region Properties: SOBinLocation
        public string SOBinLocation { get; set; }
        #endregion




        #region Property: DisplayDescription
        [Ignore]
        public string DisplayDescription
        {
            get
            {
                // Joins ERPCode and Description with a pipe and puts (MB) before the description
                // for multi-bin warehouses. For example, ERPCode 001, IsMultiBin true and
                // Description Main give "001 | (MB) Main"; with IsMultiBin false the result is
                // "001 | Main".
                return $"{this.ERPCode} | {(IsMultiBin ? "(MB) " : "")}{Description}";
            }
        }
        #endregion


    }
}
