namespace Evtetro.WMS.Desktop.Interfaces
{
	/// <summary>
	/// Service for dismissing the soft keyboard.
	/// </summary>
	public interface IForceKeyboardDismissalService
	{
		/// <summary>
		/// Dismisses the keyboard.
		/// </summary>
		void DismissKeyboard();
	}
}
