/*
 * Provides the Android ISQLiteAsync implementation, registered with the Xamarin.Forms
 * DependencyService through the assembly attribute. Each GetConnection call builds a new
 * SQLiteAsyncConnection to wmsdata.db3 in the MyDocuments folder, passing false for
 * storeDateTimeAsTicks so DateTime values are stored as text. ResetPool clears sqlite-net's shared
 * pool of async connections.
 */
using System;
using System.IO;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using SQLite;
using Evtetro.WMS.Data.Droid;
using Evtetro.WMS.Sync.Data;
using AndroidEnvironment = System.Environment;

[assembly: Xamarin.Forms.Dependency(typeof(SQLiteAsync_Droid))]

namespace Evtetro.WMS.Data.Droid
{
    public class SQLiteAsync_Droid : ISQLiteAsync
    {
        public SQLiteAsync_Droid() { }

        public SQLiteAsyncConnection GetConnection()
        {
            var sqliteFilename = string.Format("wmsdata.db3");
            string libraryPath = GetDatabasePath();
            var path = Path.Combine(libraryPath, sqliteFilename);
            // Create the connection
            var conn = new SQLiteAsyncConnection(path, false);
            // Return the database connection 
            return conn;
        }

        public string GetDatabasePath()
        {
            return  AndroidEnvironment.GetFolderPath(AndroidEnvironment.SpecialFolder.MyDocuments);
        }

        public void ResetPool()
        {
            SQLiteAsyncConnection.ResetPool();
        }
    }
}
