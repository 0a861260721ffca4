using System.Diagnostics.Tracing;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Server.Common.Diagnostics
{
    /// <summary>
    /// Events of the shared server code for event tracing (<c>dotnet-trace</c>, <c>dotnet-counters</c>, ETW).
    /// </summary>
    [EventSource(Name = "Seldavex-PowerTools-Rmt-Common")]
    public sealed class SeldavexRmtCommonEventSource : EventSource
    {
        public static SeldavexRmtCommonEventSource Instance { get; } = new SeldavexRmtCommonEventSource();

        private SeldavexRmtCommonEventSource()
        {
        }

        [Event(1, Level = EventLevel.Informational, Message = "System status response: status {0}, run mode {1}")]
        public void PowerToolsServerSystemStatusResponse(PowerToolsServerStatus status, PowerToolsServerRunMode runMode)
        {
            if (IsEnabled())
            {
                WriteEvent(1, (int)status, (int)runMode);
            }
        }
    }
}
