/*
 * Holds one page of typed records. It also carries paging counters, index and company values, a
 * sync date, a Status object, and its own error description and reason.
 */
using System;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class ResultsSet<T> where T : new()
    {
        private int totalRecordsValue;
        private int pageNumberValue;
        private int totalPagesValue;
        private int pageSizeValue;
        /// <summary>
        /// Starts as a new Status, so Status is not null and IsSuccess is false by default.
        /// </summary>
        private Status statusValue = new Status();
        public string IndexFieldValue { get; set; }
        public string IndexCompanyValue { get; set; }
        public string CompanyCode { get; set; }
        public DateTime SyncDate { get; set; }
        System.Collections.Generic.List<T> recordListValue = new System.Collections.Generic.List<T>();
        public System.Collections.Generic.List<T> RecordList
        {
            get { return recordListValue; }
            set { recordListValue = value; }
        }

        public int TotalRecords
        {
            get { return totalRecordsValue; }
            set { totalRecordsValue = value; }
        }

        public int TotalPages
        {
            get { return totalPagesValue; }
            set { totalPagesValue = value; }
        }

        public int CurrentPageNumber
        {
            get { return pageNumberValue; }
            set { pageNumberValue = value; }
        }

        public int PageSize
        {
            get { return pageSizeValue; }
            set { this.pageSizeValue = value; }
        }

        public Status Status
        {
            get { return statusValue; }
            set { statusValue = value; }
        }

        /// <summary>
        /// A separate field from Status.ErrorDescription, so setting one does not change the other.
        /// </summary>
        private string _errorDescription = string.Empty;
        public string ErrorDescription
        {
            get { return _errorDescription; }
            set { _errorDescription = value; }
        }

        string _reason;
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
    }
}
