/*
 * For each pair of view id and timestamp, finds the most recent initialloadrequestbaseline row
 * inserted at or before that timestamp, all in one round trip. SetupDbCommand builds one limited
 * subquery per argument, tags it with the argument's position and joins the subqueries with UNION.
 * Read uses that tag to pair each returned row with its argument. SetupDbCommand must prepare the
 * command before Read gets its reader, and both rely on the same _args list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using Seldavex.PowerTools.Server.Common.Models; 

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public class InitialLoadRequestBaselineSearch : BasePostgresQuery, IDbQuery<List<InitialLoadRequestBaselineSearchResult>>
    {
        private readonly List<InitialLoadRequestBaselineSearchArgs> _args;
        private readonly List<NpgsqlParameter> _queryParameters = new List<NpgsqlParameter>();

        /// <summary>
        /// Initializes a new instance of the <see cref="InitialLoadRequestBaselineSearch"/> class.
        /// </summary>
        /// <param name="args">Values to use to match the most recent InitialLoadRequestBaseline row.</param>
        /// <exception cref="ArgumentNullException">Thrown when any of the arguments are <see langword="null" />.</exception>
        public InitialLoadRequestBaselineSearch(List<InitialLoadRequestBaselineSearchArgs> args)
        {

            _args = Guard.AgainstNull(args, nameof(args));
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            // NOTE: The below query is optimized for use with the index idx_initialloadrequestbaseline_viewid_inserted_at_desc. Keep this in mind when making any notable changes to this query.
            var unionSqlStatements = new List<string>(_args.Count);
            // Example: args [(view 7, t1), (view 9, t2)] give one branch using @view_id_0 and
            // @inserted_at_timestamputc_0, then one using @view_id_1 and
            // @inserted_at_timestamputc_1. Each pair of parameters is bound right after its branch
            // text.
            for (var i = 0; i < _args.Count; i++)
            {
                var arg = _args[i];

                // Note: 'ORDER BY "InsertedAtUtc" DESC' will utilize index idx_initialloadrequestbaseline_viewid_inserted_at_desc
                unionSqlStatements.Add(
                    $@"
(SELECT *, {i} as ""SearchArgIndex""
FROM initialloadrequestbaseline AS b
WHERE b.""TableauViewId"" = @view_id_{i}
  AND b.""InsertedAtUtc"" <= @inserted_at_timestamputc_{i}
ORDER BY b.""InsertedAtUtc"" DESC
LIMIT 1)");

                cmd.AddParameter($"view_id_{i}", arg.ViewId);
                cmd.AddParameter($"inserted_at_timestamputc_{i}", arg.RequestTimestampUtc);
            }

            // UNION removes duplicate rows, but SearchArgIndex differs in each branch, so rows
            // from different arguments are never merged.
            var generatedSql = string.Join(Environment.NewLine + "UNION", unionSqlStatements);

            cmd.CommandText = generatedSql;
        }

        public List<InitialLoadRequestBaselineSearchResult> Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            var returnValues = new List<InitialLoadRequestBaselineSearchResult>();

            // The union has no outer ORDER BY, so rows may arrive in any order, and the list
            // follows reader order. An argument with no baseline at or before its timestamp yields
            // no row and is absent from the list.
            while (reader.Read())
            {
                var argIndex = reader.GetInt32("SearchArgIndex");
                var sourceArgs = _args[argIndex];

                // A null Id gives a result with a null model for that argument.
                var id = reader.GetNullableInt64("Id");
                if (id == null)
                {
                    returnValues.Add(new InitialLoadRequestBaselineSearchResult(sourceArgs, null));
                    continue;
                }

                var model = new InitialLoadRequestBaseline
                {
                    Id = id.Value,
                    Enabled = reader.GetBoolean("Enabled"),
                    Baseline = (TimeSpan)reader.GetValue("Baseline"),
                    RedThreshold = (TimeSpan)reader.GetValue("RedThreshold"),
                    YellowThreshold = (TimeSpan)reader.GetValue("YellowThreshold"),
                    DisabledAtUtc = reader.GetNullableDateTimeUtc("DisabledAtUtc"),
                    TableauViewId = reader.GetInt64("TableauViewId"),
                    DisabledReason = reader.GetEnumValue<ServerHealthBaselineDisableReason>("DisabledReason"),
                    InsertedAtUtc = reader.GetDateTimeUtc("InsertedAtUtc")
                };

                returnValues.Add(new InitialLoadRequestBaselineSearchResult(sourceArgs, model));
            }

            return returnValues;
        }
    }
}
