/*
 * Looks up a content item's container by the item's Luid, optionally narrowed by a project Luid;
 * the nullable result allows for no match.
 */
using System;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Repository
{
    public interface ISiteContentContainerCache
    {
        TableauContainer? FindContainer(Guid contentLuid, Guid? projectLuid);
    }
}
