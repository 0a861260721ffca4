using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository for reading and updating tableau process current status
    /// </summary>
    public interface ITableauProcessCurrentStatusRepository :
        IRepository<TableauProcessCurrentStatus>
    {
        /// <summary>
        /// Gets all process current statuses in the specified environment
        /// </summary>
        /// <param name="serverEnvironmentId">The server environment ID</param>
        Task<IList<TableauProcessCurrentStatus>>
            GetByEnvironmentAsync(int serverEnvironmentId, params Func<IQueryable<TableauProcessCurrentStatus>, IQueryable<TableauProcessCurrentStatus>>[] eagerLoading);
    }
}
