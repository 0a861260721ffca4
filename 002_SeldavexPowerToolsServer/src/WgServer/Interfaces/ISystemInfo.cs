using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The system info document: service status and machines.
    /// </summary>
    public interface ISystemInfo
    {
        IService Service { get; }

        IList<IMachine> Machines { get; }
    }
}
