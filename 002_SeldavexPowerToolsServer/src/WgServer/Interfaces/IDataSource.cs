using System;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A published data source as the legacy API lists it.
    /// </summary>
    public interface IDataSource
    {
        int Id { get; }

        Guid? Luid { get; }

        string Name { get; }

        string RepositoryUrl { get; }
    }
}
