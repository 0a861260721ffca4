/*
 * Maps a batch of Tableau task ids to task LUIDs in one PostgreSQL query, filling TableauTaskLuid
 * on the caller's LookupItems in place and returning the same list. Each item's list position,
 * task id and UTC hint timestamp are sent as three parallel arrays. The SQL unnests them into rows
 * and joins them to tasks. Only task rows created no later than the item's hint timestamp are
 * matched.
 */
using System.Data;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Repository;

public partial class TableauTaskIdToLuidLookupRepositoryQuery : IDbQuery<IList<TableauTaskIdToLuidMapItem>>
{
    /// <summary>
    /// We expected this to be a small number (loosely restricted to 1000?)
    /// </summary>
    public IList<TableauTaskIdToLuidMapItem> LookupItems { get; }

    public TableauTaskIdToLuidLookupRepositoryQuery(IList<TableauTaskIdToLuidMapItem> lookupItems)
    {
        LookupItems = lookupItems;
    }

    public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
    {
        cmd.Parameters.Add(new NpgsqlParameter("indices", NpgsqlDbType.Array | NpgsqlDbType.Integer)
        {
            Value = Enumerable.Range(0, LookupItems.Count).ToArray()
        });
        cmd.Parameters.Add(new NpgsqlParameter("tableauIds", NpgsqlDbType.Array | NpgsqlDbType.Integer)
        {
            Value = LookupItems.Select(x => x.TableauTaskId).ToArray()
        });
        // EnsureUtcKind gives each timestamp UTC kind before it is sent as timestamptz, so the
        // comparison in SQL is made against UTC instants.
        cmd.Parameters.Add(new NpgsqlParameter("hintTimestamps", NpgsqlDbType.Array | NpgsqlDbType.TimestampTz)
        {
            Value = LookupItems.Select(x => x.HintTimestamp.EnsureUtcKind()).ToArray()
        });
        // A task with a null created_at always passes the filter. An item whose task was created
        // after its hint gets no row, and its LUID is left unchanged.
        cmd.CommandText = @"
with input as (
    select x.index,
           x.tableau_id,
           x.hint_timestamp
    from unnest(@indices, @tableauIds, @hintTimestamps) x(index, tableau_id, hint_timestamp)
)
select i.index,
       t.luid
from input i
join public.tasks t on t.id = i.tableau_id and (t.created_at is null or t.created_at <= i.hint_timestamp)
order by i.index";
    }

    public IList<TableauTaskIdToLuidMapItem> Read(IDataReader reader)
    {
        while (reader.Read())
        {
            var idx = reader.GetInt32("index");
            var luid = reader.GetNullableGuid("luid");

            // Rows are ordered only by index, so when one index has several matches, the last row
            // read overwrites the earlier ones.
            LookupItems[idx].TableauTaskLuid = luid;
        }

        return LookupItems;
    }
}
