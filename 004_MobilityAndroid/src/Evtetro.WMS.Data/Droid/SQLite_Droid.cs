/*
 * Provides the synchronous Android ISQLite implementation, registered with the Xamarin.Forms
 * DependencyService. GetConnection opens a new SQLiteConnection to wmsuser.db3 in MyDocuments on
 * every call, with storeDateTimeAsTicks false so dates are stored as text; GetDatabasePath and
 * GetDocumentsPath both return that same folder.
 */
using System;
using System.IO;
using Xamarin.Forms;
using SQLite;
using Evtetro.WMS.Data.Droid;
using Evtetro.WMS.Sync.Data;
using AndroidEnvironment = System.Environment;

[assembly: Xamarin.Forms.Dependency(typeof(SQLite_Droid))]

namespace Evtetro.WMS.Data.Droid
{
    public class SQLite_Droid : ISQLite
    {
        public SQLite_Droid() { }

        /// <summary>
        /// Every call returns a separate open connection that the caller owns and must close.
        /// </summary>
        public SQLiteConnection GetConnection()
        {
            var sqliteFilename = string.Format("wmsuser.db3");
            string libraryPath = GetDatabasePath();
            var path = Path.Combine(libraryPath, sqliteFilename);
            // Create the connection
            var conn = new SQLiteConnection(path, false);
            // Return the database connection 
            return conn;
        }

        public string GetDatabasePath()
        {
            return AndroidEnvironment.GetFolderPath(AndroidEnvironment.SpecialFolder.MyDocuments);
        }

        public string GetDocumentsPath()
        {
            return AndroidEnvironment.GetFolderPath(AndroidEnvironment.SpecialFolder.MyDocuments);
        }
    }
}
