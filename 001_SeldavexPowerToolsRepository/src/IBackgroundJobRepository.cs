/*
 * Declares the background-job repository contract. It extends ITableauRepository with one
 * asynchronous member, LoadJobLuidMapAsync, which takes a list of job-id map items and a
 * cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Repository
{
    public interface IBackgroundJobRepository : ITableauRepository
    {
        Task LoadJobLuidMapAsync(
            IList<TableauJobIdToLuidMapItem> items,
            CancellationToken cancel);
    }
}
