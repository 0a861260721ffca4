using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Repository
{
  /// <summary>
  /// Reads the workbooks of a site, with their views and the containers they sit in.
  /// </summary>
  public interface IWorkbookRepository : ITableauRepository
  {
    Task<IImmutableList<TableauWorkbook>> GetTableauWorkbooksAndViewsWithContainersBySiteAsync(string siteUrlNamespace, ISiteContentContainerCache siteContentContainerCache, CancellationToken cancel);
  }
}
