/*
 * Delegate signature raised with time-synchronisation event arguments.
 */
namespace Evtetro.WMS.Desktop
{
	public delegate void SyncTimeEvent(object sender, SyncTimeEventArgs e);
}
