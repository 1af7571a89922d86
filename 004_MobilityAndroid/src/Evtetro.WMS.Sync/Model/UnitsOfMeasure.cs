/*
 * Stores one unit of measure as a SQLite row keyed by the string ID. It has five conversion slots,
 * each pairing a unit name with a double factor, plus the RowID and IsDeleteRow sync markers.
 */
using System;
using SQLite;
namespace Evtetro.WMS.Sync.Model
{
    public class UnitsOfMeasure : ISyncEntity, IBusinessStringEntity
    {
        #region Constructor
        public UnitsOfMeasure() { }
        #endregion
        #region Properties: UnitOfMeasure
        
        /// <summary>
        /// Separate from ID, which alone is the primary key, so two rows with different IDs may
        /// share the same UnitOfMeasure value.
        /// </summary>
        public string UnitOfMeasure { get; set; }
        #endregion
        #region Properties: ID
        [PrimaryKey]
        
        public string ID { get; set; }
        #endregion
        #region Properties: CompanyCode
        
        public string CompanyCode { get; set; }
        #endregion
        #region Properties: ConversionUM1
        
        /// <summary>
        /// The slots are independent columns. An unused slot keeps a null name and a factor of 0,
        /// which reading code can test for before applying the factor.
        /// </summary>
        public string ConversionUM1 { get; set; }
        #endregion
        #region Properties: ConversionFactor1
        
        public double ConversionFactor1 { get; set; }
        #endregion
        #region Properties: ConversionUM2
        
        public string ConversionUM2 { get; set; }
        #endregion
        #region Properties: ConversionFactor2
        
        public double ConversionFactor2 { get; set; }
        #endregion
        #region Properties: ConversionUM3
        
        public string ConversionUM3 { get; set; }
        #endregion
        #region Properties: ConversionFactor3
        
        public double ConversionFactor3 { get; set; }
        #endregion
        #region Properties: ConversionUM4
        
        public string ConversionUM4 { get; set; }
        #endregion
        #region Properties: ConversionFactor4
        
        public double ConversionFactor4 { get; set; }
        #endregion
        #region Properties: ConversionUM5
        
        public string ConversionUM5 { get; set; }
        #endregion
        #region Properties: ConversionFactor5
        
        public double ConversionFactor5 { get; set; }
        #endregion
        #region Property: RowID
        /// <summary>
        /// Int64, the same type as LastUnitOfMeasureRowId in Record100SyncRequest.
        /// </summary>
        public Int64 RowID { get; set; }
        #endregion
        #region Property: IsDeletRow
        public bool IsDeleteRow { get; set; }
        #endregion
    }
}
