/*
 * Builds and reads a SQL query that lists gateway requests sharing a Tableau request id with at
 * least one other gateway request in the same environment, limited to ids linked to one VizQL
 * session. SetupDbCommand binds the environment and session ids and sets the command text. Read
 * then turns each returned row into a Result, keeping the order the query returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class DuplicatedRequestIdsBySessionQuery : IDbQuery<List<DuplicatedRequestIdsBySessionQuery.Result>>
    {
        public DuplicatedRequestIdsBySessionQuery(IQueryHelper helper, int environmentId, long vizqlSessionId)
        {
            if (helper == null)
            {
                throw new ArgumentNullException(nameof(helper));
            }

            _helper = helper;
            _environmentId = environmentId;
            _vizqlSessionId = vizqlSessionId;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));
            }

            cmd.CommandType = CommandType.Text;

            cmd.AddParameter("envId", _environmentId);
            // These names bind to @envId and @sessionId in the SQL below.
            cmd.AddParameter("sessionId", _vizqlSessionId);

            // Candidate ids come from the session's gateway requests and from the session's data
            // query executions whose server is in the environment; union removes repeats. Copies
            // are then counted over all gateway requests in the environment, so if id X has 3
            // gateway rows there and only one belongs to the session, all 3 rows come back. Rows
            // are ordered by request id, then start time, so each id's copies sit together with
            // the earliest first.
            cmd.CommandText = @"
select r.""Id"" as Id, r.""TableauRequestId"" as TableauRequestId, r.""StartTimestampUtc"" as StartTimestampUtc
from gatewayrequest r
join (
    select ""TableauRequestId""
    from (
             select r.""TableauRequestId"", count(*) as ""c""
             from gatewayrequest r
             where r.""EnvironmentId"" = @envId
               and r.""TableauRequestId"" in (
                 -- any request linked to the session
                 select ""TableauRequestId""
                 from gatewayrequest r2
                 where r2.""VizQLSessionId"" = @sessionId
                   and r2.""EnvironmentId"" = @envId
                   -- and, any request linked to queries linked to the session
                 union
                 select ""TableauRequestId""
                 from tableaudataqueryexecution q2
                          join server s2 on q2.""ServerId"" = s2.""Id""
                 where q2.""VizQLSessionId"" = @sessionId
                   and s2.""ServerEnvironmentId"" = @envId
             )
             group by r.""TableauRequestId""
         ) groups
    where ""c"" > 1
) d on r.""TableauRequestId"" = d.""TableauRequestId""
where r.""EnvironmentId"" = @envId
order by r.""TableauRequestId"", r.""StartTimestampUtc"";
";
        }

        public List<Result> Read(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            var results = new List<Result>();

            // Columns are read by name, so the aliases in the SQL text must match these constants.
            while (reader.Read())
            {
                var id = reader.GetInt64(ID_COL);
                var tableauRequestId = reader.GetString(TABLEAU_REQ_ID_COL);
                var timestamp = reader.GetDateTimeUtc(START_TIME_COL);

                var result = new Result(id, tableauRequestId, timestamp);

                results.Add(result);
            }

            return results;
        }

        private const string ID_COL = "Id";
        private const string TABLEAU_REQ_ID_COL = "TableauRequestId";
        private const string START_TIME_COL = "StartTimestampUtc";

        private readonly IQueryHelper _helper;
        private readonly int _environmentId;
        private readonly long _vizqlSessionId;

        /// <summary>
        /// One gateway request row, with the Id column mapped to GatewayRequestId and
        /// StartTimestampUtc mapped to TimestampUtc.
        /// </summary>
        public class Result : ITableauRequestId
        {
            public Result(long gatewayRequestId, string tableauRequestId, DateTime startTimestampUtc)
            {
                GatewayRequestId = gatewayRequestId;
                TableauRequestId = tableauRequestId;
                TimestampUtc = startTimestampUtc;
            }

            public long GatewayRequestId { get; }

            public string TableauRequestId { get; }

            public DateTime TimestampUtc { get; }
        }
    }
}
