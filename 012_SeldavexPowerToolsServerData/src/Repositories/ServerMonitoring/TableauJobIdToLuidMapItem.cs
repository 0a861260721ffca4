namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public record TableauJobIdToLuidMapItem
{
    public TableauJobIdToLuidMapItem(int tableauJobId, DateTime hintTimestamp)
    {
        TableauJobId = tableauJobId;
        HintTimestamp = hintTimestamp;
    }

    public int TableauJobId { get; }

    public DateTime HintTimestamp { get; }

    /// <summary>
    /// The only settable member; it stays null until a lookup assigns it.
    /// </summary>
    public Guid? TableauJobLuid { get; set; }
}
