using System;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public partial class CurrentItemModel
    {
        /// <summary>
        /// The expiration date last entered for this item.
        /// </summary>
        public virtual DateTime? LastExpirationDate { get; set; }

        public virtual string BatchComment { get; set; }

        /// <summary>
        /// The quantity available: the quantity on hand.
        /// </summary>
        public virtual decimal Qty => QuantityOnHand;

        /// <summary>
        /// A copy of this item (same type, same values).
        /// </summary>
        public object Clone()
        {
            // The copy is shallow: reference members are shared with the original, such as the
            // lists and image bytes that Item adds.
            return MemberwiseClone();
        }
    }
}
