/*
 * Project details. ParentProjectId is nullable, so a project may have no parent, and
 * ContentPermissions holds the project's permission setting.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IProject
    {
        Guid Id { get; }

        Guid? ParentProjectId { get; }

        string Name { get; }

        string Description { get; }

        ProjectContentPermissions ContentPermissions { get; }

        DateTime CreatedTimestampUtc { get; }

        DateTime UpdatedTimestampUtc { get; }

        Guid OwnerId { get; }
    }
}
