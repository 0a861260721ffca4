/*
 * Records one execution of a TableauDataQuery on a server, with its result count, request ids,
 * timing and optional links to its query, VizQL session and gateway request. Timestamps pass
 * through EnsureUtcKind. Duration and InsertedAtUtc are computed by the database, while
 * GetDuration computes the same span in memory. Static SorterKey properties expose sortable
 * columns, and one of them reaches through the Query navigation.
 */
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

public class TableauDataQueryExecution : Identifiable<long>, ITableauRequestId, IInvalidatableArchivedModel, IRootArchiveModel
{
    public static SorterKey<TableauDataQueryExecution, long> ResultCountSorter { get; }
          = new SorterKey<TableauDataQueryExecution, long>(x => x.ResultCount, nameof(TableauDataQueryExecution.ResultCount));

    public static SorterKey<TableauDataQueryExecution, DateTime> StartTimestampUtcSorter { get; }
          = new SorterKey<TableauDataQueryExecution, DateTime>(x => x.StartTimestampUtc, "start");

    public static SorterKey<TableauDataQueryExecution, TimeSpan> DurationSorter { get; }
          = new SorterKey<TableauDataQueryExecution, TimeSpan>(x => x.Duration, "duration");

    /// <summary>
    /// This selector reads through the Query navigation, so when it runs on in-memory objects,
    /// Query must already be set.
    /// </summary>
    public static SorterKey<TableauDataQueryExecution, string> ConnectionTypeSorter { get; }
          = new SorterKey<TableauDataQueryExecution, string>(x => x.Query.ConnectionTypeName, "connectionType");

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public override long Id { get; set; }

    [TableauRequestIdMaxLength]
    public string? TableauRequestId { get; set; }

    [TableauRequestIdMaxLength]
    public string? TableauClientRequestId { get; set; }

    public long? VizQLSessionId { get; set; }
    public long? QueryId { get; set; }  //Never make this a required param on a controller
    public long? GatewayRequestId { get; set; } //Never make this a required param on a controller

    public int ServerId { get; set; }


    public long ResultCount { get; set; }

    private DateTime _startTimestampUtc;
    public DateTime StartTimestampUtc
    {
        get => _startTimestampUtc.EnsureUtcKind();
        set => _startTimestampUtc = value.EnsureUtcKind();
    }

    private DateTime _endTimestampUtc;
    public DateTime EndTimestampUtc
    {
        get => _endTimestampUtc.EnsureUtcKind();
        set => _endTimestampUtc = value.EnsureUtcKind();
    }

    public DateTime ArchiveInvalidatedTimestampUtc { get; set; }
    public DateTime? ArchivedTimestampUtc { get; set; }

    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public TimeSpan Duration { get; }

    private DateTime _insertedAtUtc;

    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAtUtc
    {
        get => _insertedAtUtc.EnsureUtcKind();
        set => _insertedAtUtc = value.EnsureUtcKind();
    }

    /// <summary>
    /// An explicit interface implementation: code that sees this object as ITableauRequestId gets
    /// StartTimestampUtc as its timestamp. It is not mapped to a column.
    /// </summary>
    [NotMapped]
    DateTime ITableauRequestId.TimestampUtc => StartTimestampUtc;

    /// <summary>
    /// For example, a start of 12:00:00 and an end of 12:00:03 give 3 seconds. An end earlier than
    /// the start gives a negative span.
    /// </summary>
    public TimeSpan GetDuration()
        => this.EndTimestampUtc.Subtract(this.StartTimestampUtc);

    public TableauDataQuery Query { get; set; }
    public VizQLSession VizQLSession { get; set; }

    private Server _server;
    /// <summary>
    /// Reading Server before it is assigned or loaded throws UninitializedPropertyException, even
    /// though ServerId is always present.
    /// </summary>
    public Server Server
    {
        get => _server ?? throw new UninitializedPropertyException(nameof(Server));
        set => _server = value;
    }
    public GatewayRequest GatewayRequest { get; set; }
}
