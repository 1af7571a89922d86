using System;

namespace Evtetro.WMS.Desktop
{
    public partial class ShippingApplication : EvtetroApplication
    {
        /// <summary>
        /// When the review closes, hands over to ReviewApplicationClosing.
        /// </summary>
        public virtual void DesktopClient_OnReviewApplicationClosing(object sender, EventArgs eventArgs)
        {
            // Sender and event arguments pass through unchanged, so ReviewApplicationClosing sees
            // the original event source.
            ReviewApplicationClosing(sender, eventArgs);
        }
    }
}
