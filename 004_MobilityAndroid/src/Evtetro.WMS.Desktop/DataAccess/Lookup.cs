/*
 * Carries one page of records from a lookup query, along with the total count, the current page,
 * an error description, a reason, an execution time string and a boolean result. T must have a
 * parameterless constructor.
 */
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class Lookup<T> : IErrorDescription where T : new()
    {
        public string ErrorDescription
        {
            get { return _errorDescription; }
            set { _errorDescription = value; }
        }

        private string _errorDescription = string.Empty;

        List<T> recordListValue = new List<T>();
        public List<T> RecordList
        {
            // If RecordList is set to null, each read returns a new empty list that is never
            // stored in the field, so items added to that list are lost.
            get { return recordListValue ?? new List<T>(); }
            set { recordListValue = value; }
        }

        public int TotalCount { get; set; }

        public int CurrentPage { get; set; }

        private string _executeTime = "";
        public string ExecuteTime
        {
            get { return _executeTime; }
            set { _executeTime = value; }
        }

        string _reason;
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }

        public bool BooleanValue { get; set; }
    }
}
