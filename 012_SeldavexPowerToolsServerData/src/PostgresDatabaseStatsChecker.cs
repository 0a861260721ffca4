/*
 * Reads size and maintenance statistics from a PostgreSQL database through the master service
 * session. Each public method builds one private query object and hands it to ExecuteQueryAsync.
 * The session then calls SetupDbCommand to set the SQL and Read to turn the rows into results.
 */
namespace Seldavex.PowerTools.Server.Data
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Threading;
    using System.Threading.Tasks;
    using Interfaces;
    using Seldavex.PowerTools.Data;

    public class PostgresDatabaseStatsChecker : IDatabaseStatsChecker
    {
        private readonly IMasterServiceSession _session;

        public PostgresDatabaseStatsChecker(IMasterServiceSession session)
        {
            _session = Guard.AgainstNull(session, nameof(session));
        }

        public Task<DatabaseStatsResult> GetDatabaseStatsAsync(CancellationToken cancel)
        {
            var query = new DatabaseStatsQuery();
            return _session.ExecuteQueryAsync(query, cancel);
        }

        public Task<IList<TableStatsResult>> GetTableStatsAsync(CancellationToken cancel)
        {
            var query = new TableStatsQuery();
            return _session.ExecuteQueryAsync(query, cancel);
        }

        private class DatabaseStatsQuery : IDbQuery<DatabaseStatsResult>
        {
            public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
            {
                // Returns a single row holding the size in bytes of the database the connection is
                // using.
                cmd.CommandText = "select pg_database_size(current_database()) as total_bytes;";
            }

            public DatabaseStatsResult Read(IDataReader reader)
            {
                // Only the first row is used; the method returns from inside the loop.
                while (reader.Read())
                {
                    var totalBytes = reader.GetNullableInt64("total_bytes");
                    return new DatabaseStatsResult(totalBytes ?? 0);
                }

                // An empty result set and a null size both end up as a total of 0.
                return new DatabaseStatsResult(0);
            }
        }

        private class TableStatsQuery : IDbQuery<IList<TableStatsResult>>
        {
            public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
            {
                // This lists ordinary tables (relkind 'r') in the public schema. table_bytes is
                // the total minus the index and TOAST sizes, with TOAST counted as 0 when it is
                // null. For example, a total of 100, indexes of 30 and TOAST of 10 give 60. The
                // analyze and vacuum times take the later of the manual and auto runs, in UTC. The
                // left join to pg_stat_user_tables keeps tables that have no stats row, giving
                // null times. The unquoted alias TABLE_NAME folds to table_name.
                cmd.CommandText = @"
SELECT table_name, row_estimate, total_bytes, index_bytes, table_bytes, last_analyze, last_vacuum
  FROM (
  SELECT *, total_bytes-index_bytes-COALESCE(toast_bytes,0) AS table_bytes FROM (
      SELECT c.oid,nspname AS table_schema, c.relname AS TABLE_NAME
              , c.reltuples :: bigint AS row_estimate
              , pg_total_relation_size(c.oid) AS total_bytes
              , pg_indexes_size(c.oid) AS index_bytes
              , pg_total_relation_size(reltoastrelid) AS toast_bytes
              , greatest(ut.last_analyze, ut.last_autoanalyze) at time zone 'utc' as last_analyze
              , greatest(ut.last_vacuum, ut.last_autovacuum) at time zone 'utc' as last_vacuum
          FROM pg_class c
          LEFT JOIN pg_namespace n ON n.oid = c.relnamespace
          LEFT JOIN pg_stat_user_tables ut on ut.schemaname = n.nspname and ut.relname = c.relname
          WHERE relkind = 'r' and n.nspname='public'
  ) a
) a;
";
            }

            public IList<TableStatsResult> Read(IDataReader reader)
            {
                var results = new List<TableStatsResult>();
                // Null counts and sizes default to 0. The timestamps stay null when a table has
                // never been analyzed or vacuumed.
                while (reader.Read())
                {
                    var tableName = reader.GetString("table_name");
                    var rowEstimate = reader.GetNullableInt64("row_estimate") ?? 0;
                    var totalBytes = reader.GetNullableInt64("total_bytes") ?? 0;
                    var tableBytes = reader.GetNullableInt64("table_bytes") ?? 0;
                    var indexBytes = reader.GetNullableInt64("index_bytes") ?? 0;
                    var lastAnalyze = reader.GetNullableDateTimeUtc("last_analyze");
                    var lastVacuum = reader.GetNullableDateTimeUtc("last_vacuum");

                    results.Add(new TableStatsResult(tableName, rowEstimate, totalBytes, tableBytes, indexBytes, lastAnalyze, lastVacuum));
                }

                return results;
            }
        }
    }
}
