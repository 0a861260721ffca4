using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A machine of the server cluster with its processes by kind.
    /// </summary>
    public interface IMachine
    {
        string Name { get; }

        IEnumerable<IProcess> ApiServer { get; }

        IEnumerable<IProcess> ApplicationServer { get; }

        IEnumerable<IProcess> Backgrounder { get; }

        IEnumerable<IProcess> BackgroundTasks { get; }

        IEnumerable<IProcess> CacheServer { get; }

        IEnumerable<IProcess> ClusterController { get; }

        IEnumerable<IProcess> Coordination { get; }

        IEnumerable<IProcess> DataEngine { get; }

        IEnumerable<IProcess> DataServer { get; }

        IEnumerable<IProcess> FileStore { get; }

        IEnumerable<IProcess> Gateway { get; }

        IEnumerable<IProcess> Hyper { get; }

        IEnumerable<IProcess> Repositories { get; }

        IEnumerable<IProcess> SearchAndBrowse { get; }

        IEnumerable<IProcess> ServerWebApplication { get; }

        IEnumerable<IProcess> VizqlServer { get; }

        IEnumerable<IProcess> WebServer { get; }
    }
}
