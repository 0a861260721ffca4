using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.ApplicationServer
{
    /// <summary>
    /// A user's request in the application server's log.
    /// </summary>
    public class UserRequestEntry : LogMessage
    {
        public UserRequestEntry()
        {
        }

        public UserRequestEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public string TableauRequestId { get; set; }

        public string Username { get; set; }

        public string UserDomain { get; set; }
    }

    public class UserRequestEntryBatch : LogMessageBatch<UserRequestEntry>
    {
        public UserRequestEntryBatch()
        {
        }

        public UserRequestEntryBatch(Guid agentKey, IEnumerable<UserRequestEntry> messages) : base(agentKey, messages)
        {
        }
    }
}
