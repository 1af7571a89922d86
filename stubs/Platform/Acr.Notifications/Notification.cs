// Stand-in for Acr.Notifications' Notification, the payload that the app's own INotifications names.
namespace Acr.Notifications
{
	public class Notification
	{
		public string Title { get; set; }
		public string Message { get; set; }
		public string Sound { get; set; }
		// Null: at once.
		public System.TimeSpan? When { get; set; }
	}
}
