/*
 * Event data holding a current and a requested Field, plus a Cancel flag that handlers can set.
 */
using System;

namespace Evtetro.WMS.Desktop
{
    public class FieldChangedEventArgs : EventArgs
    {
        public Field CurrentField { get; set; }

        public Field RequestedField { get; set; }

        public bool Cancel { get; set; }

        public FieldChangedEventArgs()
        {
        }
    }
}
