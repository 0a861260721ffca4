/*
 * Records one aggregation action with its duration, linked by optional workbook, data source and
 * job ids. InsertedAt is computed by the database and passed through EnsureUtcKind on read and
 * write.
 */
using System.CodeDom;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

public class TableauBackgroundJobExtractRefreshLevelJournal : Identifiable<Guid>
{
    public override Guid Id { get; set; }

    public long? WorkbookId { get; set; }

    public long? DataSourceId { get; set; }

    public long? JobId { get; set; }

    public TimeSpan Duration { get; set; }

    public AggregationAction Action { get; set; }

    private DateTime _insertedAt;
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAt
    {
        get => _insertedAt.EnsureUtcKind();
        set => _insertedAt = value.EnsureUtcKind();
    }
}
