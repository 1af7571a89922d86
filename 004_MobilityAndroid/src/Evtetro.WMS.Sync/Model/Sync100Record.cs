/*
 * Pairs an Int64 ID with an Entity string and an IsDeleteRow flag.
 */
using System;

namespace Evtetro.WMS.Sync.Model
{
    public class Sync100Record
    {
        public Sync100Record() { }
        public Int64 ID { get; set; }
        public string Entity { get; set; }
        public bool IsDeleteRow { get; set; }
    }
}
