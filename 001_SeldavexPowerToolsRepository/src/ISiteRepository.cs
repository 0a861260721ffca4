/*
 * Adds to the base repository contract one asynchronous call that reads a list of sites.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System.Threading;
using System.Collections;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository
{
    public interface ISiteRepository : ITableauRepository
    {
        /// <summary>
        /// The token defaults to none, so callers may omit it. The result is a mutable IList of
        /// TableauSite models.
        /// </summary>
        Task<IList<TableauSite>> GetTableauSitesAsync(CancellationToken cancellationToken = default);
    }
}
