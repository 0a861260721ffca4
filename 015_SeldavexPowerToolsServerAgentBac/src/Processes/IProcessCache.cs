/*
 * Keeps a concurrent map from process ID to the pairing of a configured process definition and its
 * running instance, so a PID can be resolved to its definition and a definition back to a PID.
 * Items are keyed by the instance's ProcessId, and setting an item for a PID already present
 * replaces the old one. The item struct turns the pair into process details, either as running or
 * with a termination time stamped on.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Agent.Background.Processes;

public class SeldavexProcessCache : ISeldavexProcessCache
{
    private readonly ConcurrentDictionary<uint, ISeldavexProcessCacheItem> _itemsByPid;

    public SeldavexProcessCache()
    {
        _itemsByPid = new();
    }

    public ISeldavexProcessCacheItem? Get(uint pid)
    {
        if (_itemsByPid.TryGetValue(pid, out var result))
        {
            return result;
        }

        return null;
    }

    /// <summary>
    /// Scans every cached entry and compares the key with each definition, so the cost grows with
    /// the cache size; on no match pid is set to 0 and false is returned.
    /// </summary>
    public bool TryGetPid(SeldavexProcessKey key, out uint pid)
    {
        foreach (var item in _itemsByPid)
        {
            if (key == item.Value.Definition)
            {
                pid = item.Key;
                return true;
            }
        }

        pid = 0;
        return false;
    }

    public bool TryGet(uint pid, [NotNullWhen(returnValue: true)] out ISeldavexProcessCacheItem? result) =>
        _itemsByPid.TryGetValue(pid, out result);

    public ISeldavexProcessCacheItem Set(ITableauProcessDefinition definition, IProcess instance) =>
        Set(new SeldavexProcessCacheItem(definition, instance));

    /// <summary>
    /// Stores the item under its instance's PID whether or not that PID is present, discarding any
    /// earlier item for it, and returns the item passed in.
    /// </summary>
    public ISeldavexProcessCacheItem Set(ISeldavexProcessCacheItem item) =>
        _itemsByPid.AddOrUpdate(
            key: item.Instance.ProcessId,
            addValue: item,
            updateValueFactory: (k, v) => item);

    public void Remove(uint pid) => _ = _itemsByPid.TryRemove(pid, out _);
}

public readonly struct SeldavexProcessCacheItem : ISeldavexProcessCacheItem
{
    public ITableauProcessDefinition Definition { get; }
    public IProcess Instance { get; }

    public SeldavexProcessCacheItem(
        ITableauProcessDefinition definition,
        IProcess instance)
    {
        Definition = definition;
        Instance = instance;
    }

    public SeldavexProcessDetails ToProcessDetails() =>
        new(Instance, Definition.Type, Definition.Index);

    /// <summary>
    /// Builds details from a new process record that copies the instance's fields but uses the
    /// given end timestamp as the termination date; the cached item itself is not changed.
    /// </summary>
    public SeldavexProcessDetails ProcessEnded(DateTime endTimestamp) =>
        new(new Logging.ServerMonitoring.Process.Process(
            processId: Instance.ProcessId,
            parentProcessId: Instance.ParentProcessId,
            name: Instance.Name,
            creationDate: Instance.CreationDate,
            terminationDate: endTimestamp,
            commandLine: Instance.CommandLine), Definition.Type, Definition.Index);
}
