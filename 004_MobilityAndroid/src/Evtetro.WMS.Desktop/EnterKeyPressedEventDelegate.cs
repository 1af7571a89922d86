/*
 * Delegate signature raised when the enter key is pressed.
 */
using System;

namespace Evtetro.WMS.Desktop
{
	public delegate void EnterPressedEventDelegate(object o,EventArgs e);
}
