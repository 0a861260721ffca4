/*
 * Entity for one session-level journal row of a gateway request. It holds optional request and
 * session ids, duration and timestamps, user and domain, an aggregation action and the worst
 * initial-load category. Each timestamp passes through EnsureUtcKind on both write and read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.Models;

public class GatewayRequestSessionLevelJournal : Identifiable<long>
{
    /// <summary>
    /// Backing fields for the normalized properties; read the properties rather than these fields
    /// so the normalization is applied.
    /// </summary>
    private DateTime? _startTimestampUtc;
    private DateTime? _endTimestampUtc;
    private DateTime _insertedAtTimeStampUtc;

    [Key]
    public override long Id { get; set; }

    public long? GatewayRequestId { get; set; }
    public long? VizQLSessionId { get; set; }

    public TimeSpan? RequestDuration { get; set; }

    public DateTime? StartTimestampUtc
    {
        // A null timestamp stays null through the null-conditional call.
        get => _startTimestampUtc?.EnsureUtcKind();
        set => _startTimestampUtc = value?.EnsureUtcKind();
    }

    public DateTime? EndTimestampUtc
    {
        get => _endTimestampUtc?.EnsureUtcKind();
        set => _endTimestampUtc = value?.EnsureUtcKind();
    }

    [TableauUsernameMaxLength]
    [Column("TableauUsername")]
    public string TableauUsername { get; set; }

    [TableauDomainMaxLength]
    [Column("TableauUserDomain")]
    public string TableauUserDomain { get; set; }

    public AggregationAction Action { get; set; }

    /// <summary>
    /// With Computed, EF Core leaves this column out of inserts and updates and reads the database
    /// value back.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAtUtc
    {
        get => _insertedAtTimeStampUtc.EnsureUtcKind();
        set => _insertedAtTimeStampUtc = value.EnsureUtcKind();
    }

    public InitialLoadRequestCategory WorstInitialLoadCategory { get; set; }
}
