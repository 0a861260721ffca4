/*
 * Carries one data query's id, connection type name, text and summary, plus a nested collection
 * naming the four keys such rows can be sorted by, each pairing an accessor and a name with a
 * default direction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
  public class DataQueryGetByTimeRangeResult
  {
    public long Id { get; set; }

    public string ConnectionTypeName { get; set; }

    public string QueryText { get; set; }

    public TableauDataQuerySummary Summary { get; set; }

    /// <summary>
    /// Instance field initializers run before the base constructor, so all four fields are already
    /// set whenever GetAllFields is called.
    /// </summary>
    public sealed class SortableFields : SortableFieldCollection
    {
      /// <summary>
      /// Yields the fields in a fixed order: average duration, average row count, query text, then
      /// last execution time.
      /// </summary>
      protected override IEnumerable<ISortableField> GetAllFields()
      {
        yield return AvgDuration;
        yield return AvgRowCount;
        yield return QueryText;
        yield return LastExecutionTimestampUtc;
      }

      /// <summary>
      /// The duration, row count and time keys default to descending, so larger or later values
      /// come first; only query text defaults to ascending.
      /// </summary>
      public SortableField<DataQueryGetByTimeRangeResult, decimal> AvgDuration =
        new SortableField<DataQueryGetByTimeRangeResult, decimal>(
        new SorterKey<DataQueryGetByTimeRangeResult, decimal>(x => x.Summary.DurationAverage, "AvgDuration"),
        false, ListSortDirection.Descending);

      public SortableField<DataQueryGetByTimeRangeResult, long> AvgRowCount =
        new SortableField<DataQueryGetByTimeRangeResult, long>(
        new SorterKey<DataQueryGetByTimeRangeResult, long>(x => x.Summary.ResultCountAverage, "AvgRowCount"),
        false, ListSortDirection.Descending);

      public SortableField<DataQueryGetByTimeRangeResult, string> QueryText =
        new SortableField<DataQueryGetByTimeRangeResult, string>(
        new SorterKey<DataQueryGetByTimeRangeResult, string>(x => x.QueryText, "QueryText"),
        false, ListSortDirection.Ascending);

      /// <summary>
      /// Keyed on the summary's largest start timestamp, held as a nullable DateTime.
      /// </summary>
      public SortableField<DataQueryGetByTimeRangeResult, DateTime?> LastExecutionTimestampUtc =
        new SortableField<DataQueryGetByTimeRangeResult, DateTime?>(
        new SorterKey<DataQueryGetByTimeRangeResult, DateTime?>(x => x.Summary.StartTimestampUtcMax, "LastExecutionTimestampUtc"),
        false, ListSortDirection.Descending);
    }
  }
}
