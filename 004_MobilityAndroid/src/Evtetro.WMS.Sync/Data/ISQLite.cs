namespace Evtetro.WMS.Sync.Data
{
    /// <summary>
    /// Interface for abstracting SQL in a Cross-Platform manner
    /// </summary>
   public interface ISQLite
   {
      /// <summary>
      /// Gets the connection to the datafile
      /// </summary>
      /// <returns>The connection.</returns>
      SQLite.SQLiteConnection GetConnection();

      /// <summary>
      /// ISQLiteAsync has GetDatabasePath but no GetDocumentsPath.
      /// </summary>
      string GetDatabasePath();
      string GetDocumentsPath();
   }
}
