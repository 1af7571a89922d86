/*
 * Delegate signature raised when a text box input proceeds.
 */
using System;

namespace Evtetro.WMS.Desktop
{
	public delegate void TextBoxProceed(object sender, EventArgs args);
}
