/*
 * Defines paged result envelopes. ResultsSet holds IBusinessStringEntity records and ResultsSetI
 * holds IBusinessEntity records; each carries the page's list, paging figures, index values,
 * company code, sync date and a Status. Status pairs a success flag with error text and starts out
 * as a failure with an empty message, so a result reads as successful only after isSuccess is set.
 * ResultSetBase holds only the emptycolList array and is not a base of either result class here.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evtetro.WMS.Sync.Model
{
    #region Class - ResultsSet (Business Entity Result Set)
    public class ResultsSet<T> where T : IBusinessStringEntity
    {
        public List<T> RecordList { get; set; }

        
        public int TotalRecords { get; set; }


       
        public int TotalPages { get; set; }

        
        public int PageSize { get; set; }

       
        public int CurrentPageNumber { get; set; }

        
        public string IndexFieldValue { get; set; }

       
        public string IndexCompanyValue { get; set; }

       
        /// <summary>
        /// Null until assigned, because the constructor does not create a Status.
        /// </summary>
        public Status Status { get; set; }

       
        public string CompanyCode { get; set; }

        
        /// <summary>
        /// Not set by the constructor, so it stays DateTime.MinValue until assigned.
        /// </summary>
        public DateTime SyncDate { get; set; }




        #region Constructor: ResultsSet

        
        public ResultsSet() { }

        #endregion
    }
    #endregion
    #region Class - Status
    
    public class Status
    {
        #region Constructor: Status
        
        /// <summary>
        /// Defaults to failure with an empty, non-null error string, so text can be appended to
        /// errorString without a null check.
        /// </summary>
        public Status()
        {
            isSuccess = false;
            errorString = "";
        }

        #endregion

        #region Property: isSuccess
        public bool isSuccess { get; set; }
        #endregion

        #region Property: errorString
        public string errorString { get; set; }
        #endregion
    }
    #endregion



    #region Class - ResultSetBase
    public abstract class ResultSetBase
    {

        #region Properties: emptycolList
        public string[] emptycolList { get; set; }
        #endregion
    }
    #endregion
    /// <summary>
    /// Same members as ResultsSet; only the type constraint differs, requiring IBusinessEntity
    /// instead of IBusinessStringEntity.
    /// </summary>
    public class ResultsSetI<T>  where T : IBusinessEntity
    {
        public List<T> RecordList { get; set; }

       
        public int TotalRecords { get; set; }

        
        public int TotalPages { get; set; }

        
        public int PageSize { get; set; }

        
        public int CurrentPageNumber { get; set; }

        public string IndexFieldValue { get; set; }

        public string IndexCompanyValue { get; set; }

        public Status Status { get; set; }

        public string CompanyCode { get; set; }

        public DateTime SyncDate { get; set; }
        #region Constructor: ResultsSet

        
        public ResultsSetI() { }

        #endregion
    }
}
