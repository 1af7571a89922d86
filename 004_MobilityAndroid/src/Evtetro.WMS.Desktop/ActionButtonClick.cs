/*
 * Delegate signature for action button click handlers: sender and event arguments.
 */
using System;

namespace Evtetro.WMS.Desktop
{
	public delegate void ActionButtonClick(object sender, EventArgs args);
}
