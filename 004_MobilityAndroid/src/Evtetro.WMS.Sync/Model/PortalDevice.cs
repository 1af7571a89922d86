/*
 * Holds a portal device entry: its key and name, the customer number it belongs to, an active flag
 * and one flag per product area it is enabled for.
 */
using System;

namespace Evtetro.WMS.Sync.Model
{
    public class PortalDevice : BusinessStringEntityBase
    {
        public String DeviceKey { get; set; }

        public int CustomerId { get; set; }

        public bool Active { get; set; }

        public String DeviceName { get; set; }

        public bool ForSales { get; set; }

        public bool ForWarehouse { get; set; }

        public bool ForService { get; set; }

        public bool ForProduct4 { get; set; }

        public bool ForProduct5 { get; set; }
    }
}
