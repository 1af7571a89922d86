namespace Evtetro.WMS.Desktop.DataAccess
{
	/// <summary>
	/// Interface for Business Entities
	/// </summary>
	public interface IBusinessEntity
	{
		/// <summary>
		/// Gets or sets the identifier record.
		/// </summary>
		/// <value>The identifier record.</value>
		int ID
		{
			// This is not Sync.Model.IBusinessEntity, which also requires CompanyCode; the two
			// never satisfy each other's constraints.
			get;
			set;
		}
	}
}
