/*
 * Holds a task id and hint timestamp fixed at construction, plus a settable LUID that starts null.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public record TableauTaskIdToLuidMapItem
{
    public TableauTaskIdToLuidMapItem(int tableauTaskId, DateTime hintTimestamp)
    {
        TableauTaskId = tableauTaskId;
        HintTimestamp = hintTimestamp;
    }

    public int TableauTaskId { get; }

    public DateTime HintTimestamp { get; }

    public Guid? TableauTaskLuid { get; set; }
}
