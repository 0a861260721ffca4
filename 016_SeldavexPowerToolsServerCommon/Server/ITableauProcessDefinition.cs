using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// A process the monitored server's configuration defines on this node.
    /// </summary>
    public interface ITableauProcessDefinition : ISeldavexProcessKey
    {
    }
}
