/*
 * Combines a machine's per-role process collections into one lazy sequence of IProcess.
 * GetAllProcesses walks seventeen role collections in a fixed order, starting with Repositories
 * and ending with Coordination, and yields every entry of each one in turn. The machine is read
 * only while the sequence is being enumerated, and it is read again on every new enumeration.
 */
namespace Seldavex.PowerTools.Server.WgServer.Interfaces;

public static class IMachineExtensions
{
    /// <summary>
    /// Uses yield return, so no collection is touched until the caller enumerates. Each role
    /// collection must be non-null; a null one throws only when its turn in the order is reached,
    /// after the earlier roles have already been yielded.
    /// </summary>
    public static IEnumerable<IProcess> GetAllProcesses(this IMachine machine)
    {
        foreach (var process in machine.Repositories)
            yield return process;

        foreach (var process in machine.DataEngine)
            yield return process;

        foreach (var process in machine.Hyper)
            yield return process;

        foreach (var process in machine.ServerWebApplication)
            yield return process;

        foreach (var process in machine.VizqlServer)
            yield return process;

        foreach (var process in machine.DataServer)
            yield return process;

        foreach (var process in machine.Backgrounder)
            yield return process;

        foreach (var process in machine.BackgroundTasks)
            yield return process;

        foreach (var process in machine.WebServer)
            yield return process;

        foreach (var process in machine.ApplicationServer)
            yield return process;

        foreach (var process in machine.ApiServer)
            yield return process;

        foreach (var process in machine.Gateway)
            yield return process;

        foreach (var process in machine.SearchAndBrowse)
            yield return process;

        foreach (var process in machine.CacheServer)
            yield return process;

        foreach (var process in machine.FileStore)
            yield return process;

        foreach (var process in machine.ClusterController)
            yield return process;

        foreach (var process in machine.Coordination)
            yield return process;
    }
}
