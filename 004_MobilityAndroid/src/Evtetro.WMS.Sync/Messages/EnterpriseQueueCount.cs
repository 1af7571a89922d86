/*
 * Message payloads that carry a queue count. The two subclasses add no members, so only their type
 * tells a packing count from a receiving count.
 */
namespace Evtetro.WMS.Sync.Messages
{
    public class EnterpriseQueueCount
    {
        public int Count { get; set; }

        /// <summary>
        /// With this constructor, Count stays at its default of zero.
        /// </summary>
        public EnterpriseQueueCount()
        {
        }

        public EnterpriseQueueCount(int count)
        {
            Count = count;
        }
    }

    public class EnterprisePackingQueueCount : EnterpriseQueueCount
    {
        public EnterprisePackingQueueCount(int count) : base(count)
        {
        }
    }

    public class EnterpriseReceivingQueueCount : EnterpriseQueueCount
    {
        public EnterpriseReceivingQueueCount(int count) : base(count)
        {
        }
    }
}
