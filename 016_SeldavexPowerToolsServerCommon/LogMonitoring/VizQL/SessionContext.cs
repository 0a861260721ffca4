namespace Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL
{
    /// <summary>
    /// The session a VizQL log line was written in (its "ctx" value).
    /// </summary>
    public class SessionContext
    {
        public TableauClientType ClientType { get; set; }

        public uint? ProcessId { get; set; }

        public string SessionId { get; set; }

        public string TableauRequestId { get; set; }

        public uint? ThreadId { get; set; }

        public string Username { get; set; }

        public string UserDomain { get; set; }

        public string WorkbookNameOrContentUrl { get; set; }
    }

    /// <summary>
    /// What kind of client opened a session.
    /// </summary>
    public enum TableauClientType
    {
        Unknown = 0,
        Web,
        Mobile,
        Desktop,
    }
}
