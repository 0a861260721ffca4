/*
 * Wraps a process with the numeric index parsed from its service folder name, and appends that
 * index to the base text form.
 */
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Process
{
    public class TsmProcess : ProcessBase
    {
        public uint Index { get; }

        public TsmProcess(IProcess process, uint index)
            : base(process)
        {
            Index = index;
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Index: {Index}";
        }
    }
}
