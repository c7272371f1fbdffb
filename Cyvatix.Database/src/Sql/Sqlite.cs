using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;

namespace Cyvatix.Database.Sql {
  public class Sqlite : SqlStrategy {
    /// <summary>
    /// Creates a query that fetches all table names.
    /// </summary>
    /// <returns>A query that fetches all table names.</returns>
    public override string TableQuery() {
      return "SELECT name FROM sqlite_master WHERE type = 'table'";
    }

    /// <summary>
    /// Creates a query that creates a table given its name and columns, along with the name of the primary key column.
    /// </summary>
    /// <param name="table">The name of the table.</param>
    /// <param name="columns">The table's columns.</param>
    /// <param name="primaryKey">The name of the primary key column.</param>
    /// <returns>A query that creates a table.</returns>
    public override string CreateTableQuery(string table, IDictionary<string, Type> columns, string primaryKey) {
      var sb = new StringBuilder();
      // The primary key is always declared INTEGER PRIMARY KEY, which in SQLite makes it the
      // rowid, so inserts that leave it out get an id assigned. It should not also appear in
      // columns, or the table gets a duplicate column.
      sb.AppendFormat("CREATE TABLE {0} ({1} INTEGER PRIMARY KEY, ", table, primaryKey);

      foreach (KeyValuePair<string, Type> pair in columns) {
        // Dictionary order decides column order in the table.
        sb.AppendFormat("{0} {1}, ", pair.Key, GetTypeAffinity(pair.Value));
      }

      // Remove the trailing ', ' for a valid query and add the closing ')'.
      sb.Remove(sb.Length - 2, 2);
      sb.Append(")");

      return sb.ToString();
    }

    /// <summary>
    /// Non-nullable value types map to NOT NULL columns and their nullable forms allow NULL. Only
    /// the exact types listed are accepted; anything else throws SqlTypeException.
    /// </summary>
    private string GetTypeAffinity(Type type) {
      if (type == typeof(string)) return "TEXT";
      if (type == typeof(int) ||
          type == typeof(long) ||
          type.IsEnum) return "INTEGER NOT NULL";
      if (type == typeof(int?) ||
          type == typeof(long?)) return "INTEGER";
      if (type == typeof(byte[])) return "BLOB";
      if (type == typeof(double)) return "FLOAT NOT NULL";
      if (type == typeof(double?)) return "FLOAT";
      if (type == typeof(float)) return "REAL NOT NULL";
      if (type == typeof(float?)) return "REAL";
      if (type == typeof(DateTime)) return "DATETIME NOT NULL";
      if (type == typeof(DateTime?)) return "DATETIME";
      // A TimeSpan is stored as an INTEGER; the unit is left to the code that binds the value.
      if (type == typeof(TimeSpan)) return "INTEGER NOT NULL";
      if (type == typeof(TimeSpan?)) return "INTEGER";
      if (type == typeof(bool)) return "BIT NOT NULL";
      if (type == typeof(bool?)) return "BIT";

      throw new SqlTypeException("Type of " + type.ToString() + " cannot be saved to an Sqlite database");
    }

    /// <summary>
    /// Creates a insert query.
    /// </summary>
    public override string InsertQuery(string table, ICollection<string> parameters) {
      var sb = new StringBuilder();
      sb.AppendFormat("INSERT INTO {0} (", table);
      var values = new StringBuilder();

      foreach (string par in parameters) {
        sb.AppendFormat("{0}, ", par);
        values.AppendFormat("@{0}, ", par);
      }

      // Remove the trailing ', ' for a valid query.
      sb.Remove(sb.Length - 2, 2);
      values.Remove(values.Length - 2, 2);
      // Add the closing ')' and the values, and select the new primary key afterwards.
      sb.AppendFormat(") VALUES ({0}); SELECT last_insert_rowid()", values);

      return sb.ToString();
    }

    /// <summary>
    /// Creates an update query.
    /// </summary>
    public override string UpdateQuery(string table, ICollection<string> parameters, string identifier) {
      var sb = new StringBuilder();
      sb.AppendFormat("UPDATE {0} SET ", table);

      foreach (string par in parameters) {
        sb.AppendFormat("{0}=@{0}, ", par);
      }

      // Remove the trailing ', ' for a valid query.
      sb.Remove(sb.Length - 2, 2);
      // Add the identifier clause, so the query knows which row to update.
      sb.AppendFormat(" WHERE {0}=@{0}", identifier);

      return sb.ToString();
    }

    /// <summary>
    /// Creates a query that selects rows that match a condition.
    /// </summary>
    /// <param name="table">The table to select from.</param>
    /// <param name="condition">The condition of the selection.</param>
    /// <returns>A query that selects rows that match a condition.</returns>
    public override string WhereQuery(string table, string condition) {
      var sb = new StringBuilder();
      sb.AppendFormat("SELECT * FROM {0} WHERE {1}", table, condition);
      return sb.ToString();
    }
    /// <summary>
    /// Create a query that selects rows with pagination that match a condition.
    /// </summary>
    /// <param name="table">The table to select from.</param>
    /// <param name="condition">The condition of the selection.</param>
    /// <param name="page">The page being accessed.</param>
    /// <param name="pageSize">The number of elements in the page.</param>
    /// <returns>A query that selects rows with pagination.</returns>
    public override string PagedWhereQuery(string table, string condition, int page, int pageSize) {
      var sb = new StringBuilder();
      // Pages are zero-based: page 2 with pageSize 20 gives LIMIT 20 OFFSET 40. The checked
      // multiply throws OverflowException instead of wrapping to a negative offset.
      sb.AppendFormat("SELECT * FROM {0} WHERE {1} LIMIT {2} OFFSET {3}",
          table, condition, pageSize, checked(page * pageSize));
      return sb.ToString();
    }

    /// <summary>
    /// Create a query that fetches all rows of a table.
    /// </summary>
    /// <param name="table">The name of the table to select from.</param>
    /// <returns>A query that fetches all rows of a table.</returns>
    public override string AllQuery(string table) {
      var sb = new StringBuilder();
      sb.AppendFormat("SELECT * FROM {0}", table);

      return sb.ToString();
    }

    /// <summary>
    /// Create a query that fetches all rows of a table, with pagination.
    /// </summary>
    /// <param name="table">The name of the table to select from.</param>
    /// <returns>A query that fetches all rows of a table, with pagination.</returns>
    public override string PagedQuery(string table, int page, int pageSize) {
      var sb = new StringBuilder();
      sb.AppendFormat("SELECT * FROM {0} LIMIT {1} OFFSET {2}",
          table, pageSize, checked(page * pageSize));

      return sb.ToString();
    }

    /// <summary>
    /// Create a delete query.
    /// </summary>
    public override string DeleteQuery(string table, string identifier) {
      var sb = new StringBuilder();
      // Removes every row whose identifier column equals the bound value, for example "DELETE FROM
      // Picture WHERE PictureId=@PictureId".
      sb.AppendFormat("DELETE FROM {0} WHERE {1}=@{1}", table, identifier);

      return sb.ToString();
    }

    /// <summary>
    /// Creates a query that deletes a row from a table that match a condition.
    /// </summary>
    /// <param name="table">The table to delete from.</param>
    /// <param name="condition">The condition on which to select rows that will be deleted.</param>
    /// <returns>A query that deletes a row from a table that match a condition.</returns>
    public override string DeleteWhereQuery(string table, string condition) {
      // The condition is required; every row that matches it is deleted.
      return String.Format("DELETE FROM {0} WHERE {1}", table, condition);
    }
  }
}
