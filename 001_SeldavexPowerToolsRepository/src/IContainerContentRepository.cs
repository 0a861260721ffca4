/*
 * Declares one cancellable async lookup that takes a site Guid and usernames keyed by Guid and
 * yields containers keyed by Guid in an immutable dictionary.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Repository
{
  public interface IContainerContentRepository : ITableauRepository
  {
    Task<IImmutableDictionary<Guid, TableauContainer>> GetPersonalSpacesByContentLuidForSiteAsync(Guid siteLuid, IImmutableDictionary<Guid, TableauUsername> usernamesByLuid, CancellationToken cancel);
  }
}
