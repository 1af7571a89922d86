using Evtetro.WMS.Sync.Data;
using Evtetro.WMS.Sync.Model;
using System.Collections;
using System.Collections.Generic;

namespace Evtetro.WMS.Sync.Services
{
    /// <summary>
    /// Service for accessing the local database
    /// </summary>
    public interface IDataService
    {
        //
        //
        // ========================================================================================

        /// <summary>
        /// Reads the record with the matching id from the local table.
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="id">Identifier.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        T GetItem<T>(int id) where T : IBusinessEntity, new();

        //
        //
        // ========================================================================================

        /// <summary>
        /// Saves the item.  If the item's ID = 0 then performs an SQL Insert, else performs a SQL Update
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="item">Item.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        int SaveItem<T>(T item) where T : IBusinessEntity;

        /// <summary>
        /// Saves all items.
        /// </summary>
        /// <returns>The all items.</returns>
        /// <param name="items">Items.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        int SaveAllItems<T>(IEnumerable<T> items);

        /// <summary>
        /// Deletes the item.
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="id">Identifier.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        int DeleteItem<T>(int id) where T : IBusinessEntity, new();

        //
        //
        // ========================================================================================

        /// <summary>
        /// Delete all rows for the given table
        /// </summary>
        /// <returns>The row count deleted</returns>
        /// <param name="sTableName">The table name</param>
        /// <param name="companyCode">Optional Company Code</param>
        int DeleteAll(string sTableName, string companyCode = "*");

        /// <summary>
        /// Deletes all records.
        /// </summary>
        /// <param name="sTable">The table.</param>
        /// <param name="companyCode">The company code.</param>
        /// <param name="keepNew">If set to <c>true</c> keeps the new.</param>
        int DeleteAllRecords(string sTable, string companyCode, bool keepNew);

        /// <summary>
        /// Deletes all records.
        /// </summary>
        /// <returns>The all records.</returns>
        /// <param name="sTableName">Table Name</param>
        /// <param name="companyCode">Company Code</param>
        int DeleteAllRecords(string sTableName, string companyCode = "*");

        /// <summary>
        /// Count the count of rows in the table
        /// </summary>
        /// <returns>The count.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        int Count<T>() where T : new();

        //
        //
        // ========================================================================================

        /// <summary>
        /// Gets the record with the matching id from the local table.
        /// </summary>
        /// <returns>The item reads from the local database.</returns>
        /// <param name="id">Identifier.</param>
        T GetItemString<T>(string id) where T : IBusinessStringEntity, new();

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <returns>The items.</returns>
        IEnumerable<T> GetItemsString<T>() where T : new();

        /// <summary>
        /// Gets the items based on the blank/null company.
        /// </summary>
        /// <returns>The items.</returns>
        IEnumerable<T> GetItemsString<T>(string likeCompany) where T : new();

        /// <summary>
        /// Saves the item.  If the item's ID = 0 then performs an SQL Insert, else performs a SQL Update
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="item">Item.</param>
        int SaveItemString<T>(T item) where T : IBusinessStringEntity;

        /// <summary>
        /// Saves all items.
        /// </summary>
        /// <returns>The all items.</returns>
        /// <param name="items">Items.</param>
        int SaveAllItemsString<T>(IEnumerable<T> items);

        /// <summary>
        /// Updates all item.  All of the items passed must be the same type
        /// Internally the type is determined by getting the type of the first 
        /// item in the list.  This first type is then used for all types.
        /// </summary>
        /// <returns>The all.</returns>
        /// <param name="objects">The objects. Must be identical types</param>
        int UpdateAllString(IEnumerable objects);

        /// <summary>
        /// Inserts the item.  If the item's ID = 0 then performs an SQL Insert, else it throws an error
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="item">Item.</param>
        int InsertItemString<T>(T item) where T : IBusinessStringEntity;

        /// <summary>
        /// Deletes the item.
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="id">Identifier.</param>
        int DeleteItemString<T>(string id) where T : IBusinessStringEntity, new();

        /// <summary>
        /// Count the count of rows in the table
        /// </summary>
        /// <returns>The count.</returns>
        int CountString<T>() where T : new();

        /// <summary>
        /// Counts the records based on the table name.
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="tablename">Tablename.</param>
        /// <param name="companyCode">Company code.</param>
        int Count(string tablename, string companyCode);

        /// <summary>
        /// Deletes the missing records.
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="tablename">Tablename.</param>
        /// <param name="list">List.</param>
        int DeleteMissingRecords(string tablename, string[] list);

        /// <summary>
        /// Deletes the missing company records.
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="tablename">Tablename.</param>
        /// <param name="list">List.</param>
        /// <param name="companyCode">Company code.</param>
        int DeleteMissingCompanyRecords(string tablename, string[] list, string companyCode);

        //
        //
        // ========================================================================================

        /// <summary>
        /// Performs a raw sqlite query and returns the results as a List of instances of your data model class
        /// </summary>
        /// <returns>The list.</returns>
        /// <param name="query">Valid SQLite SQL Query</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        List<T> QueryString<T>(string query, params object[] args) where T : new();

        /// <summary>
        /// Executes a raw SQLite Scalar.  For the common query SELECT Count(*)
        /// </summary>
        /// <returns>The scalar.</returns>
        /// <param name="query">Query.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        T ExecuteScalar<T>(string query, params object[] args);

        /// <summary>
        /// Executes a raw query of type long
        /// </summary>
        /// <returns>The Long</returns>
        /// <param name="query">A valid sqlite query</param>
        /// <param name="args">arguments</param>
        long ExecuteLong(string query, params object[] args);

        /// <summary>
        /// Executes a raw query of type int
        /// </summary>
        /// <returns>The int</returns>
        /// <param name="query">A valid sqlite query</param>
        /// <param name="args">arguments</param>
        int ExecuteInt(string query, params object[] args);


        /// <summary>
        /// Executes a raw insert, delete, update query
        /// </summary>
        /// <returns>The value returned from the SQL execution</returns>
        /// <param name="query">Query.</param>
        int ExecuteQuery(string query, params object[] args);

        //
        //
        // ========================================================================================

        /// <summary>
        /// Gets or sets the default settings.  Used for DefaultBin and SerialNumberPrintFlag
        /// </summary>
        /// <value>The default setting.</value>
        DefSetup DefaultSetting
        {
            // SaveDefaultSetting takes no argument, so what it writes can only come from state the
            // service holds, such as this property. Set the property before calling it.
            get;
            set;
        }

        /// <summary>
        /// Saves the default setting.
        /// </summary>
        /// <returns>The default setting.</returns>
        int SaveDefaultSetting();

        /// <summary>
        /// Save Put Away Data
        /// </summary>
        /// <param name="setup">Saves Default Put Away Data's</param>
        void PutAwayData(WMSSetup setup);

        /// <summary>
        /// Reset the database
        /// </summary>
        void ResetDatabase();
    }
}
