/*
 * Plain row for review lookups: string id, item code, details and line count, plus an integer
 * index.
 */
using System;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class ReviewLookupItem
    {
        public string ID { get; set; }
        public string ItemCode { get; set; }
        public string Details { get; set; }
        public string LineCount { get; set; }
        public int Index { get; set; }

    }
}
