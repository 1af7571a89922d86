namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// Enum for Notifications
    /// </summary>
    public enum Priority
    {
        /// <summary>
        /// Normal Priority for a notification
        /// </summary>
        Normal,
        /// <summary>
        /// High Priority for a notification
        /// </summary>
        High
    };
}
