using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks
{
    /// <summary>
    /// Answers a request to move the agent to other message queue settings.
    /// </summary>
    public interface IUpdateMessageQueueConnectionProcessor : ISingleMessageProcessor<UpdateMessageQueueConnectionRequest>
    {
    }
}
