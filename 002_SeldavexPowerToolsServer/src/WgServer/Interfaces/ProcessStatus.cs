namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The status the server reports for a service or process; names match the status attribute values.
    /// </summary>
    public enum ProcessStatus
    {
        Unknown,

        Active,

        Busy,

        Passive,

        ReadOnly,

        Degraded,

        Down,

        Stopped,

        Unlicensed,

        StatusNotAvailable
    }
}
