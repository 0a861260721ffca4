namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Kind of view request; stored as a byte (012 "gatewayrequest"."ViewRequestType"). Ordered: chart
    /// queries take "Load and above".
    /// </summary>
    public enum ViewRequestType : byte
    {
        None = 0,
        Load = 1,
        InitialLoad = 2,
    }
}
