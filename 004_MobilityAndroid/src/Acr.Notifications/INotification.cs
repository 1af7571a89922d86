namespace Acr.Notifications {

    /// <summary>
    /// Service interface for all platforms for creating local device notifications
    /// </summary>
    public interface INotifications {


        /// <summary>
        /// Cancels all active notifications
        /// </summary>
        void CancelAll();

        /// <summary>
        /// Cancels a specific notification
        /// </summary>
        /// <param name="messageId">Use the same GUID from the Send after notification</param>
        /// <returns>
        /// Whether the notification was cancelled
        /// </returns>
        bool Cancel(string messageId);


        /// <summary>
        /// Sends a notification that will display under OS' defined notification area
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="sound">Sound to use for alert</param>
        /// <param name="when">Set to NULL to present the notification immediately</param>
        /// <returns>Returns the id of the message that was sent.</returns>
        string Send(string title, string message, string sound = null, System.TimeSpan? when = null);


        /// <summary>
        /// Sends a notification that will display under OS' defined notification area
        /// </summary>
        /// <param name="notification"></param>
        /// <returns>Returns the id of the message that was sent.  The id can be developer defined in the notification class</returns>
        string Send(Notification notification);


        /// <summary>
        /// Gets or sets the badge count
        /// </summary>
        int Badge { get; set; }

        /// <summary>
        /// Vibrates the device (if possible) for a specific duration
        /// </summary>
        /// <param name="ms"></param>
        void Vibrate(int ms = 300);
    }
}
