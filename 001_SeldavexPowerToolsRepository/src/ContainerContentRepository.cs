using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Reads the container_service.container_contents table of one repository version.
    /// </summary>
    internal abstract class ContainerContentRepository<TContainerContent, TContainer>
        : DbContextRepository<TContainerContent>, IContainerContentRepository
        where TContainerContent : class, IContainerContent<TContainerContent, TContainer>, new()
        where TContainer : class, IContainer<TContainer, TContainerContent>
    {
        protected ContainerContentRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }

        /// <inheritdoc />
        public async Task<IImmutableDictionary<Guid, TableauContainer>> GetPersonalSpacesByContentLuidForSiteAsync(
            Guid siteLuid,
            IImmutableDictionary<Guid, TableauUsername> usernamesByLuid,
            CancellationToken cancel)
        {
            // Each content row of the site names the personal space (container) holding it; the
            // container's owner LUID is a user LUID, which gives the space its name.
            var contents = await BuildQuery()
                .Where(c => c.SiteLuid == siteLuid)
                .Select(c => new { c.ContentLuid, ContainerLuid = c.ContainerLu.Luid, c.ContainerLu.OwnerLuid })
                .ToListAsync(cancel);

            return contents.ToImmutableDictionary(
                c => c.ContentLuid,
                c => new TableauContainer
                {
                    Type = TableauContainerType.PersonalSpace,
                    TableauContainerLuid = c.ContainerLuid,
                }.PopulatePersonalSpaceFromOwner(usernamesByLuid.TryGetValue(c.OwnerLuid, out var owner) ? owner : null));
        }
    }
}
