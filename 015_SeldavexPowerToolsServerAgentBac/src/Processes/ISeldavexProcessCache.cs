using System;
using System.Diagnostics.CodeAnalysis;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.Processes;

/// <summary>
/// The running server processes the agent knows, by process id.
/// </summary>
public interface ISeldavexProcessCache
{
    bool TryGetPid(SeldavexProcessKey key, out uint pid);

    bool TryGet(uint pid, [NotNullWhen(returnValue: true)] out ISeldavexProcessCacheItem? result);

    ISeldavexProcessCacheItem Set(ITableauProcessDefinition definition, IProcess instance);

    void Remove(uint pid);
}

/// <summary>
/// A running process and the definition it matches.
/// </summary>
public interface ISeldavexProcessCacheItem
{
    ITableauProcessDefinition Definition { get; }

    IProcess Instance { get; }

    SeldavexProcessDetails ToProcessDetails();

    SeldavexProcessDetails ProcessEnded(DateTime endTimestamp);
}
