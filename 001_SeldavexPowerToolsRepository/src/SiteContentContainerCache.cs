/*
 * Resolves the container (project or other parent) for a piece of site content from two prebuilt,
 * read-only dictionaries. The site queries call it once for each content row they read.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Repository;

public sealed class SiteContentContainerCache : ISiteContentContainerCache
{
    private readonly IImmutableDictionary<Guid, TableauContainer> _containersByContentLuid;
    private readonly IImmutableDictionary<Guid, TableauContainer> _projectsByProjectLuid;

    public SiteContentContainerCache(IImmutableDictionary<Guid, TableauContainer> containersByContentLuid, IImmutableDictionary<Guid, TableauContainer> projectsByProjectLuid)
    {
        _containersByContentLuid = containersByContentLuid;
        _projectsByProjectLuid = projectsByProjectLuid;
    }

    /// <summary>
    /// When a project LUID is given, the lookup goes by that LUID alone and the content LUID is
    /// ignored; otherwise it goes by content LUID. A key that is not in the chosen dictionary makes
    /// the indexer throw instead of returning null.
    /// </summary>
    public TableauContainer FindContainer(Guid contentLuid, Guid? projectLuid)
    {
        if (projectLuid != null)
        {
            var project = _projectsByProjectLuid[projectLuid.Value];
            
            return project;
        }
        else
        {
            var container = _containersByContentLuid[contentLuid];

            return container;
        }
    }
}
