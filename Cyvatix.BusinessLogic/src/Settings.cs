using System;

namespace Cyvatix.BusinessLogic {
    /// <summary>
    /// Application settings stored as key/value pairs in a sqlite database.
    /// </summary>
    public class Settings: IDisposable { // Singleton pattern, keeps the connection open...

        /// <summary>
        /// With this we can use Settings.Instance["something"] = "some value", and all awesome!
        /// </summary>
        /// <param name="key">Unique setting name.</param>
        /// <returns>Setting value.</returns>
        public string this[string key] {
            get {
                Database.Setting setting = repository.SingleWhere<Database.Setting>("Key = @0", key);
                if (setting == null) return null;
                return setting.Value;
            }
            set {
                // Looks the key up first so each key is stored once; assigning null keeps the row
                // with a null value.
                Database.Setting setting = repository.SingleWhere<Database.Setting>("Key = @0", key);
                if (setting == null) {
                    setting = new Database.Setting(); // Add
                    setting.Key = key;
                    setting.Value = value;
                    repository.Add(setting);
                }
                else { // Update
                    setting.Value = value;
                    repository.Update(setting);
                }
            }
        }
        /// <summary>
        /// Return setting value or NULL if unset.
        /// </summary>
        /// <param name="key">Setting key</param>
        /// <returns>Setting value or NULL</returns>
        public string GetValue(string key) {
            return this[key];
        }
        /// <summary>
        /// Return setting value or fallback value if setting is unset.
        /// </summary>
        /// <param name="key">Setting key.</param>
        /// <param name="default">Default value if setting key is unset.</param>
        /// <returns>Setting value or the default value.</returns>
        public string GetValue(string key, string @default) {
            string value = this[key];
            // A stored null and a missing key both give the fallback; an empty string is returned
            // as is.
            return value ?? @default;
        }

        /// <summary>
        /// Save the setting.  NOTE; this will commit all..
        /// </summary>
        public void Save() {
            // Commits everything pending on the shared repository, including changes other code
            // made through Repo.
            repository.Commit();
        }
        /// <summary>
        /// Opens database at "database" and keeps connection open..
        /// </summary>
        /// <param name="database">Path to sqlite database.</param>
        public void OpenSqliteDatabase(string database) {
            // Releases the previous connection before replacing it, so reopening never leaves the
            // old file open.
            if (repository != null) repository.Dispose();
            repository = Database.Repository.ConnectSqlite(database);
        }
        /// <summary>
        /// Opens database at "database" with manual commit requirement.
        /// </summary>
        /// <param name="database">Path to sqlite database</param>
        /// <param name="disableCommit">Auto-commit on add, update, remove?</param>
        public void OpenSqliteDatabase(string database, bool disableCommit) {
            if (repository != null) repository.Dispose();
            repository = Database.Repository.ConnectSqlite(database, disableCommit);
        }
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static Settings Instance {
            get {
                // After Close or Dispose the field is null, so a new, unconnected Settings
                // replaces this one; callers must call OpenSqliteDatabase again before reading
                // values.
                if (instance == null || instance.repository == null) instance = new Settings();
                return instance;
            }
        }

        /// <summary>
        /// Goes through Instance, so once closed this gets a fresh unconnected object and
        /// Repository throws ObjectDisposedException.
        /// </summary>
        internal static Database.Repository Repo { get { return Settings.Instance.Repository; } }


        #region IDisposable Support
        // DISPOSE THIS OBJECT
        protected virtual void Dispose(bool disposing) {
            if (disposing) { // Dispose resources
                // Close sqlite connection...
                if (repository != null) repository.Dispose();
                // Null marks this object as closed, which makes Instance replace it and Repository
                // throw.
                repository = null;
            }
        }
        // IDisposable
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        // Finalizer
        ~Settings() {
            // Passes false so the connection is never touched from the finalizer; only Dispose or
            // Close release it.
            Dispose(false);
        }
        // Alias for Dispose();
        public void Close() {
            Dispose();
        }
        #endregion    

        private static Settings instance = null; // Singleton instance..
        private Settings() { }  // Singleton, no public instantiation...
        private Database.Repository repository = null; // Connection...
        internal Database.Repository Repository {
            get {
                if (repository == null) throw new ObjectDisposedException("Object has been disposed or you are not connected to a database.");
                return repository;
            }
        }
    }
}
