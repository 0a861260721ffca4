namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

public class SlowQueryIncidentContext : IncidentContext
{
    /// <summary>
    /// TableauDataQueryExecutionId should always be equal to Id, because that's the ID used
    /// to attach this context to an incident.
    /// </summary>
    public long TableauDataQueryExecutionId { get; set; }

    private TableauDataQueryExecution _tableauDataQueryExecution;
    public TableauDataQueryExecution TableauDataQueryExecution
    {
        // Throws when the execution was not loaded or assigned.
        get => _tableauDataQueryExecution ?? throw new UninitializedPropertyException(nameof(TableauDataQueryExecution));
        set => _tableauDataQueryExecution = value;
    }
}
