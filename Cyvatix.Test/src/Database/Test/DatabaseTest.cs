namespace Cyvatix.Database.Test
{
  /// <summary>
  /// Derived fixtures get a repository on a new test.db for each test, deleted again afterwards.
  /// </summary>
  public abstract class DatabaseTest
  {
    private const string databasePath = "test.db";

    /// <summary>
    /// Create blank Database connection before each test,
    /// and reinitialize the singleton
    /// </summary>
    [NUnit.Framework.SetUp()]
    public void CreateDatabase()
    {
      // Delete database, before creating it
      DeleteDatabase();
      // Create empty database file and open a connection
      repository = Repository.ConnectSqlite(databasePath);
    }
    
    /// <summary>
    /// Delete database file after each test
    /// </summary>
    [NUnit.Framework.TearDown()]
    public void DeleteDatabase()
    {
      // Dispose sqlite connection
      if (repository != null)
        repository.Dispose();
      // Clearing the field makes the teardown safe to call twice, since setup calls it before
      // connecting.
      repository = null;
      // A pooled connection keeps the deleted file open, so the pool is emptied first
      System.Data.SQLite.SQLiteConnection.ClearAllPools();
      // Sometimes, it doesn't delete the file...
      if (System.IO.File.Exists(databasePath))
        System.IO.File.Delete(databasePath);
    }

    /// <summary>
    /// Null outside a test; only valid between setup and teardown.
    /// </summary>
    protected Repository repository = null;
  }
}
