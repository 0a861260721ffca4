/*
 * Manages extract health thresholds per environment: it deletes them for retention and reads them
 * in two forms. The bulk delete is built by the query helper's batched delete, and it keeps any
 * threshold referenced by ExtractHealthByContent, any inserted at or after the cutoff, and the
 * newest one per environment; it runs until a batch deletes nothing. The effective-range read
 * gives each threshold the span from its InsertedAt up to the next threshold's InsertedAt, and the
 * environment's first threshold has no lower bound. For example, with thresholds inserted at T1,
 * T2 and T3, the ranges are (open, T2), [T2, T3) and [T3, open), and a minEffectiveAt between T2
 * and T3 returns the T2 and T3 rows.
 */
using Microsoft.EntityFrameworkCore;
using System.Data;
using Npgsql;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public class ExtractHealthThresholdRepository : ManualQueryDbContextRepository<ExtractHealthThreshold, Guid>,
                                                IExtractHealthThresholdRepository
{
  public ExtractHealthThresholdRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper)
    : base(args, queryHelper) { }

  /// <summary>
  /// Returns the total number of deleted rows summed over every batch, with progress reported after
  /// each batch by the base-class loop.
  /// </summary>
  public async Task<int> BulkDeleteOlderThanAsync(
    DateTime olderThan,
    IProgress<ResultCountCommandProgress> progress,
    int commandTimeoutSeconds,
    CancellationToken cancel
  )
  {
    await using var cmd = CreateBulkCommand();
    // The timeout applies to each batch execution, not to the whole multi-batch delete.
    cmd.CommandTimeout = commandTimeoutSeconds;
    cmd.CommandType = CommandType.Text;
    // Each execution deletes up to 10000 rows whose Id matches the filter. The outer table takes
    // the alias "t", which the filter's correlated subquery and NOT IN rely on. The DISTINCT ON
    // subquery, ordered by InsertedAt DESC, picks each environment's newest Id.
    cmd.CommandText = QueryHelper.BatchDelete("ExtractHealthThreshold", 10000,
      @"WHERE " +

      /*
       * Prevent deleting rows that are referenced by ExtractHealthByContent
       */
      $@"                 NOT EXISTS (SELECT 1 " +
      $@"                               FROM {QueryHelper.QuoteTable("ExtractHealthByContent")} " +
      $@"                              WHERE {QueryHelper.QuoteColumn("ThresholdId")}                                  = {QueryHelper.QuoteColumnWithPrefix("t", "Id")})" +

      /*
       * Prevent deleting any Thresholds that have been inserted since the retention threshold
       */
      $@"                 AND {QueryHelper.QuoteColumnWithPrefix("t", "InsertedAt")} < @retentionThreshold" +

      /*
       * Prevent deleting the latest threshold inserted for each environment
       */
      $@"                 AND {QueryHelper.QuoteColumnWithPrefix("t", "Id")} NOT IN " +
      $@"                              (SELECT DISTINCT ON ({QueryHelper.QuoteColumn("EnvironmentId")}) {QueryHelper.QuoteColumn("Id")}" +
      $@"                               FROM {QueryHelper.QuoteTable("ExtractHealthThreshold")} " +
      $@"                           ORDER BY {QueryHelper.QuoteColumn("EnvironmentId")}, " +
      $@"                                    {QueryHelper.QuoteColumn("InsertedAt")} DESC)  ",
      idColumn: "Id", tableAlias: "t");
    // Binds @retentionThreshold used in the filter. Unlike the other queries in this repository,
    // the value is not passed through EnsureUtcKind.
    cmd.AddParameter("retentionThreshold", olderThan);
    // Re-running the same command is needed because a single execution deletes at most one batch;
    // the loop stops at the first execution that reports zero rows.
    return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
  }

  public async Task<List<ExtractHealthThreshold>> GetAllByEnvironmentNewestFirstAsync(int environmentId, CancellationToken cancel)
  {
    // Produces an empty list when the environment has no thresholds; the newest insert comes
    // first.
    return await DbSet.Where(x => x.EnvironmentId == environmentId).OrderByDescending(x => x.InsertedAt)
      .ToListAsync(cancel);
  }

  /// <summary>
  /// Get thresholds effective at or after a given time.
  ///
  /// Thresholds always apply retroactively to the earliest recorded / known health (oldest extract started)
  /// </summary>
  public async Task<List<ExtractHealthThreshold>> GetByEnvironmentEffectiveAtOrAfterAsync(
    int environmentId,
    DateTime minEffectiveAt,
    CancellationToken cancel
  ) => await DbSet.FromSqlRaw(
    $@"
        with thresholds_with_effective_range as (
            select *,
            -- ""InsertedAt"" will be inclusive
            -- lead() will be ""InsertedAt"" of NEXT row, exclusive - or NULL if there is no next row
            -- the first threshold of each environment has a null start effective time so that it applies retroactively to any prior activity on Tableau Server
            case when (row_number() over (partition by {QueryHelper.QuoteColumn("EnvironmentId")} order by {QueryHelper.QuoteColumn("InsertedAt")})) = 1 then tstzrange(null, lead({QueryHelper.QuoteColumn("InsertedAt")}, 1) over (partition by {QueryHelper.QuoteColumn("EnvironmentId")} order by {QueryHelper.QuoteColumn("InsertedAt")}))
                 else tstzrange({QueryHelper.QuoteColumn("InsertedAt")}, lead({QueryHelper.QuoteColumn("InsertedAt")}, 1) over (partition by {QueryHelper.QuoteColumn("EnvironmentId")} order by {QueryHelper.QuoteColumn("InsertedAt")}))
            end as ""EffectiveRange""
                from {QueryHelper.QuoteTable("ExtractHealthThreshold")}
                where {QueryHelper.QuoteColumn("EnvironmentId")} = @environmentId)
                    select *
                        from thresholds_with_effective_range
                        -- @> is the ""includes this value"" comparison operator
                        --    will return TRUE if the end of the range is null which is what we want
                        where ""EffectiveRange"" @> @minEffectiveAt
                        -- also return any threshold that was effective after the minimum
                              or lower(""EffectiveRange"") > @minEffectiveAt",
    new NpgsqlParameter("environmentId", NpgsqlTypes.NpgsqlDbType.Integer)
    {
      Value = environmentId,
    },
    new NpgsqlParameter("minEffectiveAt", NpgsqlTypes.NpgsqlDbType.TimestampTz)
    {
      Value = minEffectiveAt.EnsureUtcKind(),
    }).ToListAsync(cancel);
}
