/*
 * Fields returned for a created user: id, name and site role.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IUserCreate
    {
        Guid Id { get; }

        string Name { get; }

        SiteRole SiteRole { get; }
    }
}
