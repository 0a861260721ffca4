namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Type of path a gateway request asks for; stored as a byte (012 "gatewayrequest"."RequestType").
    /// The session summary SQL maps 1 (view) to a view-server session and 2 (query) to a data-source-server session.
    /// </summary>
    public enum GatewayRequestType : byte
    {
        Unknown = 0,
        View = 1,
        Query = 2,
        External = 3,
        ViewRequest = View,
        ViewLoad = View,
    }
}
