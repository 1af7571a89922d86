namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// Interface for Chat
    /// </summary>
	public interface IChatEntity
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		string ID
		{
			// A string ID alone does not satisfy the data services' IBusinessStringEntity
			// constraints.
			get;
			set;
		}
	}
}
