using Evtetro.WMS.Sync.Data;
using Evtetro.WMS.Sync.Model;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evtetro.WMS.Sync.Services
{
    /// <summary>
    /// Service for accessing the local database
    /// </summary>
	public interface IDataAsyncService
	{
		/// <summary>
		/// This interface is the Task-based counterpart of IDataService, but the two differ. Here
		/// SaveAllItems, Count, GetItemsString, SaveAllItemsString and CountString require an
		/// IBusinessEntity or IBusinessStringEntity type, while IDataService accepts any type for
		/// most of them.
		/// </summary>
		string DatabaseFileName { get; }

		/// <summary>
		/// This pool reset is exposed only on the async stack, matching ISQLiteAsync.ResetPool;
		/// IDataService has no equivalent.
		/// </summary>
		void ResetPool();

		/// <summary>
		/// This is an int, while ISyncEntity.RowID is long, so moving a value between them needs an
		/// explicit conversion. The int limit is 2,147,483,647.
		/// </summary>
		int LastRowId { get; }

		//
		//
		// ========================================================================================

		/// <summary>
		/// Reads the record with the matching id from the local table.
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="id">Identifier.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<T> GetItem<T>(int id) where T: IBusinessEntity, new();


		//
		//
		// ========================================================================================

		/// <summary>
		/// Saves the item.  If the item's ID = 0 then performs an SQL Insert, else performs a SQL Update
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="item">Item.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<int> SaveItem<T>(T item) where T: IBusinessEntity;


		/// <summary>
		/// Saves all items.
		/// </summary>
		/// <returns>The all items.</returns>
		/// <param name="items">Items.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<int> SaveAllItems<T>(IEnumerable<T> items) where T: IBusinessEntity;

		/// <summary>
		/// Deletes the item.
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="id">Identifier.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<int> DeleteItem<T>(int id) where T: IBusinessEntity, new();


		//
		//
		// ========================================================================================

		/// <summary>
		/// Delete all rows for the given table
		/// </summary>
		/// <returns>The row count deleted</returns>
		/// <param name="sTableName">The table name</param>
		/// <param name="companyCode">Optional Company Code</param>
		Task<int> DeleteAll(string sTableName, string companyCode = "*");

		/// <summary>
		/// Deletes all records.
		/// </summary>
		/// <returns>The all records.</returns>
		/// <param name="sTable">The table.</param>
		/// <param name="companyCode">The company code.</param>
		/// <param name="keepNew">If set to <c>true</c> keeps the new.</param>
		Task<int> DeleteAllRecords(string sTable, string companyCode, bool keepNew);

		/// <summary>
		/// Deletes all records.
		/// </summary>
		/// <returns>The all records.</returns>
		/// <param name="sTableName">Table Name</param>
		/// <param name="companyCode">Company Code</param>
		Task<int> DeleteAllRecords(string sTableName, string companyCode = "*");

		/// <summary>
		/// Count the count of rows in the table
		/// </summary>
		/// <returns>The count.</returns>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<int> Count<T>() where T: IBusinessEntity, new();


		//
		//
		// ========================================================================================

		/// <summary>
		/// Gets the record with the matching id from the local table.
		/// </summary>
		/// <returns>The item reads from the local database.</returns>
		/// <param name="id">Identifier.</param>
		Task<T> GetItemString<T>(string id) where T: IBusinessStringEntity, new();

		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <returns>The items.</returns>
		Task<IEnumerable<T>> GetItems<T>() where T: IBusinessEntity, new();


		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <returns>The items.</returns>
		Task<IEnumerable<T>> GetItemsString<T>() where T: IBusinessStringEntity, new();

		/// <summary>
		/// Gets the items based on the blank/null company.
		/// </summary>
		/// <returns>The items.</returns>
		Task<IEnumerable<T>> GetItemsString<T>(string likeCompany) where T: IBusinessStringEntity, new();

		/// <summary>
		/// Saves the item.  If the item's ID = 0 then performs an SQL Insert, else performs a SQL Update
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="item">Item.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<int> SaveItemString<T>(T item) where T: IBusinessStringEntity;

		/// <summary>
		/// Saves all items.
		/// </summary>
		/// <returns>The all items.</returns>
		/// <param name="items">Items.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<int> SaveAllItemsString<T>(IEnumerable<T> items) where T: IBusinessStringEntity;

		/// <summary>
		/// Updates all item.  All of the items passed must be the same type
		/// Internally the type is determined by getting the type of the first 
		/// item in the list.  This first type is then used for all types.
		/// </summary>
		/// <returns>The all.</returns>
		/// <param name="objects">The objects. Must be identical types</param>
		Task<int> UpdateAllString(IEnumerable objects);

		/// <summary>
		/// Inserts the item.  If the item's ID = 0 then performs an SQL Insert, else it throws an error
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="item">Item.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<int> InsertItemString<T>(T item) where T: IBusinessStringEntity;

		/// <summary>
		/// Deletes the item.
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="id">Identifier.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<int> DeleteItemString<T>(string id) where T: IBusinessStringEntity, new();


		/// <summary>
		/// Count the count of rows in the table
		/// </summary>
		/// <returns>The count.</returns>
		Task<int> CountString<T>() where T: IBusinessStringEntity, new();


		/// <summary>
		/// Counts the records.
		/// </summary>
		/// <returns>The count.</returns>
		/// <param name="tablename">Tablename.</param>
		/// <param name="companyCode">Company code.</param>
		Task<int> Count(string tablename, string companyCode);


		/// <summary>
		/// Deletes the missing records.
		/// </summary>
		/// <returns>The count.</returns>
		/// <param name="tablename">Tablename.</param>
		/// <param name="list">List.</param>
		Task<int> DeleteMissingRecords(string tablename, string[] list);


		/// <summary>
		/// Deletes the missing company records.
		/// </summary>
		/// <returns>The count.</returns>
		/// <param name="tablename">Tablename.</param>
		/// <param name="list">List.</param>
		/// <param name="companyCode">Company code.</param>
		Task<int> DeleteMissingCompanyRecords(string tablename, string[] list, string companyCode);

		/// <summary>
		/// Deletes Order/Invoice isizes that don't belong to an existing order/invoice.
		/// </summary>
		Task<int> DeleteOrphanedItems();

		//
		//
		// ========================================================================================

		/// <summary>
		/// Performs a raw sqlite query and returns the results as a List of instances of your data model class
		/// </summary>
		/// <returns>The list.</returns>
		/// <param name="query">Valid SQLite SQL Query</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<List<T>> QueryString<T>(string query, params object[] args) where T: new();


		/// <summary>
		/// Performs a raw sqlite query and returns the results as a List of instances of your data model class
		/// </summary>
		/// <returns>The list.</returns>
		/// <param name="query">Valid SQLite SQL Query</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<T> QueryStringNonList<T>(string query, params object[] args) where T: new();

		/// <summary>
		/// Executes a raw insert, delete, update query
		/// </summary>
		/// <returns>The value returned from the SQL execution</returns>
		/// <param name="query">Query.</param>
		Task<int> ExecuteQuery(string query, params object[] args);


		/// <summary>
		/// Executes a raw SQLite Scalar.  For the common query SELECT Count(*)
		/// </summary>
		/// <returns>The scalar.</returns>
		/// <param name="query">Query.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		Task<T> ExecuteScalarAsync<T>(string query, params object[] args);


		/// <summary>
		/// Executes a raw query of type long
		/// </summary>
		/// <returns>The long</returns>
		/// <param name="query">A valid sqlite query</param>
		/// <param name="args">arguments</param>
		Task<long> ExecuteLongAsync(string query, params object[] args);

		/// <summary>
		/// Executes a raw query of type decimal
		/// </summary>
		/// <returns>The decimal</returns>
		/// <param name="query">A valid sqlite query</param>
		/// <param name="args">arguments</param>
		Task<decimal> ExecuteDecimalAsync(string query, params object[] args);

		/// <summary>
		/// Executes a raw query of type int
		/// </summary>
		/// <returns>The in</returns>
		/// <param name="query">A valid sqlite query</param>
		/// <param name="args">arguments</param>
		Task<int> ExecuteIntAsync(string query, params object[] args);

		/// <summary>
		/// Executes a raw query of type string
		/// </summary>
		/// <returns>The string</returns>
		/// <param name="query">A valid sqlite query</param>
		/// <param name="args">arguments</param>
		Task<string> ExecuteStringAsync(string query, params object[] args);


		/// <summary>
		/// Gets the table sync date stamps.
		/// </summary>
		/// <returns>The table sync date stamps.</returns>
		Task<List<TableSyncDateStamp>> TableSyncDateStamps(string companyCode);

        /// <summary>
        /// Updates the order item counts
        /// </summary>
        /// <param name="offset">Offset</param>
        /// <param name="limit">Limit</param>
        Task UpdateOrderItemCounts(int offset = 0, int limit = 100);

        /// <summary>
        /// Updates the invoice item counts
        /// </summary>
        /// <param name="offset">Offset</param>
        /// <param name="limit">Limit</param>
        Task UpdateInvoiceItemCounts(int offset = 0, int limit = 100);

        /// <summary>
        /// Resets the database.
        /// </summary>
        Task ResetDatabase();

        /// <summary>
        /// Gets the local time the SyncNow/Sync was performed
        /// </summary>
        /// <returns></returns>
        Task<string> LastDatabaseSync();

        /// <summary>
        /// Determines if a defined field exists in a local SQLiteAsync table
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        Task<bool> UDFFieldExists(string fieldName, string tableName);

        /// <summary>
        /// Determines if the company and warehouse has multiple bins
        /// </summary>
        /// <param name="companyCode"></param>
        /// <param name="warehouseCode"></param>
        /// <returns></returns>
        Task<bool> IsMultiBinEnabled4Whse(string companyCode, string warehouseCode);

        /// <summary>
        /// Determines if the company and item has multiple lots
        /// </summary>
        /// <param name="companyCode"></param>
        /// <param name="itemCode"></param>
        /// <returns></returns>
        Task<bool> IsMultiBinEnabled4Item(string companyCode, string itemCode);
    }
}
