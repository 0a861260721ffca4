/*
 * Maps each incident type to the broader category it is grouped under. TryGetCategory holds the
 * single mapping table and returns null for types it does not list, while the GetCategory
 * overloads build on it and throw instead of returning null.
 */
namespace Seldavex.PowerTools.Server.Data
{
    using System;
    using Models;

    public static class IncidentTypeExtensions
    {
        /// <summary>
        /// A null input yields null, but a value that has no category still throws, because this
        /// forwards to the non-nullable overload rather than to TryGetCategory.
        /// </summary>
        public static IncidentCategory? GetCategory(this IncidentType? type) => type.HasValue ? GetCategory(type.Value) : (IncidentCategory?) null;

        /// <summary>
        /// The mapping is many-to-one: for example Memory and DiskQueue both give Hardware, and the
        /// four agent types all give AgentDown. Any value not listed here, including new enum
        /// members, falls to the default and yields null.
        /// </summary>
        public static IncidentCategory? TryGetCategory(this IncidentType type)
        {
            switch (type)
            {
                case IncidentType.Unknown: return IncidentCategory.Unknown;
                case IncidentType.SlowView: return IncidentCategory.SlowView;
                case IncidentType.ExtractFailure: return IncidentCategory.ExtractFailure;
                case IncidentType.SlowQuery: return IncidentCategory.SlowQuery;
                case IncidentType.Cpu:
                case IncidentType.Memory:
                case IncidentType.DiskSpace:
                case IncidentType.Network:
                case IncidentType.DiskQueue: return IncidentCategory.Hardware;
                case IncidentType.AgentDown:
                case IncidentType.AgentUnlicensed:
                case IncidentType.AgentIncompatible:
                case IncidentType.AgentFailedToUpdateMessageQueueCredentials: return IncidentCategory.AgentDown;
                case IncidentType.EnvironmentDown: return IncidentCategory.EnvironmentDown;
                case IncidentType.HyperSpooling: return IncidentCategory.HyperSpooling;
                case IncidentType.RepositoryConnectionFailed: return IncidentCategory.EnvironmentConfiguration;
                case IncidentType.ProcessDown: return IncidentCategory.Process;
                default:
                    return null;
            }
        }

        public static IncidentCategory GetCategory(this IncidentType type)
        {
            // This relies on TryGetCategory so the mapping lives in one place; the only added
            // behaviour is turning an unmapped type into an exception.
            var cat = TryGetCategory(type);
            if (cat == null)
            {
                throw new ArgumentException($"Incident type has no category: {type}");
            }

            return cat.Value;
        }
    }
}
