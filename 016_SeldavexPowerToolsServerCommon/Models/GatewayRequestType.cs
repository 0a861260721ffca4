namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Kind of a request the monitored server's gateway handled; stored as a number (0 is stored as null).
    /// </summary>
    public enum GatewayRequestType : byte
    {
        /// <summary>A request for a view (its loads are told apart by <see cref="ViewRequestType"/>).</summary>
        ViewRequest = 1,
        /// <summary>A data query.</summary>
        Query = 2,
        /// <summary>A request from outside the server's own pages.</summary>
        External = 3,

        View = ViewRequest,
        ViewLoad = ViewRequest,
    }
}
