/*
 * Entity for one view-level journal row of a gateway request, with optional request and view ids,
 * a required duration and an aggregation action.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
namespace Seldavex.PowerTools.Server.Data.Models;

public class GatewayRequestViewLevelJournal : Identifiable<long>
{
    private DateTime _insertedAtTimeStampUtc;

    [Key]
    public override long Id { get; set; }

    public long? GatewayRequestId { get; set; }
    public long? ViewId { get; set; }

    public TimeSpan Duration { get; set; }

    public AggregationAction Action { get; set; }

    /// <summary>
    /// EF Core does not write this column. The stored value is read back and passes through
    /// EnsureUtcKind on both get and set.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAtUtc
    {
        get => _insertedAtTimeStampUtc.EnsureUtcKind();
        set => _insertedAtTimeStampUtc = value.EnsureUtcKind();
    }
}
