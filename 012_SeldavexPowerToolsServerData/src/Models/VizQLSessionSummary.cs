/*
 * Summarises one VizQL session: request count, total request time, session length, longest
 * request, latest request start, start and end times, and the Tableau user. Timestamps are forced
 * to UTC kind, and the nullable ones only when present. GetDateRange and GetDuration derive a span
 * only when both ends are known. Static sort keys order sessions by username or by session
 * duration.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.DataAnnotations;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class VizQLSessionSummary : Identifiable<long>, ILinkedToTableauUser
    {
        public const string SessionDurationColumnName = "SessionDuration";

        [Key]
        public override long Id { get; set; }

        public long RequestCount { get; set; }

        public decimal RequestDurationSum { get; set; }

        public decimal SessionDuration { get; set; }

        public decimal LongestRequestDuration { get; set; }

        public DateTime? LatestRequestStartTimestampUtc { get; set; }

        private DateTime _updatedAtTimestampUtc;

        /// <summary>
        /// Database-computed, so EF Core reads it back after saves and does not write it.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime UpdatedAtUtc
        {
            get => this._updatedAtTimestampUtc.EnsureUtcKind();
            set => this._updatedAtTimestampUtc = value.EnsureUtcKind();
        }

        private DateTime? _startTimestampUtc;

        public DateTime? StartTimestampUtc
        {
            // The null-conditional keeps a missing timestamp null instead of converting it.
            get => this._startTimestampUtc?.EnsureUtcKind();
            set => this._startTimestampUtc = value?.EnsureUtcKind();
        }

        private DateTime? _endTimestampUtc;

        public DateTime? EndTimestampUtc
        {
            get => this._endTimestampUtc?.EnsureUtcKind();
            set => this._endTimestampUtc = value?.EnsureUtcKind();
        }

        /// <summary>
        /// The column names are fixed explicitly, so renaming the property does not rename the
        /// column.
        /// </summary>
        [Column("TableauUsername")]
        [TableauUsernameMaxLength]
        public string? TableauUsername { get; set; }

        [Column("TableauUserDomain")]
        [TableauDomainMaxLength]
        public string? TableauUserDomain { get; set; }

        /// <summary>
        /// These keys use lowercase names, "username" and "sessionDuration", rather than nameof of
        /// the properties.
        /// </summary>
        public static SorterKey<VizQLSessionSummary, string?> TableauUsernameSorter { get; } =
            new SorterKey<VizQLSessionSummary, string?>(x => x.TableauUsername, "username");

        public static SorterKey<VizQLSessionSummary, decimal> DurationSorter { get; } =
            new SorterKey<VizQLSessionSummary, decimal>(x => x.SessionDuration, "sessionDuration");

        public DateRange? GetDateRange()
        {
            // A missing start or end gives null rather than a partial range, so GetDuration is
            // null too.
            if (!StartTimestampUtc.HasValue || !EndTimestampUtc.HasValue)
            {
                return null;
            }
            
            return new DateRange(StartTimestampUtc.Value, EndTimestampUtc.Value);
        }

        public TimeSpan? GetDuration()
        {
            // Depends entirely on GetDateRange and passes on its null when either timestamp is
            // missing.
            return GetDateRange()?.Duration;
        }

        public bool HasUsername()
        {
            // A username of only whitespace counts as having no username.
            return !string.IsNullOrWhiteSpace(TableauUsername);
        }

        public InitialLoadRequestCategory WorstInitialLoadCategory { get; set; }
    }
}
