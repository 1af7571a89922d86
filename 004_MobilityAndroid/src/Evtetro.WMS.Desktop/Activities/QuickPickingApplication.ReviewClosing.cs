using System;

namespace Evtetro.WMS.Desktop.Activities
{
    public partial class QuickPickingApplication : EvtetroApplication
    {
        /// <summary>
        /// When the review closes, starts again at the item prompt.
        /// </summary>
        public virtual void DesktopClient_OnReviewApplicationClosing(object sender, EventArgs eventArgs)
        {
            // Fire-and-forget: the handler returns at once while the reset to the item prompt
            // carries on.
            ResetToItemAndShowKeyboardAsync();
        }
    }
}
