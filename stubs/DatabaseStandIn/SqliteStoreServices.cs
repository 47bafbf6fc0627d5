// Stand-in for SQL Server, which cannot be had here: EF6 provider services that hand every command
// to SQLite's provider and add what it lacks, whether the database exists and its creation from the
// model's store metadata (tables, primary and identity keys, foreign keys).
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.Linq;

namespace DatabaseStandIn
{
    /// <summary>
    /// Named by the programs' settings (entityFramework codeConfigurationType): registers SQLite's
    /// connections and these provider services under SQLite's invariant name.
    /// </summary>
    public class SqliteStoreConfiguration : DbConfiguration
    {
        public SqliteStoreConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite", SqliteStoreServices.Instance);
        }
    }

    public class SqliteStoreServices : DbProviderServices
    {
        public static readonly SqliteStoreServices Instance = new SqliteStoreServices();

        private static readonly DbProviderServices Sqlite = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));

        protected override string GetDbProviderManifestToken(DbConnection connection) => Sqlite.GetProviderManifestToken(connection);

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => Sqlite.GetProviderManifest(manifestToken);

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree) => Sqlite.CreateCommandDefinition(providerManifest, commandTree);

        public override DbCommandDefinition CreateCommandDefinition(DbCommand prototype) => Sqlite.CreateCommandDefinition(prototype);

        public override object GetService(Type type, object key) => Sqlite.GetService(type, key);

        /// <summary>
        /// The database exists once it holds a table; opening a missing file creates it empty.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            => Convert.ToInt64(Run(connection, "SELECT count(*) FROM sqlite_master WHERE type = 'table'")) > 0;

        /// <summary>
        /// Ignores commandTimeout and runs the whole script as one command, which creates tables in
        /// the file the connection opens; SQL Server's provider creates a new database on the
        /// server.
        /// </summary>
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            => Run(connection, DbCreateDatabaseScript(null, storeItemCollection));

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            var container = storeItemCollection.GetItems<EntityContainer>().Single();
            return string.Concat(container.BaseEntitySets.OfType<EntitySet>().Select(set =>
            {
                var type = set.ElementType;
                // Column types are the store type names from SQLite's manifest, and a generated
                // key becomes INTEGER PRIMARY KEY AUTOINCREMENT, because SQLite allows
                // AUTOINCREMENT only on such a column.
                var columns = type.Properties.Select(p => p.IsStoreGeneratedIdentity
                    ? $"\"{p.Name}\" INTEGER PRIMARY KEY AUTOINCREMENT"
                    : $"\"{p.Name}\" {p.TypeUsage.EdmType.Name}{(p.Nullable ? "" : " NOT NULL")}").ToList();
                if (!type.KeyProperties.Any(p => p.IsStoreGeneratedIdentity))
                {
                    columns.Add($"PRIMARY KEY ({Names(type.KeyProperties)})");
                }
                foreach (var association in container.BaseEntitySets.OfType<AssociationSet>())
                {
                    var constraint = association.ElementType.Constraint;
                    if (constraint != null && association.AssociationSetEnds[constraint.ToRole.Name].EntitySet == set)
                    {
                        var principal = association.AssociationSetEnds[constraint.FromRole.Name].EntitySet;
                        columns.Add($"FOREIGN KEY ({Names(constraint.ToProperties)}) REFERENCES \"{TableName(principal)}\" ({Names(constraint.FromProperties)})"
                            + (constraint.FromRole.DeleteBehavior == OperationAction.Cascade ? " ON DELETE CASCADE" : ""));
                    }
                }
                return $"CREATE TABLE \"{TableName(set)}\" ({string.Join(", ", columns)});\n";
            }));
        }

        private static string TableName(EntitySet set) => set.Table ?? set.Name;

        private static string Names(System.Collections.Generic.IEnumerable<EdmProperty> properties) => string.Join(", ", properties.Select(p => $"\"{p.Name}\""));

        private static object Run(DbConnection connection, string sql)
        {
            var wasClosed = connection.State != System.Data.ConnectionState.Open;
            if (wasClosed) connection.Open();
            try
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return command.ExecuteScalar();
                }
            }
            finally
            {
                if (wasClosed) connection.Close();
            }
        }
    }
}
