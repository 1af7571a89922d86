/*
 * Carries one page of lookup results for entities that implement IBusinessStringEntity, together
 * with the overall record count, the current page number and any error text.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evtetro.WMS.Sync.Model
{
    public class Lookup<T> where T : IBusinessStringEntity
    {
        #region Properties: RecordList
        private List<T> p_recordList;
        public List<T> RecordList
        {
            get { return p_recordList; }
            set { p_recordList = value; }
        }
        #endregion

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string _erroDescription = string.Empty;
        
        public string ErrorDescription
        {
            get { return _erroDescription; }
            set { _erroDescription = value; }
        }

        
        public int TotalRecords { get; set; }
        /// <summary>
        /// Indicates the current record page number
        /// </summary>
        public int CurrentPage { get; set; }



        #region Constructors: Results

        public Lookup() 
        {
            // Created here so that a new instance offers an empty list rather than null.
            p_recordList = new List<T>();
        }
        #endregion 
    }
}
