/*
 * Maps each incident category to the incident types it covers. TryGetIncidentTypes holds the
 * mapping and returns an empty array for any category it does not list. GetIncidentTypes wraps it
 * and turns an empty result into an ArgumentException. The overload for a nullable category
 * returns an empty array for null and otherwise defers to the throwing version.
 */
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public static class IncidentCategoryExtensions
    {
        /// <summary>
        /// The null-conditional call unwraps the value and binds to the non-nullable overload, so
        /// only a null category gets the empty array; a set category with no types still throws.
        /// </summary>
        public static IncidentType[] GetIncidentTypes(this IncidentCategory? cat)
            => (cat?.GetIncidentTypes()) ?? new IncidentType[] { };

        public static IncidentType[] TryGetIncidentTypes(this IncidentCategory type)
        {
            switch (type)
            {
                case IncidentCategory.Unknown:
                    // This is a one-element array holding the enum's default value, so it is not
                    // empty and GetIncidentTypes does not throw for Unknown.
                    return new IncidentType[1];
                case IncidentCategory.SlowView:
                    return new[] { IncidentType.SlowView };
                case IncidentCategory.ExtractFailure:
                    return new[] { IncidentType.ExtractFailure };
                case IncidentCategory.SlowQuery:
                    return new[] { IncidentType.SlowQuery };
                case IncidentCategory.Hardware:
                    return new[]
                    {
                        IncidentType.Cpu, IncidentType.Memory, IncidentType.DiskQueue, IncidentType.DiskSpace,
                        IncidentType.Network
                    };
                case IncidentCategory.AgentDown:
                    return new[]
                    {
                        IncidentType.AgentDown, IncidentType.AgentFailedToUpdateMessageQueueCredentials,
                        IncidentType.AgentUnlicensed, IncidentType.AgentIncompatible
                    };
                case IncidentCategory.EnvironmentDown:
                    return new[] { IncidentType.EnvironmentDown };
                case IncidentCategory.HyperSpooling:
                    return new[] { IncidentType.HyperSpooling };
                case IncidentCategory.EnvironmentConfiguration:
                    return new[] { IncidentType.RepositoryConnectionFailed };
                case IncidentCategory.Process:
                    return new[] { IncidentType.ProcessDown };
                default:
                    return new IncidentType[] { };
            }
        }

        public static IncidentType[] GetIncidentTypes(this IncidentCategory cat)
        {
            var result = cat.TryGetIncidentTypes();

            // For example, a category not listed in the switch yields an empty array and ends
            // here.
            if(result.IsNullOrEmpty())
                throw new System.ArgumentException($"Incident category has no types: {cat}");

            return result;
        }
    }
}
