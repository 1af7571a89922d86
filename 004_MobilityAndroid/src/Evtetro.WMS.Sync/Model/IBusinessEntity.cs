namespace Evtetro.WMS.Sync.Model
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
			// Unlike the DataAccess interface of the same name, this one also requires
			// CompanyCode.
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
