/*
 * Event data telling handlers whether the application is in live mode.
 */
using System;

namespace Evtetro.Common
{
    public class ApplicationModeEventArgs : EventArgs
    {
        public bool IsLiveMode { get; set; }
    }
}
