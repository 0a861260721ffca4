/*
 * Site identity: id, name, content URL and admin mode.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface ISite
    {
        Guid Id { get; }

        string Name { get; }

        string ContentUrl { get; }

        SiteAdminMode AdminMode { get; }
    }
}
