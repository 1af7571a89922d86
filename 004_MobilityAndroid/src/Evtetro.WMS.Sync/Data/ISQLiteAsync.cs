namespace Evtetro.WMS.Sync.Data
{
    /// <summary>
    /// Interface for abstracting SQL in a Cross-Platform manner
    /// </summary>
	public interface ISQLiteAsync
	{

		/// <summary>
		/// Gets the connection to the datafile
		/// </summary>
		/// <returns>The connection.</returns>
		SQLite.SQLiteAsyncConnection GetConnection();

		string GetDatabasePath();

		/// <summary>
		/// Only the async interface has ResetPool; ISQLite does not.
		/// </summary>
		void ResetPool();
	}
}
