/*
 * Event data that carries one text message, set once through the constructor.
 */
using System;

namespace Evtetro.WMS.Sync.Messages
{
    public class BarcodeMessageEventArgs : EventArgs
    {
        public string Message { get; set; }

        public BarcodeMessageEventArgs(string message)
        {
            Message = message;
        }
    }
}
