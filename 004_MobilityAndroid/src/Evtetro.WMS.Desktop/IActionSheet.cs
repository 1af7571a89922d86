using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Interface for Action Sheet service
	/// </summary>
	public interface IActionSheet
	{
		/// <summary>
		/// Uses the action sheet.
		/// </summary>
		/// <returns>The action sheet.</returns>
		/// <param name="p">The page.</param>
		/// <param name="title">Title.</param>
		/// <param name="cancel">Cancel.</param>
		/// <param name="destruct">Destruct.</param>
		/// <param name="buttons">Buttons.</param>
		System.Threading.Tasks.Task<string> UseActionSheet(Page p, string title, string cancel, string destruct, params string[] buttons);
	}
}
