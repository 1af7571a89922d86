/*
 * Parameterless callback used for field and context actions.
 */
namespace Evtetro.WMS.Desktop
{
	public delegate void DoAction();
}
