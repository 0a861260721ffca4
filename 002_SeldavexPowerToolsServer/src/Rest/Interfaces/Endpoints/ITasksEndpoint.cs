/*
 * Declares the single REST task operation: deleting a task by its Guid, returning a value-less
 * result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface ITasksEndpoint
    {
        Task<IResult> DeleteAsync(Guid taskId, CancellationToken cancel);
    }
}
