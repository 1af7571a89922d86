/*
 * Carries the running count of loaded records and the expected total, which the paged service
 * reports after each page it receives.
 */
using System;

namespace Evtetro.WMS.Desktop.Services
{
    public class PagedLoadingEventArgs : EventArgs
    {
        public readonly Int32 TotalCount;
        public readonly Int32 CurrentCount;

        public PagedLoadingEventArgs(Int32 currentCount, Int32 totalCount)
        {
            CurrentCount = currentCount;
            TotalCount = totalCount;
        }
    }
}
