/*
 * Wraps one sqlite-net async connection, taken from ISQLiteAsync, as the device's local store for
 * batch mode. The constructor creates every table in Tables before any other call can run.
 * ResetDatabase drops and recreates that same list, so a new table type must be added there.
 * Int-keyed entities are stored through SaveItem (insert when ID is 0, otherwise update), and
 * string-keyed ones through InsertOrReplace. The raw SQL helpers bind their values as ?
 * parameters, and LastRowId is state that every caller shares, written by SaveItem's insert.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Sync.Data;
using Evtetro.WMS.Sync.Model;
using SQLite;

namespace Evtetro.WMS.Sync.Services
{
	/// <summary>
	/// The device's local database (batch mode): the tables of Evtetro.WMS.Sync.Model on the ISQLiteAsync connection.
	/// </summary>
	public class DataAsyncService : IDataAsyncService
	{
		// The tables batch mode reads and writes, created when the service starts.
		internal static readonly Type[] Tables =
		{
			typeof(PopulateMaster), typeof(Item), typeof(ItemLotSerial), typeof(ItemWarehouse), typeof(MultiBin), typeof(OrderTierDist),
			typeof(PurchaseOrderItem), typeof(Evtetro.WMS.Desktop.DataAccess.PurchaseOrder), typeof(SalesOrder), typeof(SalesOrderItem),
			typeof(Warehouse), typeof(ProductLine), typeof(Pallet), typeof(AliasItem), typeof(UnitsOfMeasure), typeof(FreezeItem),
			typeof(InvoiceItem), typeof(TableSyncDateStamp), typeof(SyncHistory),
		};

		/// <summary>
		/// Kept so that ResetPool can ask the same source for a fresh connection after it resets
		/// its pool.
		/// </summary>
		private readonly ISQLiteAsync _sqlite;
		/// <summary>
		/// Not readonly, because ResetPool swaps it. Every query reads the field at call time, so
		/// calls made after a reset use the new connection.
		/// </summary>
		private SQLiteAsyncConnection _connection;

		public DataAsyncService(ISQLiteAsync sqlite)
		{
			_sqlite = sqlite;
			_connection = sqlite.GetConnection();
			// Wait blocks the constructor until the tables exist. A failure therefore surfaces
			// here, wrapped in an AggregateException, and not on a later query.
			_connection.CreateTablesAsync(CreateFlags.None, Tables).Wait();
		}

		public string DatabaseFileName => _connection.DatabasePath;

		/// <summary>
		/// Holds the ID of the last row that SaveItem inserted, whichever caller saved it. The
		/// mapper reads it right after awaiting its own SaveItem to fill response.ID.
		/// </summary>
		public int LastRowId { get; private set; }

		public void ResetPool()
		{
			_sqlite.ResetPool();
			_connection = _sqlite.GetConnection();
		}

		public Task<T> GetItem<T>(int id) where T : IBusinessEntity, new() => _connection.FindAsync<T>(id);

		public async Task<int> SaveItem<T>(T item) where T : IBusinessEntity
		{
			// ID 0 marks a row not yet stored. Example: a new collected line with ID 0 is inserted
			// and LastRowId takes the ID it then carries; a line with ID 57 is updated in place
			// and LastRowId keeps its previous value.
			if (item.ID != 0)
				return await _connection.UpdateAsync(item).ConfigureAwait(false);
			int rows = await _connection.InsertAsync(item).ConfigureAwait(false);
			LastRowId = item.ID;
			return rows;
		}

		public async Task<int> SaveAllItems<T>(IEnumerable<T> items) where T : IBusinessEntity
		{
			int rows = 0;
			// Items are saved one at a time with no transaction, so a failure part way leaves the
			// earlier ones stored. An empty sequence returns 0.
			foreach (var item in items)
				rows += await SaveItem(item).ConfigureAwait(false);
			return rows;
		}

		public Task<int> DeleteItem<T>(int id) where T : IBusinessEntity, new() => _connection.DeleteAsync<T>(id);

		/// <summary>
		/// The default "*" matches every company through the (? = '*' or CompanyCode = ?) test, so
		/// DeleteAll("Item") empties the whole table.
		/// </summary>
		public Task<int> DeleteAll(string sTableName, string companyCode = "*") => DeleteAllRecords(sTableName, companyCode);

		// keepNew: rows collected on the device and not yet sent (Processing 1) stay.
		public Task<int> DeleteAllRecords(string sTable, string companyCode, bool keepNew) =>
			_connection.ExecuteAsync($"delete from {sTable} where (? = '*' or CompanyCode = ?)" + (keepNew ? " and Processing <> 1" : ""), companyCode, companyCode);

		/// <summary>
		/// keepNew is false here, so lines collected on the device and not yet sent are deleted as
		/// well.
		/// </summary>
		public Task<int> DeleteAllRecords(string sTableName, string companyCode = "*") => DeleteAllRecords(sTableName, companyCode, false);

		public Task<int> Count<T>() where T : IBusinessEntity, new() => _connection.Table<T>().CountAsync();

		public Task<T> GetItemString<T>(string id) where T : IBusinessStringEntity, new() => _connection.FindAsync<T>(id);

		public async Task<IEnumerable<T>> GetItems<T>() where T : IBusinessEntity, new() => await _connection.Table<T>().ToListAsync().ConfigureAwait(false);

		public async Task<IEnumerable<T>> GetItemsString<T>() where T : IBusinessStringEntity, new() => await _connection.Table<T>().ToListAsync().ConfigureAwait(false);

		// Keys are "No||Company": the rows of a company end with it.
		public async Task<IEnumerable<T>> GetItemsString<T>(string likeCompany) where T : IBusinessStringEntity, new() =>
			(await _connection.Table<T>().ToListAsync().ConfigureAwait(false)).Where(i => i.ID != null && i.ID.EndsWith("||" + likeCompany));

		/// <summary>
		/// InsertOrReplace keys on the primary key, so saving a row whose ID is already stored
		/// replaces that row and does not fail.
		/// </summary>
		public Task<int> SaveItemString<T>(T item) where T : IBusinessStringEntity => _connection.InsertOrReplaceAsync(item);

		public async Task<int> SaveAllItemsString<T>(IEnumerable<T> items) where T : IBusinessStringEntity
		{
			int rows = 0;
			// All rows go in one transaction: if any InsertOrReplace throws, the batch is rolled
			// back and the exception reaches the caller. rows is summed inside the callback and is
			// complete once the await returns.
			await _connection.RunInTransactionAsync(db => { foreach (var item in items) rows += db.InsertOrReplace(item); }).ConfigureAwait(false);
			return rows;
		}

		public Task<int> UpdateAllString(IEnumerable objects) => _connection.UpdateAllAsync(objects);

		public Task<int> InsertItemString<T>(T item) where T : IBusinessStringEntity => _connection.InsertAsync(item);

		public Task<int> DeleteItemString<T>(string id) where T : IBusinessStringEntity, new() => _connection.DeleteAsync<T>(id);

		public Task<int> CountString<T>() where T : IBusinessStringEntity, new() => _connection.Table<T>().CountAsync();

		/// <summary>
		/// Unlike DeleteAllRecords there is no "*" form here: only rows of the given company are
		/// counted.
		/// </summary>
		public Task<int> Count(string tablename, string companyCode) =>
			_connection.ExecuteScalarAsync<int>($"select count(*) from {tablename} where CompanyCode = ?", companyCode);

		// Deletes the rows whose ID the server no longer lists.
		public Task<int> DeleteMissingRecords(string tablename, string[] list) =>
			_connection.ExecuteAsync($"delete from {tablename} where ID not in ({string.Join(",", list.Select(_ => "?"))})", list.Cast<object>().ToArray());

		/// <summary>
		/// companyCode binds first, then one ? for each ID in list order. Example: list {"A","B"}
		/// gives "ID not in (?,?)" with args company, A, B.
		/// </summary>
		public Task<int> DeleteMissingCompanyRecords(string tablename, string[] list, string companyCode) =>
			_connection.ExecuteAsync($"delete from {tablename} where CompanyCode = ? and ID not in ({string.Join(",", list.Select(_ => "?"))})",
				new object[] { companyCode }.Concat(list).ToArray());

		// Item rows of items the company no longer has.
		public Task<int> DeleteOrphanedItems() =>
			_connection.ExecuteAsync("delete from ItemWarehouse where not exists (select 1 from Item where Item.CompanyCode = ItemWarehouse.CompanyCode and Item.ItemCode = ItemWarehouse.ItemCode)");

		public Task<List<T>> QueryString<T>(string query, params object[] args) where T : new() => _connection.QueryAsync<T>(query, args);

		/// <summary>
		/// Returns the first mapped row, or null when the query finds none.
		/// </summary>
		public async Task<T> QueryStringNonList<T>(string query, params object[] args) where T : new() =>
			(await _connection.QueryAsync<T>(query, args).ConfigureAwait(false)).FirstOrDefault();

		public Task<int> ExecuteQuery(string query, params object[] args) => _connection.ExecuteAsync(query, args);

		public Task<T> ExecuteScalarAsync<T>(string query, params object[] args) => _connection.ExecuteScalarAsync<T>(query, args);

		public Task<long> ExecuteLongAsync(string query, params object[] args) => _connection.ExecuteScalarAsync<long>(query, args);

		/// <summary>
		/// The scalar is read as a double and converted. A NULL result, such as sum() over no rows,
		/// reads as 0, and the mapper's sum(Qty) queries rely on that.
		/// </summary>
		public async Task<decimal> ExecuteDecimalAsync(string query, params object[] args) =>
			Convert.ToDecimal(await _connection.ExecuteScalarAsync<double>(query, args).ConfigureAwait(false));

		public Task<int> ExecuteIntAsync(string query, params object[] args) => _connection.ExecuteScalarAsync<int>(query, args);

		public Task<string> ExecuteStringAsync(string query, params object[] args) => _connection.ExecuteScalarAsync<string>(query, args);

		public Task<List<TableSyncDateStamp>> TableSyncDateStamps(string companyCode) =>
			_connection.Table<TableSyncDateStamp>().Where(t => t.CompanyCode == companyCode).ToListAsync();

		// The line counts kept on each order header.
		public Task UpdateOrderItemCounts(int offset = 0, int limit = 100) =>
			_connection.ExecuteAsync("update SalesOrder set ItemCount = (select count(*) from SalesOrderItem i where i.CompanyCode = SalesOrder.CompanyCode and i.SalesOrderNo = SalesOrder.SalesOrderNo) where ID in (select ID from SalesOrder limit ? offset ?)", limit, offset);

		public Task UpdateInvoiceItemCounts(int offset = 0, int limit = 100) => Task.CompletedTask;

		/// <summary>
		/// Drops every table in Tables, collected lines included, then recreates them empty.
		/// </summary>
		public async Task ResetDatabase()
		{
			foreach (var table in Tables)
				await _connection.ExecuteAsync($"drop table if exists {table.Name}").ConfigureAwait(false);
			await _connection.CreateTablesAsync(CreateFlags.None, Tables).ConfigureAwait(false);
		}

		/// <summary>
		/// The SyncHistory row with the highest ID counts as the latest and is returned as its
		/// ToString text; the result is an empty string when there is no history.
		/// </summary>
		public async Task<string> LastDatabaseSync() =>
			(await _connection.Table<SyncHistory>().OrderByDescending(h => h.ID).FirstOrDefaultAsync().ConfigureAwait(false))?.ToString() ?? string.Empty;

		/// <summary>
		/// Column names are compared without case. A table that does not exist has no columns, so
		/// the answer is false.
		/// </summary>
		public async Task<bool> UDFFieldExists(string fieldName, string tableName) =>
			(await _connection.GetTableInfoAsync(tableName).ConfigureAwait(false)).Any(c => c.Name.Equals(fieldName, StringComparison.OrdinalIgnoreCase));

		/// <summary>
		/// Warehouses are matched on ERPCode, the code that the other tables carry as
		/// WarehouseCode.
		/// </summary>
		public async Task<bool> IsMultiBinEnabled4Whse(string companyCode, string warehouseCode) =>
			await _connection.ExecuteScalarAsync<int>("select count(*) from Warehouse where CompanyCode = ? and ERPCode = ? and IsMultiBin = 1", companyCode, warehouseCode).ConfigureAwait(false) > 0;

		/// <summary>
		/// The item's multi-bin flag follows its DefaultWarehouseCode: the answer is true only when
		/// that warehouse is multi-bin.
		/// </summary>
		public async Task<bool> IsMultiBinEnabled4Item(string companyCode, string itemCode) =>
			await _connection.ExecuteScalarAsync<int>("select count(*) from Item join Warehouse on Warehouse.CompanyCode = Item.CompanyCode and Warehouse.ERPCode = Item.DefaultWarehouseCode where Item.CompanyCode = ? and Item.ItemCode = ? and Warehouse.IsMultiBin = 1", companyCode, itemCode).ConfigureAwait(false) > 0;
	}
}
