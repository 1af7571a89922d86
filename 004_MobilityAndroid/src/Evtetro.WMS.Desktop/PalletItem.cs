/*
 * Holds an item code and details, with a pallet ID and bin.
 */
using System;
namespace Evtetro.WMS.Desktop
{
    class PalletItem
    {
        public String ItemCode { get; set; }
        public String Details { get; set; }
        public String HIDEME_PalletID { get; set; }
        public String HIDEME_PalletBin { get; set; }
    }
}
