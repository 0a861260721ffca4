using System;
using System.Threading.Tasks;
using MassTransit;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Send and publish filter that stamps every outgoing message with the agent's key and message queue user,
    /// so the receiver knows which agent it came from.
    /// </summary>
    public class AgentMessageFilter : IFilter<SendContext>, IFilter<PublishContext>
    {
        public const string AGENT_KEY_HEADER = "AgentKey";
        public const string AGENT_USERNAME_HEADER = "AgentUsername";

        private readonly string _agentKey;
        private readonly string _username;

        public AgentMessageFilter(Guid agentKey, string username)
        {
            _agentKey = agentKey.ToString();
            _username = username;
        }

        public Task Send(SendContext context, IPipe<SendContext> next)
        {
            Stamp(context);
            return next.Send(context);
        }

        public Task Send(PublishContext context, IPipe<PublishContext> next)
        {
            Stamp(context);
            return next.Send(context);
        }

        private void Stamp(SendContext context)
        {
            context.Headers.Set(AGENT_KEY_HEADER, _agentKey);
            context.Headers.Set(AGENT_USERNAME_HEADER, _username);
        }

        public void Probe(ProbeContext context)
        {
            context.CreateFilterScope("agentMessage");
        }
    }
}
