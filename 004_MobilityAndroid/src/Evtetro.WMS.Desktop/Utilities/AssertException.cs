using System;

namespace Evtetro.WMS.Desktop.Utilities
{
    /// <summary>
    /// Basic exception class for Assert functionality.
    /// No added functionality over the Exception class just its own type.
    /// </summary>
    public class AssertException : Exception
    {
        public AssertException(string msg = "")
            : base(msg)
        {
        }
    }
}
