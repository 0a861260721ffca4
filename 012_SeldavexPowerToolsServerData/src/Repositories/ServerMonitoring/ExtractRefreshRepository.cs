/*
 * Looks up extract refresh records by job id, delegates the slowest-refresh report to a query
 * object, and defines a raw SQL query for successful refresh history. The history query splits
 * time at StartingAt. For each requested workbook or data source it yields one baseline row before
 * that point and then every finished job at or after it. The baseline is the latest finished job
 * before StartingAt, or the content's stored last-successful time when no such job exists. Callers
 * fill ContentIds and StartingAt, then SetupDbCommand builds the command and Read turns the rows
 * into history items.
 */
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using Npgsql;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public class ExtractRefreshRepository : ManualQueryDbContextRepository<ExtractRefresh, long>, IExtractRefreshRepository
{
  public ExtractRefreshRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper)
    : base(args, queryHelper)
  { }

  /// <summary>
  /// Get slowest extract refresh jobs per environment with optional site parameter.
  /// </summary>
  /// <param name="siteId">specify siteId to get result for specific site. Set to null to aggregate all sites</param>
  public async Task<IList<ISlowExtractRefreshItem>> GetSlowestAsync(int environmentId, long? siteId, int maxCount, CancellationToken cancel)
  {
    // All filtering and ranking SQL is in SlowExtractRefreshQuery; this only forwards the
    // arguments and runs it.
    var query = new SlowExtractRefreshQuery(QueryHelper, environmentId, siteId, maxCount);
    return await ExecuteQueryAsync(query, cancel);
  }

  public ExtractRefresh GetByJob(TableauBackgroundJob job, params Func<IQueryable<ExtractRefresh>, IQueryable<ExtractRefresh>>[] eagerLoading)
  {
    // Forwards job.Id, so a null job throws before any query runs.
    return GetByJob(job.Id, eagerLoading);
  }

  public ExtractRefresh GetByJob(long jobId, params Func<IQueryable<ExtractRefresh>, IQueryable<ExtractRefresh>>[] eagerLoading)
  {
    // Returns null when no refresh has this JobId, and SingleOrDefault throws if more than one
    // does.
    return BuildQuery(eagerLoading).Where(e => e.JobId == jobId).SingleOrDefault();
  }

  public async Task<IList<ExtractRefresh>> GetByJobsAsync(IEnumerable<long> jobIds, CancellationToken cancel, params Func<IQueryable<ExtractRefresh>, IQueryable<ExtractRefresh>>[] eagerLoading)
  {
    // Contains over jobIds becomes a set-membership filter in SQL. Jobs without a refresh record
    // are simply absent, and the result order is not specified.
    var q = BuildQuery(eagerLoading)
      .Where(e => jobIds.Contains(e.JobId));
    return await GetResults(q).ToListAsync(cancel);
  }

  public async Task<List<ExtractRefreshSuccessHistoryItem>> GetHistoryOfSuccessfulJobCreationWithPriorJobAsync(
    IEnumerable<TableauContentId> contentIds,
    DateTime startingAt,
    CancellationToken cancel
  )
  {
    var query = new ExtractRefreshSuccessfulJobCreationHistoryWithPriorJobQuery(QueryHelper);
    // ContentIds is a HashSet, so repeated ids in the input collapse to one.
    query.ContentIds.AddRange(contentIds);
    query.StartingAt = startingAt;
    return await ExecuteQueryAsync(query, cancel);
  }
}

/// <summary>
/// Returns the creation times of successful extract refresh jobs for the given workbooks and data sources
/// starting at StartingAt, together with the latest successful job created before StartingAt
/// (falling back to the content's last successful extract refresh time when no such job is recorded).
/// </summary>
public class ExtractRefreshSuccessfulJobCreationHistoryWithPriorJobQuery : IDbQuery<List<ExtractRefreshSuccessHistoryItem>>
{
  private readonly IQueryHelper _qh;

  public ExtractRefreshSuccessfulJobCreationHistoryWithPriorJobQuery(IQueryHelper queryHelper)
  {
    _qh = queryHelper;
  }

  /// <summary>
  /// This is the split point: jobs created before it only feed the single baseline row, and those
  /// at or after it are each returned.
  /// </summary>
  public DateTime StartingAt { get; set; }

  /// <summary>
  /// Each id supplies a workbook id, a data source id, or both, and these are split into the two
  /// array parameters.
  /// </summary>
  public HashSet<TableauContentId> ContentIds { get; } = new HashSet<TableauContentId>();

  public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
  {
    // Ids without a workbook value are skipped. An empty array makes "= any(@workbookIds)" match
    // nothing, rather than everything.
    cmd.Parameters.Add(new NpgsqlParameter("workbookIds", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Bigint) { Value = ContentIds.Where(x => x.WorkbookId.HasValue).Select(x => x.WorkbookId.Value).ToArray() });
    cmd.Parameters.Add(new NpgsqlParameter("dataSourceIds", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Bigint) { Value = ContentIds.Where(x => x.DataSourceId.HasValue).Select(x => x.DataSourceId.Value).ToArray() });
    cmd.Parameters.Add(new NpgsqlParameter("startingAt", NpgsqlTypes.NpgsqlDbType.TimestampTz) { Value = StartingAt.EnsureUtcKind() });
    // A job's time is CreatedAt, or StartTimestampUtc when CreatedAt is null. UNION takes its
    // column names from prior_success, which is why Read can use "CreatedAt". For example, for
    // workbook 7 with StartingAt at noon and finished jobs at 09:00, 11:00 and 13:00, the rows are
    // 11:00 from the max and 13:00. With no job before noon but a stored last success at 08:00,
    // the baseline 08:00 comes from TableauWorkbook instead.
    cmd.CommandText = $@"
with prior_success as (
    select {_qh.QuotedColumnListWithPrefix("er", "WorkbookId", "DataSourceId")},
           max(COALESCE({_qh.QuoteColumnWithPrefix("j", "CreatedAt")},{_qh.QuoteColumnWithPrefix("j", "StartTimestampUtc")})) as ""CreatedAt""
    from {_qh.QuoteTable("TableauBackgroundJob")} j
    join {_qh.QuoteTable("ExtractRefresh")} er on {_qh.QuoteColumnWithPrefix("j", "Id")} = {_qh.QuoteColumnWithPrefix("er", "JobId")}
    where {_qh.QuoteColumnWithPrefix("j", "Status")} = {(int)TableauBackgroundJobStatus.Finished}
      and COALESCE({_qh.QuoteColumnWithPrefix("j", "CreatedAt")},{_qh.QuoteColumnWithPrefix("j", "StartTimestampUtc")}) < @startingat
      and ({_qh.QuoteColumnWithPrefix("er", "WorkbookId")} = any(@workbookIds)
           or {_qh.QuoteColumnWithPrefix("er", "DataSourceId")} = any(@dataSourceIds))
    group by {_qh.QuotedColumnListWithPrefix("er", "WorkbookId", "DataSourceId")}
    order by {_qh.QuotedColumnListWithPrefix("er", "WorkbookId", "DataSourceId")}
)

select * from prior_success
union
select {_qh.QuoteColumn("Id")}, null, {_qh.QuoteColumn("LastSuccessfulExtractRefreshJobCreatedAt")}
from {_qh.QuoteTable("TableauWorkbook")}
where {_qh.QuoteColumn("Id")} = any(@workbookIds)
  and {_qh.QuoteColumn("Id")} not in (select ""WorkbookId"" from prior_success where ""WorkbookId"" is not null)
  and {_qh.QuoteColumn("LastSuccessfulExtractRefreshJobCreatedAt")} < @startingAt
union
select null, {_qh.QuoteColumn("Id")}, {_qh.QuoteColumn("LastSuccessfulExtractRefreshJobCreatedAt")}
from {_qh.QuoteTable("TableauDataSource")}
where {_qh.QuoteColumn("Id")} = any(@dataSourceIds)
  and {_qh.QuoteColumn("Id")} not in (select ""DataSourceId"" from prior_success where ""DataSourceId"" is not null)
  and {_qh.QuoteColumn("LastSuccessfulExtractRefreshJobCreatedAt")} < @startingAt
union
select {_qh.QuotedColumnListWithPrefix("er", "WorkbookId", "DataSourceId")},
       COALESCE({_qh.QuoteColumnWithPrefix("j", "CreatedAt")},{_qh.QuoteColumnWithPrefix("j", "StartTimestampUtc")})
from {_qh.QuoteTable("TableauBackgroundJob")} j
join {_qh.QuoteTable("ExtractRefresh")} er on {_qh.QuoteColumnWithPrefix("j", "Id")} = {_qh.QuoteColumnWithPrefix("er", "JobId")}
where {_qh.QuoteColumnWithPrefix("j", "Status")} = {(int)TableauBackgroundJobStatus.Finished}
  and COALESCE({_qh.QuoteColumnWithPrefix("j", "CreatedAt")},{_qh.QuoteColumnWithPrefix("j", "StartTimestampUtc")}) >= @startingat
  and ({_qh.QuoteColumnWithPrefix("er", "WorkbookId")} = any(@workbookIds)
       or {_qh.QuoteColumnWithPrefix("er", "DataSourceId")} = any(@dataSourceIds))

order by {_qh.QuotedColumnList("WorkbookId", "DataSourceId", "CreatedAt")}
";
  }

  public List<ExtractRefreshSuccessHistoryItem> Read(IDataReader reader)
  {
    var items = new List<ExtractRefreshSuccessHistoryItem>();

    while (reader.Read())
    {
      // A row holds a workbook id, a data source id, or both, matching the branch that produced
      // it, and both are read as nullable.
      var id = TableauContentId.FromWorkbookOrDataSourceId(reader.GetNullableInt64("WorkbookId"), reader.GetNullableInt64("DataSourceId"));
      items.Add(new ExtractRefreshSuccessHistoryItem(id, reader.GetDateTimeUtc("CreatedAt")));
    }

    // Rows keep the SQL ordering by WorkbookId, DataSourceId and CreatedAt, so each content's
    // baseline comes before its later jobs.
    return items;
  }
}
