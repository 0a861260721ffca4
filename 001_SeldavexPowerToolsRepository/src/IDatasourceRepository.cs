/*
 * Declares one cancellable async query returning a site's data sources, looked up by URL namespace
 * with a supplied container cache, as an immutable list.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Repository
{
  public interface IDatasourceRepository : ITableauRepository
  {
    Task<IImmutableList<TableauDataSource>> GetTableauDataSourcesWithContainersBySiteAsync(string siteUrlNamespace, ISiteContentContainerCache siteContentContainerCache, CancellationToken cancel);
  }
}
