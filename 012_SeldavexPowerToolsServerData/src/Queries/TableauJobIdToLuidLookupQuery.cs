using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Queries
{
    /// <summary>
    /// Fills in the job LUIDs of the items from the background jobs already stored for the environment:
    /// a job id matches the stored job with that id created nearest to (and at most the fuzzy delta after)
    /// the item's hint timestamp. Items that match no stored job keep their LUID.
    /// </summary>
    public class TableauJobIdToLuidLookupQuery : IDbQuery<IList<TableauJobIdToLuidMapItem>>
    {
        private readonly IQueryHelper _qh;
        private readonly int _environmentId;

        public TableauJobIdToLuidLookupQuery(IQueryHelper queryHelper, int environmentId, IList<TableauJobIdToLuidMapItem> lookupItems)
        {
            _qh = queryHelper;
            _environmentId = environmentId;
            LookupItems = lookupItems;
        }

        public IList<TableauJobIdToLuidMapItem> LookupItems { get; }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            cmd.Parameters.Add(new NpgsqlParameter("envId", NpgsqlDbType.Integer) { Value = _environmentId });
            cmd.Parameters.Add(new NpgsqlParameter("indices", NpgsqlDbType.Array | NpgsqlDbType.Integer) { Value = Enumerable.Range(0, LookupItems.Count).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("tableauIds", NpgsqlDbType.Array | NpgsqlDbType.Integer) { Value = LookupItems.Select(x => x.TableauJobId).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("hints", NpgsqlDbType.Array | NpgsqlDbType.TimestampTz) { Value = LookupItems.Select(x => x.HintTimestamp.EnsureUtcKind()).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("delta", NpgsqlDbType.Interval) { Value = TableauBackgroundJob.TABLEAU_JOB_ID_FUZZY_DELTA });
            cmd.CommandText = $@"
select distinct on (i.index) i.index, {_qh.QuoteColumnWithPrefix("j", "TableauJobLuid")} as luid
from unnest(@indices, @tableauIds, @hints) i(index, tableau_id, hint)
join {_qh.QuoteTable("TableauBackgroundJob")} j on {_qh.QuoteColumnWithPrefix("j", "TableauJobId")} = i.tableau_id
where {_qh.QuoteColumnWithPrefix("j", "EnvironmentId")} = @envId
  and {_qh.QuoteColumnWithPrefix("j", "TableauJobLuid")} is not null
  and ({_qh.QuoteColumnWithPrefix("j", "CreatedAt")} is null or {_qh.QuoteColumnWithPrefix("j", "CreatedAt")} <= i.hint + @delta)
order by i.index, abs(extract(epoch from (coalesce({_qh.QuoteColumnWithPrefix("j", "CreatedAt")}, i.hint) - i.hint)))";
        }

        public IList<TableauJobIdToLuidMapItem> Read(IDataReader reader)
        {
            while (reader.Read())
            {
                LookupItems[reader.GetInt32(0)].TableauJobLuid = reader.GetGuid(1);
            }

            return LookupItems;
        }
    }
}
