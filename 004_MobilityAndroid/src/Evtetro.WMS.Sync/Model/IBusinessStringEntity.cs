namespace Evtetro.WMS.Sync.Model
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
			// Only ID here; ISyncEntity adds CompanyCode, RowID and IsDeleteRow.
			get;
			set;
		}
	}
}
