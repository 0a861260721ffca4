using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A monitored environment (a server cluster) and its nodes.
    /// </summary>
    public interface IServerEnvironment
    {
        IEnumerable<IServer> Servers { get; }

        /// <summary>
        /// The nodes not marked deleted.
        /// </summary>
        IEnumerable<IServer> ActiveServers { get; }
    }
}
