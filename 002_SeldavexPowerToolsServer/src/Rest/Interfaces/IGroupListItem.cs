/*
 * Group entry with id, name and domain name, plus the group name held in a dedicated name type.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IGroupListItem
    {
        Guid Id { get; }

        string Name { get; }

        string DomainName { get; }

        TableauUsername TableauGroupName { get; }
    }
}
