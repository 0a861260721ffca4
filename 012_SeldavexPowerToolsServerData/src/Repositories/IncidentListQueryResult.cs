using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// The result of the <see cref="IncidentListQuery"/>.
    /// </summary>
    public class IncidentListQueryResult
    {
        /// <summary>
        /// Instantiates the results
        /// </summary>
        public IncidentListQueryResult(IList<IIncidentListItem> items)
        {
            // The list is stored as given, not copied, so later changes the caller makes to it
            // show through Results.
            Results = items;
        }

        /// <summary>
        /// The resulting items.
        /// </summary>
        public IList<IIncidentListItem> Results { get; }

        /// <summary>
        /// A list item of an incident.
        /// </summary>
        public sealed class ListItem : IIncidentListItem
        {
            /// <summary>
            /// Instantiates the item.
            /// </summary>
            public ListItem(long incidentId, string trigger, string description, IncidentType type, IncidentSeverity severity,
                            DateTime startTimestampUtc, DateTime? endTimestampUtc, ExtractRefreshEntityType? failedExtractEntityType, string? failedExtractEntityName)
            {
                IncidentId = incidentId;
                Trigger = trigger;
                Description = description;
                Type = type;
                Severity = severity;
                StartTimestampUtc = startTimestampUtc;
                EndTimestampUtc = endTimestampUtc;

                // Extract info is attached only when both a type and a non-empty name are present.
                // Non-extract rows select null for both, so FailedExtractRefresh stays null for
                // them.
                if (failedExtractEntityType.HasValue && !string.IsNullOrEmpty(failedExtractEntityName))
                {
                    FailedExtractRefresh = new FailedExtractInfo(failedExtractEntityType.Value,
                                                                 failedExtractEntityName);
                }
            }

            /// <summary>
            /// The ID of the incident.
            /// </summary>
            public long IncidentId { get; }

            /// <summary>
            /// A string identifying the source of the bottleneck.
            /// </summary>
            public string Trigger { get; }

            /// <summary>
            /// The natural description of the problem.
            /// </summary>
            public string Description { get; }

            /// <summary>
            /// The type of bottleneck.
            /// </summary>
            public IncidentType Type { get; }

            /// <summary>
            /// The severity level of the bottleneck.
            /// </summary>
            public IncidentSeverity Severity { get; }

            /// <summary>
            /// The UTC timestamp when the incident started.
            /// </summary>
            public DateTime StartTimestampUtc { get; }

            /// <summary>
            /// The UTC timestamp when the incident ended, if it has occurred.
            /// </summary>
            public DateTime? EndTimestampUtc { get; }

            /// <summary>
            /// The amount of time the incident has lasted.
            /// </summary>
            public TimeSpan Duration => (EndTimestampUtc ?? Clock.Default.UtcNow).Subtract(StartTimestampUtc);

            /// <summary>
            /// Indicates if the incident has completed.
            /// </summary>
            public bool Completed => EndTimestampUtc.HasValue;

            /// <summary>
            /// The failed extract refresh info.
            /// </summary>
            public IExtractRefresh? FailedExtractRefresh { get; }
        }

        /// <summary>
        /// This is a read-only carrier that exposes the failed extract's entity type and name
        /// through IExtractRefresh. It is only created from ListItem.
        /// </summary>
        private sealed class FailedExtractInfo : IExtractRefresh
        {
            /// <summary>
            /// The type of object the refresh was done on.
            /// </summary>
            public ExtractRefreshEntityType TableauEntityType { get; }

            /// <summary>
            /// The name of the object the refresh was done on.
            /// </summary>
            public string TableauEntityName { get; }

            public FailedExtractInfo(ExtractRefreshEntityType entityType, string entityName)
            {
                TableauEntityType = entityType;
                TableauEntityName = entityName;
            }
        }
    }
}
