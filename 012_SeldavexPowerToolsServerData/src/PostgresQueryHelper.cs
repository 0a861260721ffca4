/*
 * Generates PostgreSQL SQL fragments for the shared query-building interface: quoted identifiers,
 * date arithmetic, paging, tick bucketing, temp tables, batch deletes and LIKE patterns, plus
 * Npgsql parameters. Each method returns a string that callers splice into larger statements.
 * Parameter names and expressions pass through as raw SQL, while table and column names go through
 * QuoteTable and QuoteColumn. Many helpers build on QuoteColumnWithPrefix, which can qualify a
 * column with its lower-cased table name. The class holds no instance state, and a static Instance
 * is provided for callers.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Npgsql;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data
{
    /// <inheritdoc />
    public class PostgresQueryHelper : IQueryHelper
    {
        /// <summary>
        /// Singleton instance of the <see cref="PostgresQueryHelper"/> class.
        /// </summary>
        public static readonly PostgresQueryHelper Instance = new PostgresQueryHelper();

        /// <summary>
        /// Name of the extra column that AddPaging adds to every row; it holds the total row count
        /// of the unpaged query.
        /// </summary>
        public string PagedTotalResultsColumnName => "__TotalResults";

        /// <summary>
        /// Name given to the CTE built by TickTimestampsCte, so joins can refer to it by this name.
        /// </summary>
        public string TickTimestampsTableName => "__ticks";

        /// <summary>
        /// The single column of that CTE, which holds one generated timestamp per row.
        /// </summary>
        public string TickTimestampColumnName => "tick";

        public string EFMigrationTableName => "__EFMigrationsHistory";

        public string UnicodeStringDataTypeName => "text";

        public string CountAsBigint(string columnName)
        {
            // "*" is left bare so that count(*) counts rows; any other name is quoted, so Id gives
            // count("Id"), which counts only non-null values. PostgreSQL's count already returns
            // bigint, so no cast is added.
            if (columnName != "*") columnName = QuoteColumn(columnName);
            return $"count({columnName})";
        }

        /// <summary>
        /// trunc runs before the cast so the fraction is dropped toward zero instead of being
        /// rounded by the cast: 2.7 gives 2 and -2.7 gives -2.
        /// </summary>
        public string CastToBigint(string query) => $"cast(trunc({query}) as bigint)";

        public string CastToFloat(string query) => $"cast({query} as float)";

        /// <summary>
        /// Takes raw expressions that are not quoted. Epoch extraction yields seconds with a
        /// fraction, so a 1.5 second gap gives 1500.
        /// </summary>
        public string DateDiffMillisecondsRaw(string startDateExpression, string endDateExpression) => $"(extract('epoch' from {endDateExpression}) - extract('epoch' from {startDateExpression})) * 1000";

        public string DateDiffMilliseconds(string startDateColumnName, string endDateColumnName)
        {
            // Null table names make the columns come out unprefixed, e.g. "Start" rather than
            // "t"."Start".
            return DateDiffMilliseconds(null, startDateColumnName, null, endDateColumnName);
        }

        public string DateDiffMilliseconds(string startDateTableName, string startDateColumnName, string endDateTableName, string endDateColumnName)
        {
            var endDateQuoted = QuoteColumnWithPrefix(endDateTableName, endDateColumnName);
            var startDateQuoted = QuoteColumnWithPrefix(startDateTableName, startDateColumnName);
            return $"(extract('epoch' from {endDateQuoted}) - extract('epoch' from {startDateQuoted})) * 1000";
        }

        /// <summary>
        /// The result is fractional minutes and is not truncated, so a 90 second gap gives 1.5.
        /// </summary>
        private string DateDiffMinutesRaw(string startDateExpression, string endDateExpression) => $"(extract('epoch' from {endDateExpression}) - extract('epoch' from {startDateExpression})) / 60";

        public string DateDiffMinutes(string startDateColumnName, string endDateColumnName)
        {
            return DateDiffMinutes(null, startDateColumnName, null, endDateColumnName);
        }

        public string DateDiffMinutes(string startDateTableName, string startDateColumnName, string endDateTableName, string endDateColumnName)
        {
            var endDateQuoted = QuoteColumnWithPrefix(endDateTableName, endDateColumnName);
            var startDateQuoted = QuoteColumnWithPrefix(startDateTableName, startDateColumnName);
            return DateDiffMinutesRaw(startDateQuoted, endDateQuoted);
        }

        /// <summary>
        /// date_part returns double precision, so each of these casts to int; the minute part of
        /// 10:07:42 gives 7.
        /// </summary>
        public string DatePartDay(string tableName, string columnName) => $"cast(date_part('day', {QuoteColumnWithPrefix(tableName, columnName)}) as int)";

        public string DatePartHour(string tableName, string columnName) => $"cast(date_part('hour', {QuoteColumnWithPrefix(tableName, columnName)}) as int)";

        public string DatePartMinute(string tableName, string columnName) => $"cast(date_part('minute', {QuoteColumnWithPrefix(tableName, columnName)}) as int)";

        public string DatePartMonth(string tableName, string columnName) => $"cast(date_part('month', {QuoteColumnWithPrefix(tableName, columnName)}) as int)";

        public string DatePartYear(string tableName, string columnName) => $"cast(date_part('year', {QuoteColumnWithPrefix(tableName, columnName)}) as int)";

        public string QuotedColumnList(params string[] columnNames) => QuotedColumnList(columnNames.AsEnumerable());

        public string QuotedColumnList(IEnumerable<string> columnNames)
        {
            // A null list gives an empty string; an empty or null name inside the list makes
            // QuoteColumn throw.
            if (columnNames == null) return string.Empty;

            return string.Join(", ", columnNames.Select(x => QuoteColumn(x)));
        }

        public string QuotedColumnListWithPrefix(string tableName, params string[] columnNames)
        {
            if (columnNames == null) return string.Empty;

            var prefix = "";
            // An empty or null table name leaves the columns unprefixed; otherwise each becomes
            // "table"."Column", with the table lower-cased by QuoteTable.
            if (!string.IsNullOrEmpty(tableName))
            {
                prefix = QuoteTable(tableName) + ".";
            }
            return string.Join(", ", columnNames.Select(x => prefix + QuoteColumn(x)));
        }

        public string QuoteColumn(string columnName)
        {
            if (string.IsNullOrEmpty(columnName)) throw new ArgumentNullOrEmptyException(nameof(columnName));

            // Column names keep their case inside the double quotes, so they must match the stored
            // identifier exactly; only table names get lower-cased.
            return $"\"{columnName}\"";
        }

        public string QuoteColumnWithPrefix(string tableName, string columnName)
        {
            // QuoteColumn runs first, so an empty column name throws even when a table name is
            // given.
            var result = QuoteColumn(columnName);
            if (!string.IsNullOrEmpty(tableName))
            {
                result = QuoteTable(tableName) + "." + result;
            }
            return result;
        }

        public string QuoteTable(string tableName)
        {
            if (string.IsNullOrEmpty(tableName)) throw new ArgumentNullOrEmptyException(nameof(tableName));

            // The migrations history table matches case-insensitively and comes back in its
            // mixed-case form, because quoted identifiers are case-sensitive in PostgreSQL. Every
            // other table name is lower-cased, so Server becomes "server".
            if (string.Equals(tableName, EFMigrationTableName, StringComparison.OrdinalIgnoreCase))
                return $"\"{EFMigrationTableName}\"";

            return $"\"{tableName.ToLowerInvariant()}\"";
        }

        public string Limit(int maxRecords)
        {
            // Zero or a negative count means no limit and gives an empty string, so callers can
            // append the result unconditionally.
            if (maxRecords > 0)
            {
                return $"LIMIT {maxRecords}";
            }
            return string.Empty;
        }

        public string LimitOffset(int maxRecords, int offset)
        {
            // When maxRecords is not positive, the offset is dropped along with the limit.
            if (maxRecords > 0)
            {
                return $"LIMIT {maxRecords} OFFSET {offset}";
            }
            return string.Empty;
        }

        public string AddPaging(string sqlSelect, string sqlOrderBy, int pageNumber, int pageSize)
        {
            if (string.IsNullOrEmpty(sqlSelect)) throw new ArgumentNullOrEmptyException(nameof(sqlSelect));
            if (string.IsNullOrEmpty(sqlOrderBy)) throw new ArgumentNullOrEmptyException(nameof(sqlOrderBy));
            // Example: pageNumber 3 and pageSize 20 give LIMIT 20 OFFSET 40, which is rows 41 to
            // 60 of the ordered result. sqlOrderBy is inserted verbatim after FROM, so it must
            // carry its own ORDER BY keyword.
            if (pageNumber < 1) throw new ArgumentOutOfRangeException(nameof(pageNumber), "Must be greater than 0.");
            if (pageSize < 1) throw new ArgumentOutOfRangeException(nameof(pageSize), "Must be greater than 0.");

            // Use a CTE and do a total count in each row.  This supports counting result sets in excess of int.MaxValue
            // (useful for some of our insanely large collections).
            return $@";WITH ""__everything"" AS (
{sqlSelect}
)
SELECT ""__everything"".*,
       (SELECT COUNT(1) FROM ""__everything"") AS ""{PagedTotalResultsColumnName}""
FROM ""__everything""
{sqlOrderBy}
LIMIT {pageSize}
OFFSET {(pageNumber - 1) * pageSize}
";
        }

        public string True() => "true";

        public string False() => "false";

        public string TimeSpanRangeMatch(string columnName, string lowerBoundParameterName, string upperBoundParameterName,
                                         TimeSpanRangeType rangeType)
        {
            return TimeSpanRangeMatch(null, columnName, lowerBoundParameterName, upperBoundParameterName, rangeType);
        }

        public string TimeSpanRangeMatch(string tableName, string columnName, string lowerBoundParameterName,
                                         string upperBoundParameterName, TimeSpanRangeType rangeType)
        {
            // Parameter names are inserted verbatim, so callers pass them with their prefix, e.g.
            // @lo. An enum value outside the four cases throws NotSupportedException.
            var sqlColumnName = QuoteColumnWithPrefix(tableName, columnName);
            switch (rangeType)
            {
                case TimeSpanRangeType.Inclusive:
                    return $"({sqlColumnName} >= {lowerBoundParameterName} AND {sqlColumnName} <= {upperBoundParameterName})";

                case TimeSpanRangeType.Exclusive:
                    return $"({sqlColumnName} > {lowerBoundParameterName} AND {sqlColumnName} < {upperBoundParameterName})";

                // InclusiveStart includes the lower bound and excludes the upper one, while
                // InclusiveEnd does the reverse.
                case TimeSpanRangeType.InclusiveStart:
                    return $"({sqlColumnName} >= {lowerBoundParameterName} AND {sqlColumnName} < {upperBoundParameterName})";

                case TimeSpanRangeType.InclusiveEnd:
                    return $"({sqlColumnName} > {lowerBoundParameterName} AND {sqlColumnName} <= {upperBoundParameterName})";

                default:
                    throw new NotSupportedException($"Unsupported range type. Type: {rangeType}");
            }
        }

        public string FloorToTickTimestamp(string tableName, string columnName, string tickAnchorDateParameterName,
                                           int tickIntervalInSeconds)
        {
            if (tickIntervalInSeconds < 1)
                throw new ArgumentOutOfRangeException(nameof(tickIntervalInSeconds), tickIntervalInSeconds, "Tick interval must be greater than or equal to 1 second.");

            // Example with a 300 second interval and an anchor of 10:00:00: 10:07:42.6 truncates
            // to 10:07:42, which is 462 seconds after the anchor; 462 / 300 truncates to 1, giving
            // 10:05:00. trunc goes toward zero, so a value 100 seconds before the anchor gives 0
            // and maps to the anchor itself.
            var quotedColumn = QuoteColumnWithPrefix(tableName, columnName);
            var roundedToSec = "date_trunc('sec', " + quotedColumn + ")";
            var diffSeconds = $"extract('epoch' from {roundedToSec} - {tickAnchorDateParameterName})"; // can't simply CAST to int because value is defined as `double precision`
            var trun = $"trunc({diffSeconds} / {tickIntervalInSeconds})"; // can't simply CAST to int because value is defined as `double precision`

            return $"{tickAnchorDateParameterName} + ('{tickIntervalInSeconds} sec'::interval * {trun})";
        }

        public string RoundToTickTimestamp(string tableName, string columnName, string tickAnchorDateParameterName, int tickIntervalInSeconds)
        {
            if (tickIntervalInSeconds < 1)
                throw new ArgumentOutOfRangeException(nameof(tickIntervalInSeconds), tickIntervalInSeconds, "Tick interval must be greater than or equal to 1 second.");

            var quotedColumn = QuoteColumnWithPrefix(tableName, columnName);
            // Adding half the interval turns the flooring below into rounding to the nearest tick.
            // The half uses integer division, so an interval of 5 adds 2 seconds and an interval
            // of 1 adds 0. With 300, 10:07:42 becomes 10:10:12, and 612 / 300 truncates to 2,
            // giving 10:10:00.
            var roundedToSec = $"date_trunc('sec', {quotedColumn} + '{tickIntervalInSeconds/2} sec'::interval)";
            var diffSeconds = $"extract('epoch' from {roundedToSec} - {tickAnchorDateParameterName})"; // can't simply CAST to int because value is defined as `double precision`
            var trun = $"trunc({diffSeconds} / {tickIntervalInSeconds})"; // can't simply CAST to int because value is defined as `double precision`

            return $"{tickAnchorDateParameterName} + ('{tickIntervalInSeconds} sec'::interval * {trun})";
        }

        public string TickTimestampsCte(string startDateParameterName, string endDateParameterName,
                                        string intervalSecondsParameterName)
        {
            // generate_series emits one timestamp per step from start through end, and includes
            // end when it lands on a step. The interval parameter is joined with ' sec', so 60
            // becomes a 60 second interval. Only the named CTE is returned, without WITH, so it
            // can join an existing WITH list.
            return
                $@"""{TickTimestampsTableName}"" AS (SELECT generate_series({startDateParameterName}, {endDateParameterName}, ({intervalSecondsParameterName} || ' sec')::interval) AS ""{TickTimestampColumnName}"")";
        }

        /// <summary>
        /// Empty because the tick CTE uses generate_series rather than recursion, so no recursion
        /// limit needs setting.
        /// </summary>
        public string TickTimestampsMaxRecursionOptionClause() => string.Empty;

        public string CreateTempTable(string name, IDictionary<string, string> columnDefinitions, out string tableName)
        {
            // A leading '#' is stripped and the name lower-cased, so #Work creates "work"; the out
            // value is this bare, unquoted name.
            tableName = name.TrimStart('#').ToLowerInvariant();
            // Each dictionary entry becomes a quoted column name followed by its type text
            // verbatim, so Id with bigint gives "Id" bigint.
            return $@"CREATE TEMPORARY TABLE ""{tableName}"" ({string.Join(", ", columnDefinitions.Select(x => QuoteColumn(x.Key) + " " + x.Value))})";
        }

        public string CreateTableVariable(string name, IDictionary<string, string> columnDefinitions, out string tableVariableName)
        {
            // Eight characters of a new GUID are appended so that repeated calls with the same
            // name create distinct tables. Unlike CreateTempTable, the name handed back is already
            // quoted.
            name = name + "_" + Guid.NewGuid().ToString().Substring(0, 8);
            var sql = CreateTempTable(name, columnDefinitions, out tableVariableName);
            tableVariableName = QuoteTable(tableVariableName);
            return sql;
        }

        public string BatchDelete(string tableName, int count, string conditionSql, string idColumn = "Id", string tableAlias = null)
        {
            // With an alias, the inner SELECT qualifies the id column with it, so conditionSql can
            // refer to the aliased table.
            var quotedIdColumn = tableAlias != null
                ? QuoteColumnWithPrefix(tableAlias, idColumn)
                : QuoteColumn(idColumn);

            // The inner SELECT picks at most count matching ids and the outer DELETE removes them,
            // so each run deletes at most count rows. A count of zero or less adds no LIMIT and
            // deletes every match at once.
            return $@"
DELETE FROM {QuoteTable(tableName)}
WHERE {QuoteColumn(idColumn)} IN
(
    SELECT {quotedIdColumn}
    FROM {QuoteTable(tableName)} {tableAlias ?? string.Empty}
    {conditionSql}
    {Limit(count)}
);
";
        }

        public string LikeLiteral(string matchExpression, string textExpression,
            bool wildcardBefore, bool wildcardAfter)
        {
            // With both wildcards this gives col LIKE '%'||REPLACE(...)||'%'. The text is escaped
            // in SQL, so its own % and _ match literally while the added wildcards stay active.
            var sb = new StringBuilder(matchExpression + " LIKE ");
            if (wildcardBefore)
            {
                sb.Append("'%'||");
            }
            sb.Append(EscapePatternMatchedStringExpression(textExpression));
            if (wildcardAfter)
            {
                sb.Append("||'%'");
            }

            return sb.ToString();
        }

        public string LikeLiteralInsensitive(string matchExpression, string textExpression,
            bool wildcardBefore, bool wildcardAfter)
        {
            // Same construction as LikeLiteral, but ILIKE compares without regard to case.
            var sb = new StringBuilder(matchExpression + " ILIKE ");
            if (wildcardBefore)
            {
                sb.Append("'%'||");
            }
            sb.Append(EscapePatternMatchedStringExpression(textExpression));
            if (wildcardAfter)
            {
                sb.Append("||'%'");
            }

            return sb.ToString();
        }

        public string CteWithRecursiveKeyword() => "WITH RECURSIVE";

        public string UtcNow() => "now()"; // in Postgres, now() returns the current timestamp but always in UTC

        public string ConcatWithSeparator(string separator, params string[] args)
        {
            // Null or empty args give an empty string, and null entries are dropped before
            // joining. The separator is inserted as raw SQL, so a literal must arrive already
            // quoted, such as ', '.
            if (args == null || args.Length == 0) return string.Empty;

            return "concat_ws(" + separator + ", " + string.Join(",", args.Where(a => a != null)) + ")";
        }

        /// <summary>
        /// E'' string syntax treats the backslash as an escape, so this literal evaluates to a
        /// single backslash.
        /// </summary>
        public string Backslash() => @"E'\\'";

        /// <summary>
        /// Doubles each backslash; null, empty and whitespace-only values are returned unchanged.
        /// </summary>
        public string EscapeParameter(string param) => string.IsNullOrWhiteSpace(param) ? param :
                                                                                                 param.Replace(@"\", @"\\",
                                                                                                               StringComparison.Ordinal);

        public static string EscapePatternMatchedStringExpression(string textExpression)
        {
            // Backslashes are doubled first so that the ones added before % and _ are not doubled
            // again. Backslash is PostgreSQL's default LIKE escape, so \% and \_ then match
            // literally.
            return @"REPLACE(REPLACE(REPLACE(" + textExpression + @", '\', '\\'), '%', '\%'), '_', '\_')";
        }

        /// <summary>
        /// Escapes a user supplied string that is to be used in a LIKE comparison, thus protecting against
        /// malicious and/or accidental characters, such as % and _.
        /// </summary>
        public static string EscapePatternMatchedString(string text)
        {
            // Uses the same order as the SQL version: 50%_a\b becomes 50\%\_a\\b.
            return text.Replace(@"\", @"\\", StringComparison.Ordinal)
                        .Replace(@"%", @"\%", StringComparison.Ordinal)
                        .Replace(@"_", @"\_", StringComparison.Ordinal);
        }

        public string ToLower(string value) => "lower(" + value + ")";

        public string ToUpper(string value) => "upper(" + value + ")";

        /// <summary>
        /// Add seconds value to a specific column
        /// </summary>
        public string AddSeconds(string tableName, string columnName, int seconds) => $"({QuoteColumnWithPrefix(tableName, columnName)} + ({seconds} || 'sec')::interval)";

        /// <summary>
        /// IF EXISTS makes the statement a no-op when the table is absent.
        /// </summary>
        public string DropTableIfExist(string tableName) => $"DROP TABLE IF EXISTS {QuoteTable(tableName)}";

        public string CollateClause() => string.Empty; // not supported (case-sensitive)

        public string BeginTransaction() => "START TRANSACTION;";

        public string CommitTransaction() => "COMMIT;";

        public DbParameter CreateParameter(string typeName)
        {
            var p = new NpgsqlParameter();
            // DataTypeName is set only for a non-blank name such as jsonb; otherwise Npgsql infers
            // the type from the value.
            if (!string.IsNullOrWhiteSpace(typeName))
            {
                p.DataTypeName = typeName;
            }
            return p;
        }
    }
}
