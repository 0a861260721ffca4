using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration
{
    public class AgentRegistrationEnvironment
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// The server node an agent registers.
    /// </summary>
    public class AgentRegistrationServerBase : EnvironmentServerBase
    {
        public AgentRegistrationServerBase()
        {
        }

        public AgentRegistrationServerBase(IServer server, ICollection<ProcessInstance> processes)
            : base(Guard.AgainstNull(server, nameof(server)))
        {
            Processes = new AgentRegistrationProcessInstanceCollection(processes ?? Array.Empty<ProcessInstance>());
        }

        public virtual int Id { get; set; }

        public int EnvironmentId { get; set; }

        public string HostName { get; set; }

        public string Description { get; set; }

        public AgentRegistrationProcessInstanceCollection Processes { get; set; } = new AgentRegistrationProcessInstanceCollection();
    }

    /// <summary>
    /// The server processes of a registered node.
    /// </summary>
    public class AgentRegistrationProcessInstanceCollection : List<ProcessInstance>
    {
        public AgentRegistrationProcessInstanceCollection()
        {
        }

        public AgentRegistrationProcessInstanceCollection(IEnumerable<ProcessInstance> processes)
            : base(processes ?? Array.Empty<ProcessInstance>())
        {
        }

        /// <summary>
        /// The processes of <paramref name="server"/>; none when <paramref name="processes"/> is null.
        /// </summary>
        public AgentRegistrationProcessInstanceCollection(IServer server, ICollection<ProcessInstance> processes)
            : this(processes)
        {
            Guard.AgainstNull(server, nameof(server));
        }
    }
}
