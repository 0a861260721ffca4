/*
 * Declares one async query returning a site's projects, selected by URL namespace, as a list of
 * TableauContainer; passing a cancellation token is optional.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Repository
{
  public interface IProjectRepository : ITableauRepository
  {
    Task<IList<TableauContainer>> GetTableauProjectsBySiteAsync(string siteUrlNamespace, CancellationToken cancellationToken = default);
  }
}
