namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

public class SlowViewIncidentContext : IncidentContext
{
    /// <summary>
    /// GatewayRequestId should always be equal to Id, because that's the ID used
    /// to attach this context to an incident.
    /// </summary>
    public long GatewayRequestId { get; set; }

    private GatewayRequest _gatewayRequest;
    public GatewayRequest GatewayRequest
    {
        // Throws when the request was not loaded or assigned.
        get => _gatewayRequest ?? throw new UninitializedPropertyException(nameof(GatewayRequest));
        set => _gatewayRequest = value;
    }
}
