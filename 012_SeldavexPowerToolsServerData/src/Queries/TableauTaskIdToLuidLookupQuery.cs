using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Queries
{
    /// <summary>
    /// Fills in the task LUIDs of the items from the tasks already stored for the environment: a task id
    /// matches the stored task with that id created nearest to the item's hint timestamp. Items that match
    /// no stored task keep their LUID.
    /// </summary>
    public class TableauTaskIdToLuidLookupQuery : IDbQuery<IList<TableauTaskIdToLuidMapItem>>
    {
        private readonly IQueryHelper _qh;
        private readonly int _environmentId;

        public TableauTaskIdToLuidLookupQuery(IQueryHelper queryHelper, int environmentId, IList<TableauTaskIdToLuidMapItem> lookupItems)
        {
            _qh = queryHelper;
            _environmentId = environmentId;
            LookupItems = lookupItems;
        }

        public IList<TableauTaskIdToLuidMapItem> LookupItems { get; }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            cmd.Parameters.Add(new NpgsqlParameter("envId", NpgsqlDbType.Integer) { Value = _environmentId });
            cmd.Parameters.Add(new NpgsqlParameter("indices", NpgsqlDbType.Array | NpgsqlDbType.Integer) { Value = Enumerable.Range(0, LookupItems.Count).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("tableauIds", NpgsqlDbType.Array | NpgsqlDbType.Integer) { Value = LookupItems.Select(x => x.TableauTaskId).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("hints", NpgsqlDbType.Array | NpgsqlDbType.TimestampTz) { Value = LookupItems.Select(x => x.HintTimestamp.EnsureUtcKind()).ToArray() });
            cmd.CommandText = $@"
select distinct on (i.index) i.index, {_qh.QuoteColumnWithPrefix("t", "TableauTaskLuid")} as luid
from unnest(@indices, @tableauIds, @hints) i(index, tableau_id, hint)
join {_qh.QuoteTable("TableauTask")} t on {_qh.QuoteColumnWithPrefix("t", "TableauTaskId")} = i.tableau_id
where {_qh.QuoteColumnWithPrefix("t", "EnvironmentId")} = @envId
  and {_qh.QuoteColumnWithPrefix("t", "TableauTaskLuid")} is not null
order by i.index, abs(extract(epoch from (coalesce({_qh.QuoteColumnWithPrefix("t", "CreatedAt")}, i.hint) - i.hint)))";
        }

        public IList<TableauTaskIdToLuidMapItem> Read(IDataReader reader)
        {
            while (reader.Read())
            {
                LookupItems[reader.GetInt32(0)].TableauTaskLuid = reader.GetGuid(1);
            }

            return LookupItems;
        }
    }
}
