using Evtetro.WMS.Sync.Model;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// Interface for managing Sync entities
    /// </summary>
	public interface ISyncEntity : IBusinessStringEntity
	{
        //
        //
        // ========================================================================================

        /// <summary>
        /// Gets or sets the company code.
        /// </summary>
        /// <value>The company code.</value>
        string CompanyCode
		{
			// CompanyCode is declared here because the base interface has only ID.
			get;
			set;
		}

        /// <summary>
        /// GGets or sets the row id.
        /// </summary>
        /// <value>The row id.</value>
        long RowID
		{
			// RowID is long, unlike the int ID of IBusinessEntity.
			get;
			set;
		}

        /// <summary>
        /// Gets or sets a value indicating whether this record should be deleted
        /// </summary>
        /// <value><c>true</c> if this is delete row; otherwise, <c>false</c>.</value>
        bool IsDeleteRow
		{
			get;
			set;
		}
	}
}
