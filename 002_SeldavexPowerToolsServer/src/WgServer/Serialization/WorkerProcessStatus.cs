/*
 * Holds the status value of a worker process and exposes it through IWorkerProcessStatus.
 */
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

internal sealed class WorkerProcessStatus : IWorkerProcessStatus
{
    public ProcessStatus Status { get; set; }
}
