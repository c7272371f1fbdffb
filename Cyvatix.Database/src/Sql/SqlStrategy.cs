using System.Collections.Generic;
using System;

namespace Cyvatix.Database.Sql {
  /// <summary>
  /// Picks the SQL dialect for building queries; each method only builds a query string and never
  /// runs it. Table, column and condition text go in as written, so callers must supply valid
  /// identifiers and conditions.
  /// </summary>
  public abstract class SqlStrategy {
    /// <summary>
    /// Creates a query that fetches all table names.
    /// </summary>
    /// <returns>A query that fetches all table names.</returns>
    public abstract string TableQuery();

    /// <summary>
    /// Creates a query that creates a table given its name and columns, along with the name of the primary key column.
    /// </summary>
    /// <param name="table">The name of the table.</param>
    /// <param name="columns">The table's columns.</param>
    /// <param name="primaryKey">The name of the primary key column.</param>
    /// <returns>A query that creates a table.</returns>
    public abstract string CreateTableQuery(string table, IDictionary<string, Type> columns, string primaryKey);

    /// <summary>
    /// Creates a query that inserts a row into a given table.
    /// </summary>
    /// <param name="table">The table to insert into.</param>
    /// <param name="parameters">Collection of column names of the inserted row.</param>
    /// <returns>A query that inserts a row into a table.</returns>
    public abstract string InsertQuery(string table, ICollection<string> parameters);

    /// <summary>
    /// Creates a query that updates a row in a given table.
    /// </summary>
    /// <param name="table">The table to update.</param>
    /// <param name="parameters">Collection of column names to update.</param>
    /// <param name="identifier">The name of the identifying column, used to identify the row to update.</param>
    /// <returns>A query that updates a row in a table.</returns>
    public abstract string UpdateQuery(string table, ICollection<string> parameters, string identifier);

    /// <summary>
    /// Create a query that selects rows that match a condition.
    /// </summary>
    /// <param name="table">The table to select from.</param>
    /// <param name="condition">The condition of the selection.</param>
    /// <returns>A query that selects rows that match a condition.</returns>
    public abstract string WhereQuery(string table, string condition);

    /// <summary>
    /// Create a query that selects rows with pagination that match a condition.
    /// </summary>
    /// <param name="table">The table to select from.</param>
    /// <param name="condition">The condition of the selection.</param>
    /// <param name="page">The page being accessed.</param>
    /// <param name="pageSize">The number of elements in the page.</param>
    /// <returns>A query that selects rows with pagination.</returns>
    public abstract string PagedWhereQuery(string table, string condition, int page, int pageSize);

    /// <summary>
    /// Creates a query that fetches all rows of a table.
    /// </summary>
    /// <param name="table">The name of the table to select from.</param>
    /// <returns>A query that fetches all rows of a table.</returns>
    public abstract string AllQuery(string table);

    /// <summary>
    /// Create a query that fetches all rows of a table, with pagination.
    /// </summary>
    /// <param name="table">The name of the table to select from.</param>
    /// <returns>A query that fetches all rows of a table, with pagination.</returns>
    public abstract string PagedQuery(string table, int page, int pageSize);

    /// <summary>
    /// Creates a query that deletes a row from a table.
    /// </summary>
    /// <param name="table">The table to delete from.</param>
    /// <param name="identifier">The name of the identifying column, used to identify which row to delete.</param>
    /// <returns>A query that deletes a row from a table.</returns>
    public abstract string DeleteQuery(string table, string identifier);

    /// <summary>
    /// Creates a query that deletes a row from a table that match a condition.
    /// </summary>
    /// <param name="table">The table to delete from.</param>
    /// <param name="condition">The condition on which to select rows that will be deleted.</param>
    /// <returns>A query that deletes a row from a table that match a condition.</returns>
    public abstract string DeleteWhereQuery(string table, string condition);
  }
}
