namespace Evtetro.WMS.Desktop.DataAccess
{
	/// <summary>
	/// Interface for Business String entities
	/// </summary>
	public interface IBusinessStringEntity
	{
		/// <summary>
		/// Gets or sets the identifier record.
		/// </summary>
		/// <value>The identifier record.</value>
		string ID
		{
			// The Sync.Model interface of this name has only ID; CompanyCode exists on this one
			// alone.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the company code.
		/// </summary>
		/// <value>The company code.</value>
		string CompanyCode
		{
			get;
			set;
		}
	}
}
