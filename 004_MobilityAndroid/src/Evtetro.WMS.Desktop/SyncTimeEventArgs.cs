/*
 * Event data that carries nothing beyond what EventArgs itself holds.
 */
using System;

namespace Evtetro.WMS.Desktop
{
	public class SyncTimeEventArgs : EventArgs
	{
	}
}
