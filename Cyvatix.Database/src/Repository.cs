/*
 * Maps plain classes to database tables by reflection: each type T lives in a table named after
 * the class plus "s", with a key column named after the class plus "Id" whose value the database
 * assigns. The constructor opens the connection, starts a transaction and loads the names of
 * existing tables, and EnsureTable then creates a missing table on first use. Commit and Rollback
 * end the current transaction and immediately begin the next, and Dispose commits what remains
 * unless commits are disabled. The SqlStrategy writes all SQL text, and query rows are copied into
 * new T instances by matching column names to property names without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

using Cyvatix.Database.Sql;

namespace Cyvatix.Database {
	public class Repository : IDisposable {
		/// <summary>
		/// Produces every SQL string; the repository itself only binds parameters and executes the
		/// commands.
		/// </summary>
		SqlStrategy builder;
		DbConnection connection = null;
		/// <summary>
		/// Names of tables known to exist, checked by EnsureTable so that CREATE is not issued
		/// again for them.
		/// </summary>
		List<string> tables = new List<string>();
		// Tables known when the transaction began; those created later go again on Rollback.
		int committedTables = 0;
		DbTransaction transaction = null;
		/// <summary>
		/// When true, Commit and Dispose skip committing, so nothing is made permanent through
		/// them.
		/// </summary>
		bool disableCommit = false;

		public Repository(DbConnection connection, SqlStrategy builder) {
			this.connection = connection;
			this.builder = builder;

			// The connection stays open for the repository's whole lifetime, and the table lookup
			// below runs after the first transaction has begun.
			this.connection.Open();
			transaction = this.connection.BeginTransaction();

			using (DbCommand cmd = this.connection.CreateCommand()) {
				// The strategy's query must return one table name per row, in column 0.
				cmd.CommandText = this.builder.TableQuery();
				using (var r = cmd.ExecuteReader()) {
					if (r.HasRows)
						while (r.Read()) {
							tables.Add(r.GetString(0));
						}
				}
			}
			// Every table loaded here counts as committed, so a Rollback before any Commit keeps
			// these names.
			committedTables = tables.Count;
		}

		/// <summary>
		/// A new transaction starts right after the commit so that later calls always have one, and
		/// tables created so far now count as committed.
		/// </summary>
		public void Commit() {
			if (!disableCommit) {
				transaction.Commit();
				transaction = connection.BeginTransaction();
				committedTables = tables.Count;
			}
		}

		public void Rollback() {
			transaction.Rollback();
			transaction = connection.BeginTransaction();
			// Drops the names of tables created since the last commit, because the rollback undid
			// their creation; for example, with 3 committed and 5 known, this removes 2 names
			// starting at index 3.
			tables.RemoveRange(committedTables, tables.Count - committedTables);
		}

		public static Repository ConnectSqlite(string database) {
			// FailIfMissing=false lets SQLite create the database file when it does not exist.
			var con = new SQLiteConnection("data source=" + database
					+ ";Pooling=true;FailIfMissing=false");
			return new Repository(con, new Sqlite());
		}

		public static Repository ConnectSqlite(string database, bool disableCommit) {
			var repo = ConnectSqlite(database);
			// Set after construction, when the first transaction is already open; the flag affects
			// only later Commit and Dispose calls.
			repo.disableCommit = disableCommit;

			return repo;
		}

		/// <summary>
		/// Throws once Dispose has cleared the connection; otherwise creates T's table when its
		/// name is not in the known list.
		/// </summary>
		void EnsureTable<T>() where T : class, new() {
			if (connection == null)
				throw new ObjectDisposedException(
						"connection", "The database connection have been closed/disposed.");

			if (!tables.Contains(TableName<T>()))
				CreateTable<T>();
		}

		string TableName<T>() where T : class, new() {
			// Appends "s" to the class name with no plural rules, so FoodGroup becomes FoodGroups
			// and RecipeRow becomes RecipeRows.
			return typeof(T).Name + "s";
		}

		/// <summary>
		/// Builds a map from property name to type for every public property except the key, then
		/// lets the strategy write the CREATE statement with the key column named separately.
		/// </summary>
		public void CreateTable<T>() where T : class, new() {
			if (connection == null)
				throw new ObjectDisposedException(
						"connection", "The database connection have been closed/disposed.");

			using (DbCommand cmd = connection.CreateCommand()) {
				// Use reflection to get a dictionary of properties and types:
				var fields = new Dictionary<string, Type>();
				foreach (PropertyInfo prop in typeof(T).GetProperties()) {
					// This member must be set by the database:
					if (string.Compare(prop.Name, typeof(T).Name+"Id", true) == 0)
						continue;

					fields.Add(prop.Name, prop.PropertyType);
				}

				cmd.CommandText = builder.CreateTableQuery(
						TableName<T>(), fields, typeof(T).Name+"Id");
				cmd.ExecuteNonQuery();
				// Recorded so that EnsureTable skips this table next time; Rollback removes the
				// name again if the creation was never committed.
				tables.Add(TableName<T>());
			}
		}

		public void Add<T>(T item) where T : class, new() {
			EnsureTable<T>();

			using (DbCommand cmd = connection.CreateCommand()) {
				List<string> fields = new List<string>();

				var props = typeof(T).GetProperties();
				foreach (PropertyInfo prop in props) {
					if (string.Compare(prop.Name, typeof(T).Name+"Id") != 0) {
						fields.Add(prop.Name);

						var param = cmd.CreateParameter();
						param.ParameterName = "@" + prop.Name;
						param.Value = prop.GetValue(item, null);
						cmd.Parameters.Add(param);
					}
				}

				cmd.CommandText = builder.InsertQuery(TableName<T>(), fields);
				// The strategy's insert query must return the new row id as a 64-bit value; the
				// cast throws if it returns null or another type.
				long id = (long)cmd.ExecuteScalar();

				props = typeof(T).GetProperties();
				foreach (PropertyInfo prop in props) {
					// The key property must accept a long, or SetValue throws.
					if (string.Compare(prop.Name, typeof(T).Name+"Id") == 0)
						prop.SetValue(item, id, null );
				}
			}
		}

		/// <summary>
		/// Returns true when exactly one row matched the key and false when none did; more than one
		/// match throws.
		/// </summary>
		public bool Update<T>(T item) where T : class, new() {
			EnsureTable<T>();

			using (DbCommand cmd = connection.CreateCommand()) {
				List<string> fields = new List<string>();

				long id = 0;
				foreach (PropertyInfo prop in typeof(T).GetProperties()) {
					// Only a long-typed property counts as the key, so a key of any other type
					// becomes a SET field and id stays 0.
					if (string.Compare(prop.Name, typeof(T).Name+"Id") == 0
							&& prop.PropertyType == typeof(long)) {
						id = (long)prop.GetValue(item, null);
						continue;
					}

					fields.Add(prop.Name);

					var param = cmd.CreateParameter();
					param.ParameterName = "@" + prop.Name;
					param.Value = prop.GetValue(item, null);
					cmd.Parameters.Add(param);
				}

				// Zero means the item was never stored, because Add sets the key, so an unsaved
				// item or a type without a long key fails here.
				if (id == 0)
					throw new Exception("Type must have an identifier");

				// The key is bound last, under the @<Type>Id name that the strategy's WHERE clause
				// uses.
				var idParam = cmd.CreateParameter();
				idParam.ParameterName = "@" + typeof(T).Name + "Id";
				idParam.Value = id;
				cmd.Parameters.Add(idParam);

				cmd.CommandText = builder.UpdateQuery(
						TableName<T>(), fields, typeof(T).Name + "Id");

				int count = cmd.ExecuteNonQuery();
				if (count > 1)
					throw new Exception("More than one row was updated!");

				return count == 1;
			}
		}

		/// <summary>
		/// Returns false without a database call when the key is already 0; otherwise it zeroes the
		/// key on the item before deleting, so the item looks unsaved even if no row then matches.
		/// </summary>
		public bool Delete<T>(T item) where T : class, new() {
			EnsureTable<T>();

			using (DbCommand cmd = connection.CreateCommand()) {
				long id = 0;
				foreach (PropertyInfo prop in typeof(T).GetProperties()) {
					if (string.Compare(prop.Name, typeof(T).Name+"Id") == 0
							&& prop.PropertyType == typeof(long)) {
						id = (long)prop.GetValue(item, null);
						if (id == 0)
							return false;
						prop.SetValue(item, 0L, null);
						continue;
					}
				}

				// Reached only when there is no long-typed key property, because a zero key has
				// already returned false above.
				if (id == 0)
					throw new Exception("Type must have an identifier");

				cmd.CommandText = builder.DeleteQuery(
						TableName<T>(), typeof(T).Name + "Id");

				var idParam = cmd.CreateParameter();
				idParam.ParameterName = "@" + typeof(T).Name + "Id";
				idParam.Value = id;
				cmd.Parameters.Add(idParam);

				int count = cmd.ExecuteNonQuery();
				if (count > 1)
					throw new Exception("More than one row was deleted in the database");

				return count == 1;
			}
		}

		public int DeleteWhere<T>(string condition, params object[] parameters)
				where T : class, new() {
			EnsureTable<T>();

			using (DbCommand cmd = connection.CreateCommand()) {
				cmd.CommandText = builder.DeleteWhereQuery(TableName<T>(), condition);

				int i = 0;
				foreach (var p in parameters) {
					var param = cmd.CreateParameter();
					param.ParameterName = "@" + i++;
					param.Value = p;
					cmd.Parameters.Add(param);
				}

				return cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The result is lazy: the SQL runs only when the sequence is enumerated, and each
		/// enumeration runs it again.
		/// </summary>
		public IEnumerable<T> Where<T>(string condition, params object[] parameters)
				where T : class, new() {
			return Query<T>(builder.WhereQuery(TableName<T>(), condition), parameters);
		}

		/// <summary>
		/// Asks the strategy for a page at 0 with size 1, then returns the first row, or null when
		/// none matches.
		/// </summary>
		public T SingleWhere<T>(string condition, params object[] parameters)
				where T : class, new() {
			return SingleQuery<T>(
					builder.PagedWhereQuery(TableName<T>(), condition, 0,1), parameters);
		}

		public IEnumerable<T> All<T>() where T : class, new() {
			return Query<T>(builder.AllQuery(TableName<T>()));
		}

		public IEnumerable<T> Paged<T>(int page, int pageSize) where T : class, new() {
			return Query<T>(builder.PagedQuery(TableName<T>(), page, pageSize));
		}

		/// <summary>
		/// An iterator method, so the table check, parameter binding and command run on the first
		/// MoveNext, and the command and reader stay open until enumeration ends or the enumerator
		/// is disposed.
		/// </summary>
		public IEnumerable<T> Query<T>(string sql, params object[] parameters)
				where T : class, new() {
			EnsureTable<T>();

			using (DbCommand cmd = connection.CreateCommand()) {
				cmd.CommandText = sql;
				int i=0;
				foreach (var p in parameters) {
					var param = cmd.CreateParameter();
					param.ParameterName = "@" + i++;
					param.Value = p;
					cmd.Parameters.Add(param);
				}

				using (var r = cmd.ExecuteReader()) {
					// An empty result ends the sequence before any item is created.
					if (!r.HasRows)
						yield break;

					while (r.Read()) {
						T item = new T();
						// For each column, every property is scanned for a name that matches
						// without regard to case; columns with no matching property are ignored,
						// and properties with no column keep their defaults.
						for (int f = 0; f < r.FieldCount; ++f) {
							foreach (PropertyInfo prop in typeof(T).GetProperties()) {
								if (string.Compare(prop.Name, r.GetName(f), true) == 0) {
									object val = null;
									if (!r.IsDBNull(f)) {
										val = r.GetValue(f);
										Type fieldType = prop.PropertyType;
										// Conversion happens only when the column's type differs
										// from the property's; for example, a long value read into
										// an int property becomes Convert.ChangeType(value,
										// typeof(int)).
										if (fieldType != r.GetFieldType(f)) {
											if (fieldType.IsGenericType && 
													fieldType.GetGenericTypeDefinition() ==
														typeof(Nullable<int>).GetGenericTypeDefinition()) {
												// Nullable<X> is unwrapped to X because
												// Convert.ChangeType cannot target a Nullable type;
												// the boxed X then sets the nullable property.
												fieldType = Nullable.GetUnderlyingType(fieldType);
											}
											// An enum property receives its stored number as that enum.
											val = fieldType.IsEnum ? Enum.ToObject(fieldType, val) : Convert.ChangeType(val, fieldType);
										}
									}
									prop.SetValue(item, val, null);
									continue;
								}
							}
						}
						yield return item;
					}
				}
			}
		}

		/// <summary>
		/// Returns the first mapped row or null; leaving the foreach early disposes the iterator,
		/// which closes its reader and command.
		/// </summary>
		public T SingleQuery<T>(string sql, params object[] parameters)
				where T : class, new() {
			foreach (var item in Query<T>(sql, parameters))
				return item;

			return default(T);
		}

		/// <summary>
		/// Commits any open transaction unless commits are disabled, then disposes it and the
		/// connection; nulling both makes a second call do nothing and makes later data calls throw
		/// through EnsureTable.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				if (transaction != null) {
					if (!disableCommit)
						transaction.Commit();
					transaction.Dispose();
					transaction = null;
				}
				if (connection != null)
					connection.Dispose();
				connection = null;
			}
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Passes false, so the finalizer neither commits nor disposes anything.
		/// </summary>
		~Repository() {
			Dispose(false);
		}

		/// <summary>
		/// Same as Dispose, including the final commit.
		/// </summary>
		public void Close() {
			Dispose();
		}
	}
}
