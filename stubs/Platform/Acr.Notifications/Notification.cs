// Stand-in for Acr.Notifications' Notification, the payload that the app's own INotifications names.
namespace Acr.Notifications
{
	public class Notification { }
}
