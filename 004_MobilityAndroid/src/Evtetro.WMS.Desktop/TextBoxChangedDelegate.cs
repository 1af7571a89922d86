/*
 * Delegate signature raised when a text box's content changes.
 */
using System;

namespace Evtetro.WMS.Desktop
{
	public delegate void TextBoxChangedDelegate(object sender, EventArgs args);
}
