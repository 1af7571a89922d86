namespace Evtetro.WMS.Desktop.DataAccess
{
	/// <summary>
	/// Interface for records carrying an error description
	/// </summary>
	public interface IErrorDescription
	{
		/// <summary>
		/// Gets or sets the error description.
		/// </summary>
		/// <value>The error description.</value>
		string ErrorDescription
		{
			// A settable text field; the interface sets no rule for null or empty.
			get;
			set;
		}
	}
}
