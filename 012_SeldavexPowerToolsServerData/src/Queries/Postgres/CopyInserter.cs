/*
 * Inserts a batch of T entities into their table through the shared temp-table COPY flow. It
 * writes every writable property and returns the rows the database reports as inserted, logging
 * the count and the elapsed time.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Npgsql;
using Seldavex.PowerTools.Server.Common;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public class CopyInserter<T> : BaseCopyExecutor<T>, ICopyInserter<T> where T : class
    {
        public CopyInserter(IMasterServiceSession session, ILogger<CopyInserter<T>> logger) : base(session, logger)
        {
        }

        public async Task<IImmutableList<T>> ExecuteAsync(IEnumerable<T> items, CancellationToken cancel, string onConflict = null, params Expression<Func<T, object>>[] keys)
        {
            items.AgainstNull(nameof(items));

            // An empty batch returns at once without opening a connection. Otherwise items is
            // enumerated several more times, so a lazy sequence is evaluated more than once.
            if (!items.Any())
            {
                return ImmutableArray<T>.Empty;
            }

            var sw = Stopwatch.StartNew();

            // Keys must be non-empty, which CopyAsync checks, and they lead the RETURNING columns.
            // With the default DO NOTHING, conflicting rows return nothing, so the result can hold
            // fewer entities than were passed.
            var inserted = await CopyAsync(items, keys, onConflict, cancel);

            sw.Stop();

            Logger.LogDebug("{inserter} inserted {count} {type} rows in {elapsed}.", GetType().GetFormattedName(),
                inserted.Count, typeof(T).Name, sw.Elapsed);

            return inserted;
        }

        protected override IImmutableList<IProperty> GetUpdateProperties()
        {
            // Writable properties define both the temp table and the insert column list, so the
            // SELECT from the temp table lines up column for column.
            return Metadata.WritableProperties;
        }

        protected override string BuildCommandText(EntityMetadata metadata, string tempTable,
            IEnumerable<IProperty> keyProperties, string onConflict, IEnumerable<T> items)
        {
            var quotedColumns =
                PostgresQueryHelper.Instance.QuotedColumnList(
                    Metadata.WritableProperties.Select(c => c.GetColumnNameFromSingleMappedTableOrThrow()));

            // Produces INSERT INTO table (cols) SELECT cols FROM temp, then the conflict clause,
            // then RETURNING the keys plus the insert-generated columns, so database-generated
            // values come back alongside the keys.
            return $@"INSERT INTO {PostgresQueryHelper.Instance.QuoteTable(Metadata.TableName)} ({quotedColumns})
SELECT {quotedColumns} FROM {PostgresQueryHelper.Instance.QuoteTable(tempTable)}
{onConflict}
{BuildReturningStatement(keyProperties.Concat(Metadata.InsertGeneratedProperties))};";
        }
    }
}
