/*
 * Maps a batch of Tableau background job ids to job LUIDs in one PostgreSQL round trip. The batch
 * is the caller's LookupItems list, which Read updates in place and returns. SetupDbCommand sends
 * two parallel integer arrays: list positions and job ids. The SQL unnests them into rows and
 * joins them to background_jobs. Read writes each matched LUID back to the item at the returned
 * position. For a match created after the item's hint timestamp plus the fuzzy delta, or created
 * at a null time, it logs an informational note but still records the match.
 */
using Microsoft.Extensions.Logging;
using System.Data;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Repository;

public partial class TableauJobIdToLuidLookupRepositoryQuery : IDbQuery<IList<TableauJobIdToLuidMapItem>>
{
    /// <summary>
    /// We expected this to be a small number (loosely restricted to 1000?)
    /// </summary>
    public IList<TableauJobIdToLuidMapItem> LookupItems { get; }

    private readonly ILogger _logger;

    public TableauJobIdToLuidLookupRepositoryQuery(IList<TableauJobIdToLuidMapItem> lookupItems, ILogger logger)
    {
        LookupItems = lookupItems;
        _logger = logger;
    }

    public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
    {
        // The positions 0..Count-1 travel with the ids so each result row maps back to its list
        // slot, even when the same job id appears twice. An empty list sends empty arrays and gets
        // no rows.
        cmd.Parameters.Add(new NpgsqlParameter("indices", NpgsqlDbType.Array | NpgsqlDbType.Integer)
        {
            Value = Enumerable.Range(0, LookupItems.Count).ToArray()
        });
        cmd.Parameters.Add(new NpgsqlParameter("tableauIds", NpgsqlDbType.Array | NpgsqlDbType.Integer)
        {
            Value = LookupItems.Select(x => x.TableauJobId).ToArray()
        });
        // unnest zips the two arrays element by element. Rows for one index arrive newest first
        // because of the created_at desc order.
        cmd.CommandText = @"
with input as (
    select x.index,
           x.tableau_id
    from unnest(@indices, @tableauIds) x(index, tableau_id)
)
select i.index,
       j.luid,
       j.created_at
from input i
join public.background_jobs j on j.id = i.tableau_id
order by i.index, j.created_at desc";
    }

    public IList<TableauJobIdToLuidMapItem> Read(IDataReader reader)
    {
        while (reader.Read())
        {
            var idx = reader.GetInt32("index");
            var luid = reader.GetNullableGuid("luid");
            var createdAt = reader.GetNullableDateTimeUtc("created_at");

            // For example, with a hint of 10:00, the limit is 10:00 plus
            // TABLEAU_JOB_ID_FUZZY_DELTA. A job created after that limit is still accepted, but it
            // is logged as a possible mismatch.
            var hintTimestampUtc = LookupItems[idx].HintTimestamp.EnsureUtcKind();
            var windowFromTimeUtc = hintTimestampUtc.Add(TableauBackgroundJob.TABLEAU_JOB_ID_FUZZY_DELTA);

            // The lifted comparison is false when createdAt is null, so null timestamps fall
            // through to the else-if branch.
            if (createdAt > windowFromTimeUtc)
            {
                _logger.LogInformation("Tableau Job ID matched a job with a creation timestamp that occurred after the hint timestamp. Matched job LUID may not be for the same logical job. {@details}", new
                {
                    matchedTableauJobId = LookupItems[idx].TableauJobId,
                    hintTimestampUtc,
                    TABLEAU_JOB_ID_FUZZY_DELTA = TableauBackgroundJob.TABLEAU_JOB_ID_FUZZY_DELTA,
                    windowToTimeUtc = windowFromTimeUtc,
                    matchedJobLuid = luid,
                    matchedJobCreationTimestampUtc = createdAt,
                });
            }
            else if (createdAt == null)
            {
                _logger.LogInformation("Tableau Job ID matched a job with a null creation timestamp. Matched job LUID may not be for the same logical job. {@details}", new
                {
                    matchedTableauJobId = LookupItems[idx].TableauJobId,
                    hintTimestampUtc,
                    TABLEAU_JOB_ID_FUZZY_DELTA = TableauBackgroundJob.TABLEAU_JOB_ID_FUZZY_DELTA,
                    windowToTimeUtc = windowFromTimeUtc,
                    matchedJobLuid = luid,
                    matchedJobCreationTimestampUtc = createdAt,
                });
            }

            // Each row overwrites the slot, so when one index has several rows the last one (the
            // oldest by created_at) wins. Items with no matching job get no row and keep whatever
            // LUID they already had.
            LookupItems[idx].TableauJobLuid = luid;
        }

        return LookupItems;
    }
}
