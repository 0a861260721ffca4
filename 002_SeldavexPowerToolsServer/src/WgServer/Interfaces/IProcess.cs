using System;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// One server process on a machine.
    /// </summary>
    public interface IProcess
    {
        string Worker { get; }

        ProcessStatus Status { get; }

        string Name { get; }
    }
}
