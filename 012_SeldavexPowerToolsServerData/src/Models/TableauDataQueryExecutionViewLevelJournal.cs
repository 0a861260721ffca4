/*
 * Entity for one journal row linking a query execution to an optional view, with the aggregation
 * action, duration and result count.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
namespace Seldavex.PowerTools.Server.Data.Models;

public class TableauDataQueryExecutionViewLevelJournal : Identifiable<long>
{
    private DateTime _insertedAtTimeStampUtc;

    [Key]
    public override long Id { get; set; }

    public long ExecutionId { get; set; }

    /// <summary>
    /// Nullable, so a row can exist with no view.
    /// </summary>
    public long? ViewId { get; set; }

    public AggregationAction Action { get; set; }

    public TimeSpan Duration { get; set; }

    public long ResultCount { get; set; }

    /// <summary>
    /// Set by the database on insert, with EnsureUtcKind applied on both get and set.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAtUtc
    {
        get => _insertedAtTimeStampUtc.EnsureUtcKind();
        set => _insertedAtTimeStampUtc = value.EnsureUtcKind();
    }
}
