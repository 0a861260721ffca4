using System;
using System.Collections.Generic;

using Microsoft.EntityFrameworkCore.ChangeTracking;

using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Archive;

/// <summary>
/// Flags archived entities as invalidated when a tracked member changes, so they can be archived
/// again.
/// </summary>
internal static class ArchivedModelInvalidator
{
    /// <summary>
    /// Keyed by base type; lookups use assignability, so subclasses inherit their base's tracked
    /// members.
    /// </summary>
    private static readonly Dictionary<Type, HashSet<string>> _archivedModelMemberNames;

    static ArchivedModelInvalidator()
    {
        _archivedModelMemberNames = new Dictionary<Type, HashSet<string>>();

        Register(TableauBackgroundJobArchiveSelector.GetArchivedModelMemberNames());
        Register(GatewayRequestArchiveSelector.GetArchivedModelMemberNames());
        Register(IncidentArchiveSelector.GetArchivedModelMemberNames());
        Register(ServerPerformanceArchiveSelector.GetArchivedModelMemberNames());
        Register(TableauDataQueryArchiveSelector.GetArchivedModelMemberNames());
        Register(TableauViewArchiveSelector.GetArchivedModelMemberNames());
    }

    /// <summary>
    /// Merges member names per type; a duplicate name is ignored by the set.
    /// </summary>
    private static void Register(IEnumerable<(Type EntityType, string MemberName)> memberNames)
    {
        foreach ((Type entityType, string memberName) in memberNames)
        {
            if (_archivedModelMemberNames.ContainsKey(entityType))
            {
                _archivedModelMemberNames[entityType].Add(memberName);
            }
            else
            {
                _archivedModelMemberNames.Add(entityType, new HashSet<string> { memberName });
            }
        }
    }

    /// <summary>
    /// Every entry in one call gets the same timestamp. A null sequence is ignored, and with no
    /// clock given the default clock is used.
    /// </summary>
    public static void InvalidateModels(
        IEnumerable<EntityEntry> entries,
        IClock? clock = null)
    {
        if (entries == null)
        {
            return;
        }

        IClock actualClock = clock ?? Clock.Default;

        DateTime now = actualClock.UtcNow;

        foreach (EntityEntry entry in entries)
        {
            InvalidateModel(entry, now);
        }
    }

    private static void InvalidateModel(EntityEntry entry, DateTime now)
    {
        // If this isn't an unarchived model, we don't care about it here
        if (entry?.Entity is not IInvalidatableArchivedModel unarchivedModel)
        {
            return;
        }

        // If the entry has its archive timestamp modified, don't mess with it.
        if (entry?.Property(nameof(unarchivedModel.ArchiveInvalidatedTimestampUtc))?.IsModified == true)
        {
            return;
        }

        Type entityType = unarchivedModel.GetType();

        // One entity can match several registered base types; the first modified tracked member
        // found is enough.
        foreach (Type entityBaseType in _archivedModelMemberNames.Keys)
        {
            // Check if the entity type is of a type we want to monitor for updates.
            if (entityBaseType.IsAssignableFrom(entityType))
            {
                // Find out which member names (or property names) need to be monitored.
                foreach (string memberName in _archivedModelMemberNames[entityBaseType])
                {
                    // If it's modified, mark the timestamp to invalidate the model.
                    if (entry?.Member(memberName)?.IsModified == true)
                    {
                        unarchivedModel.ArchiveInvalidatedTimestampUtc = now;
                        // Marked modified explicitly so the new timestamp is written even if
                        // change tracking would not detect it.
                        entry.Property(nameof(unarchivedModel.ArchiveInvalidatedTimestampUtc)).IsModified = true;

                        return;
                    }
                }
            }
        }
    }
}
