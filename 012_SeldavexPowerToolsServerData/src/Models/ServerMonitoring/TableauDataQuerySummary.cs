/*
 * Holds aggregate figures for queries: a count, the sum and average of durations, the sum and
 * average of result counts, and the latest start time. UpdatedAtUtc is computed by the database
 * and passed through EnsureUtcKind on read and write.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

public class TableauDataQuerySummary : Identifiable<long>
{
    [Key]
    public override long Id { get; set; }

    private DateTime _updatedAtTimestampUtc;

    public long Count { get; set; }

    public decimal DurationSum { get; set; }
    public decimal DurationAverage { get; set; }

    public long ResultCountSum { get; set; }
    public long ResultCountAverage { get; set; }

    public DateTime? StartTimestampUtcMax { get; set; }

    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime UpdatedAtUtc
    {
        get => _updatedAtTimestampUtc.EnsureUtcKind();
        set => _updatedAtTimestampUtc = value.EnsureUtcKind();
    }
}
