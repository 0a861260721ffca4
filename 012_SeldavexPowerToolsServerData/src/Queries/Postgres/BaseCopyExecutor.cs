/*
 * Bulk-writes entities of T into a PostgreSQL table by staging them in a temporary table.
 * CopyAsync first resolves the key expressions to metadata properties. Then, on one open
 * connection, it creates a uniquely named temp table whose columns are the subclass's update
 * properties, streams every item into it with binary COPY, and runs the SQL the subclass builds.
 * That SQL draws on the temp table, the key properties and the ON CONFLICT clause, and the
 * returned rows are read back with the original items. Subclasses decide which columns are written
 * and how rows move from the temp table to the target.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Immutable;
using Npgsql;
using Seldavex.PowerTools.Server.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Linq.Expressions;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public abstract class BaseCopyExecutor<T> where T : class
    {
        protected readonly ILogger Logger;

        protected IMasterServiceSession Session { get; }

        protected EntityMetadata Metadata { get; }

        /// <summary>
        /// Supplies the columns for both the temp table definition and each copied row. It is
        /// called several times per CopyAsync, so it must return the same properties in the same
        /// order each time, or the binary rows will not line up with the table columns.
        /// </summary>
        protected abstract IImmutableList<IProperty> GetUpdateProperties();

        public BaseCopyExecutor(IMasterServiceSession session, ILogger logger)
        {
            Session = session.AgainstNull(nameof(session));
            Logger = logger.AgainstNull(nameof(logger));
            // Metadata is resolved once per executor and reused for the table name, properties and
            // foreign keys.
            Metadata = EntityMetadata.Get<T>(session);
        }

        protected async Task<IImmutableList<T>> CopyAsync(IEnumerable<T> items,
            IEnumerable<Expression<Func<T, object>>> keys, string onConflict, CancellationToken cancel)
        {
            items.AgainstNull(nameof(items));
            keys.AgainstNullOrEmpty(nameof(keys));

            var databaseUpdateValues = new List<object[]>();
            foreach (var item in items)
            {
                databaseUpdateValues.Add(GetDatabaseValuesToUpdate(GetUpdateProperties(), item));
            }

            var keyProperties = new List<IProperty>();
            // Distinct compares expression objects by reference, so two separately written lambdas
            // for the same member both pass; the duplicate column is collapsed later by the
            // Distinct in BuildReturningStatement.
            foreach (var key in keys.Distinct())
            {
                // A key matches by the CLR property name its expression selects. Properties
                // without a PropertyInfo, such as shadow properties, never match, and
                // SingleOrDefault throws if more than one property has that name.
                var keyProperty = Metadata.Properties.SingleOrDefault(p => p.PropertyInfo?.Name == key.ToMemberName());
                if (keyProperty == null)
                {
                    throw new ArgumentException("Could not find a metadata property for one or more keys", nameof(keys));
                }

                keyProperties.Add(keyProperty);
            }

            // A temp table exists only on the connection that created it, so creation, COPY and
            // the final statement all run inside this one open connection.
            return await this.Session.UseOpenConnectionAsync(async connection =>
            {
                var tempTableName = await CreateTempTableAsync(connection, cancel).ConfigureAwait(false);

                // The finally block drops the temp table even when the copy, the statement or the
                // read throws.
                try
                {
                    await CopyToTempTableAsync(tempTableName, connection, items, cancel).ConfigureAwait(false);

                    var cmd = connection.CreateCommand();
                    cmd.CommandText = BuildCommandText(Metadata, tempTableName, keyProperties,
                        BuildOnConflictStatement(onConflict), items);

                    var results = await Session.RunDbCommandAsync<IEnumerable<T>>(cmd, async cmd =>
                        {
                            await using var reader = await cmd.ExecuteReaderAsync(cancel).ConfigureAwait(false);

                            // ReadAndCorrelate receives the returned rows together with the
                            // original items and the key properties, which are the leading columns
                            // of the RETURNING clause.
                            return reader.ReadAndCorrelate(this.Metadata, items, keyProperties);
                        },
                        cancel).ConfigureAwait(false);

                    // The results are materialized into an immutable array before the connection
                    // callback returns.
                    return results.ToImmutableArray();
                }
                finally
                {
                    await DropTempTableAsync(tempTableName, cancel).ConfigureAwait(false);
                }
            }, cancel).ConfigureAwait(false);
        }

        protected abstract string BuildCommandText(EntityMetadata metadata, string tempTable, IEnumerable<IProperty> keyProperties, string onConflict, IEnumerable<T> items);

        private async Task<string> CreateTempTableAsync(DbConnection connection, CancellationToken cancel)
        {
            // A new GUID per call keeps concurrent copies for the same entity table from clashing,
            // for example tmp_orders_ followed by the GUID text. Quoting keeps the GUID's hyphens
            // valid in the identifier.
            var tempTableName = $"tmp_{Metadata.TableName}_{Guid.NewGuid()}";
            var properties = GetUpdateProperties();

            var createTempTableCmd = connection.CreateCommand();
            // Each column takes its property's database type, and the column order follows
            // GetUpdateProperties so that it matches the COPY column list.
            createTempTableCmd.CommandText = $@"CREATE TEMPORARY TABLE {PostgresQueryHelper.Instance.QuoteTable(tempTableName)} (
    {string.Join(", ", properties.Select(p => PostgresQueryHelper.Instance.QuoteColumn(p.GetColumnNameFromSingleMappedTableOrThrow()) + " " + p.GetColumnType()))}
);";

            await createTempTableCmd.ExecuteNonQueryAsync(cancel);
            return tempTableName;
        }

        private async Task DropTempTableAsync(string tempTableName, CancellationToken cancel)
        {
            var dropTempTableCmd = Session.CreateCommand();
            dropTempTableCmd.CommandText = $"DROP TABLE {PostgresQueryHelper.Instance.QuoteTable(tempTableName)};";

            await Session.ExecuteNonQueryAsync(dropTempTableCmd, cancel);
        }

        private async Task CopyToTempTableAsync(string tempTableName, DbConnection connection, IEnumerable<T> items, CancellationToken cancel)
        {
            var pgConnection = connection as NpgsqlConnection;

            var properties = GetUpdateProperties();

            var quotedColumnNames = PostgresQueryHelper.Instance.QuotedColumnList(properties.Select(p => p.GetColumnNameFromSingleMappedTableOrThrow()));

            // Binary COPY expects each row's values in exactly this column order, with types
            // matching the temp table's columns.
            var copyCommand = $@"COPY ""{tempTableName}"" ({quotedColumnNames}) FROM STDIN (FORMAT binary);";

            // All rows are converted before the import starts, so a conversion error throws before
            // any data is sent.
            var databaseUpdateValues = new List<object[]>();
            foreach (var item in items)
            {
                databaseUpdateValues.Add(GetDatabaseValuesToUpdate(properties, item));
            }

            await using var importer = pgConnection.BeginBinaryImport(copyCommand);

            foreach (var values in databaseUpdateValues)
            {
                await importer.WriteRowAsync(cancel, values).ConfigureAwait(false);
            }

            // If the importer is disposed without CompleteAsync, the import is cancelled and the
            // temp table receives no rows.
            await importer.CompleteAsync(cancel).ConfigureAwait(false);
        }
        /// <summary>
        /// Column names are de-duplicated, so a key that is also a generated column appears once;
        /// for example, key id plus generated id and created_at give RETURNING id, created_at.
        /// </summary>
        protected string BuildReturningStatement(IEnumerable<IProperty> properties)
        {
            var allGeneratedColumns = PostgresQueryHelper.Instance.QuotedColumnList(properties.Select(c => c.GetColumnNameFromSingleMappedTableOrThrow()).Distinct());

            return $"RETURNING {allGeneratedColumns}";
        }

        /// <summary>
        /// Normalizes the caller's conflict clause: null or blank becomes ON CONFLICT DO NOTHING,
        /// and (email) DO UPDATE SET name = EXCLUDED.name; becomes ON CONFLICT (email) DO UPDATE
        /// SET name = EXCLUDED.name.
        /// </summary>
        protected string BuildOnConflictStatement(string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                value = "DO NOTHING";
            }

            // The prefix check is ordinal and case-sensitive, so only the exact upper-case ON
            // CONFLICT counts as already present.
            if (!value.StartsWith("ON CONFLICT", StringComparison.Ordinal))
            {
                value = "ON CONFLICT " + value;
            }

            // Every trailing semicolon is removed because the clause is embedded in the middle of
            // the statement, ahead of RETURNING.
            return value.TrimEnd(';');
        }

        /// <summary>
        /// Builds one row of database values in the order of the given properties. Foreign key
        /// values come from Metadata.GetForeignKeyValue instead of the getter and are written back
        /// onto the item, so the entity changes as a side effect. Every value then passes through
        /// ModelValueToDatabaseValue.
        /// </summary>
        private object[] GetDatabaseValuesToUpdate(IEnumerable<IProperty> properties, T item)
        {
            var values = new List<object>();
            foreach (var valueProperty in properties)
            {
                bool isForeignKeyProperty = valueProperty.IsForeignKey();
                var valueToCopy = !isForeignKeyProperty
                    ? valueProperty.GetGetter().GetClrValue(item)
                    : Metadata.GetForeignKeyValue(item, valueProperty);

                if (isForeignKeyProperty)
                {
                    valueProperty.PropertyInfo.SetValue(item, valueToCopy);
                }

                var databaseValue = EntityMetadata.ModelValueToDatabaseValue(valueProperty, valueToCopy);
                values.Add(databaseValue);
            }

            return values.ToArray();
        }
    }
}
