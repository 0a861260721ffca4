/*
 * Shared compile-time names and settings for the PostgreSQL database: schema, migrations history
 * table, password encryption mode, local server version, and default role and user names.
 */
namespace Seldavex.PowerTools.Server.Data
{
    public class DatabaseConstants
    {
        public const string SchemaName = "public";
        public const string EFMigrationsHistoryTableName = "__EFMigrationsHistory";
        public const string PasswordEncryptionMode = "scram-sha-256";
        public const int LocalPGSQLVersion = 13;
        public const string ReadOnlyRoleName = "tabrmtreadaccess";
        public const string DefaultReadOnlyUsername = "readonly";
        public const string DefaultDatabaseUsername = "tabrmtdb";
        public const string DefaultDatabaseAdminUsername = "postgres";
    }
}
