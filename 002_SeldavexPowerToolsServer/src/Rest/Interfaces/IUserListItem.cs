/*
 * User entry. Unlike the other list items, it has a mutating UpdateDomain method and a settable
 * three-state HasAmbiguousName.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IUserListItem
    {
        Guid Id { get; }

        string Name { get; }

        SiteRole SiteRole { get; }

        TableauUsername TableauUsername { get; }

        void UpdateDomain(string domain);

        bool? HasAmbiguousName { get; set; }
    }
}
