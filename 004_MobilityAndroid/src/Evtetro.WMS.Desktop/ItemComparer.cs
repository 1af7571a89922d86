/*
 * Treats two ItemLookupMicro records as equal when their ItemCode values match, so hash-based
 * collections can match or deduplicate items by code.
 */
using System.Collections.Generic;
using Evtetro.WMS.Desktop.DataAccess;

namespace Evtetro.WMS.Desktop
{
    public class ItemComparer : IEqualityComparer<ItemLookupMicro>
    {
        public int GetHashCode(ItemLookupMicro a)
        {
            if (a == null) return 0;
            // A null ItemCode hashes as 0 ^ 2 = 2, so records with equal codes always share a
            // hash.
            return (a.ItemCode == null ? 0 : a.ItemCode.GetHashCode()) ^ 2;
        }

        public bool Equals(ItemLookupMicro a, ItemLookupMicro b)
        {
            // Returns false whenever either argument is null, even when both are.
            if (a == null || b == null) return false;
            return a.ItemCode == b.ItemCode;
        }

    }
}
