/*
 * Outcome of a call. IsSuccess is a public field that defaults to false.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class Status
    {
        public bool IsSuccess;

        private string _errorStringValue;

        /// <summary>
        /// errorString and ErrorDescription both read and write _errorStringValue. Setting either
        /// one changes what the other returns.
        /// </summary>
        public string errorString
        {
            get { return _errorStringValue; }
            set { _errorStringValue = value; }
        }

        private string _executeTime = "";
        public string ExecuteTime
        {
            get { return _executeTime; }
            set { _executeTime = value; }
        }

        public string ErrorDescription
        {
            get { return _errorStringValue; }
            set { _errorStringValue = value; }
        }
    }
}
