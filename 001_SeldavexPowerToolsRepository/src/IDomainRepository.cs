/*
 * Declares one async call returning every domain as a list; the cancellation token defaults to
 * none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Repository
{
  public interface IDomainRepository : ITableauRepository
  {
    Task<IList<TableauDomain>> GetAllAsync(CancellationToken cancel = default);
  }
}
