/*
 * Delegate raised when the check finds a newer software version.
 */
namespace Evtetro.WMS.Desktop
{
	public delegate void SoftwareVersionUpdateAvailableEvent(object o, CheckForNewVersionAsyncCompletedArgs e);
}
