/*
 * Adds to the base repository contract one asynchronous call that loads a list of task-to-Luid map
 * items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Seldavex.PowerTools.Server.Data.Models;

using TaskLuidMapType = Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.TableauTaskIdToLuidMapItem;
using Seldavex.PowerTools.Repository;


namespace Seldavex.PowerTools.Repository
{
    public interface ITaskRepository : ITableauRepository
    {
        /// <summary>
        /// TaskLuidMapType is a using alias for TableauTaskIdToLuidMapItem. The token has no
        /// default here, so callers must pass one, unlike GetTableauSitesAsync on the site
        /// repository.
        /// </summary>
        Task LoadTaskLuidMapAsync(IList<TaskLuidMapType> items, CancellationToken cancel);
    }
}
