using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// An incident entry
    /// </summary>
    public class Incident : Identifiable<long>, IInvalidatableArchivedModel, IRootArchiveModel
    {
        /// <summary>
        /// Sort keys pair a member selector with the string key a caller uses to pick the sort; the
        /// key strings here are part of that contract, so renaming one changes which requests match
        /// it.
        /// </summary>
        public static SorterKey<Incident, IncidentSeverity> SeveritySorter { get; }
            = new SorterKey<Incident, IncidentSeverity>(x => x.Severity, nameof(Severity));

        public static SorterKey<Incident, IncidentType> TypeSorter { get; }
            = new SorterKey<Incident, IncidentType>(x => x.Type, nameof(Type));

        /// <summary>
        /// Sorts on the database-computed Duration column, so open incidents (null end) sort as
        /// null rather than by elapsed time.
        /// </summary>
        public static SorterKey<Incident, TimeSpan?> DurationSorter { get; }
            = new SorterKey<Incident, TimeSpan?>(x => x.Duration, "duration");

        public static SorterKey<Incident, DateTime> StartTimestampUtcSorter { get; }
            = new SorterKey<Incident, DateTime>(x => x.StartTimestampUtc, "start");

        public static SorterKey<Incident, long> IdSorter { get; }
            = new SorterKey<Incident, long>(x => x.Id, nameof(Id));

        /// <summary>
        /// Sorts by whether an end timestamp exists, matching Completed; ClosedTimestampUtc plays
        /// no part in this order.
        /// </summary>
        public static SorterKey<Incident, bool> CompletedSorter { get; }
            = new SorterKey<Incident, bool>(x => x.EndTimestampUtc != null, "completed");

        #region Inherited

        /// <summary>
        /// The Incident identifier.
        /// <see cref="Identifiable{T}.Id" />
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override long Id { get; set; }

        #endregion Inherited

        /// <summary>
        /// Environment Id
        /// </summary>
        [NoCascade]
        public virtual int? ServerEnvironmentId { get; set; }
        /// <summary>
        /// The backing environment for this incident
        /// </summary>
        public virtual ServerEnvironment ServerEnvironment { get; set; }

        /// <summary>
        /// Server Id, may be null if no server was affected or the entire environment was down
        /// </summary>
        [NoCascade]
        public virtual int? ServerId { get; set; }
        /// <summary>
        /// The backing server for this incident, may be null if no server was affected or the entire environment was down.
        /// </summary>
        public virtual Server Server { get; set; }

        /// <summary>
        /// Process Id, may be null if no process was affected
        /// </summary>
        [NoCascade]
        public virtual int? TableauProcessId { get; set; }
        /// <summary>
        /// The backing process for this incident, may be null if no process was affected.
        /// </summary>
        public virtual TableauProcess TableauProcess { get; set; }

        /// <summary>
        /// Type of this incident
        /// </summary>
        public IncidentType Type { get; set; }


        /// <summary>
        /// Timestamps are normalised to UTC kind on both read and write, so values materialised
        /// without a kind still come back as UTC.
        /// </summary>
        private DateTime _startTimestampUtc;
        /// <summary>
        /// The start timestamp in UTC
        /// </summary>
        public DateTime StartTimestampUtc
        {
            get => _startTimestampUtc.EnsureUtcKind();
            set => _startTimestampUtc = value.EnsureUtcKind();
        }

        /// <summary>
        /// Null stays null through EnsureUtcKind; a null end means the incident is still open for
        /// Completed, CompletedSorter and GetDuration.
        /// </summary>
        private DateTime? _endTimestampUtc;
        /// <summary>
        /// The end timestamp in UTC, if known as absolute. May be inferred from <code cref="ClosedTimestampUtc" /> or null if still open.
        /// </summary>
        public DateTime? EndTimestampUtc
        {
            get => _endTimestampUtc.EnsureUtcKind();
            set => _endTimestampUtc = value.EnsureUtcKind();
        }


        /// <summary>
        /// Kept separate from EndTimestampUtc: an incident can be closed without a known absolute
        /// end.
        /// </summary>
        private DateTime? _closedTimestampUtc;
        /// <summary>
        /// The closed timestamp in UTC
        /// </summary>
        public DateTime? ClosedTimestampUtc
        {
            get => _closedTimestampUtc.EnsureUtcKind();
            set => _closedTimestampUtc = value.EnsureUtcKind();
        }

        /// <summary>
        /// Returns true if this incident has an end timestamp
        /// </summary>
        public bool Completed => EndTimestampUtc != null;

        /// <summary>
        /// The severity of this incident
        /// </summary>
        public IncidentSeverity Severity { get; set; } = IncidentSeverity.Information;

        /// <summary>
        /// Description of this incident
        /// </summary>
        [MaxLength(512)]
        public string Description { get; set; }

        /// <summary>
        /// Duration of this incident.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public TimeSpan? Duration { get; } // Is computed in DB

        /// <summary>
        /// Details of this incident
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// What triggered this incident, if known.
        /// </summary>
        [MaxLength(512)]
        public string Trigger { get; set; }

        /// <summary>
        /// When this model was invalidated for archive aggregation
        /// </summary>
        public DateTime ArchiveInvalidatedTimestampUtc { get; set; }

        /// <summary>
        /// When this Incident was archived (copied off to the archive database)
        /// </summary>
        public DateTime? ArchivedTimestampUtc { get; set; }

        /// <summary>
        /// Navigation collections are created lazily as empty sets, so callers can add contexts
        /// without a null check; a setter may still replace the set with any collection, including
        /// null, which the next get turns into a new empty set.
        /// </summary>
        private ICollection<SlowViewIncidentContext> _slowViewContexts;
        /// <summary>
        /// Contexts of this incident, if any.
        /// </summary>
        public virtual ICollection<SlowViewIncidentContext> SlowViewContexts
        {
            get => _slowViewContexts ?? (_slowViewContexts = new HashSet<SlowViewIncidentContext>());
            set => _slowViewContexts = value;
        }

        private ICollection<SlowQueryIncidentContext> _slowQueryContexts;
        /// <summary>
        /// Contexts of this incident, if any.
        /// </summary>
        public virtual ICollection<SlowQueryIncidentContext> SlowQueryContexts
        {
            get => _slowQueryContexts ?? (_slowQueryContexts = new HashSet<SlowQueryIncidentContext>());
            set => _slowQueryContexts = value;
        }

        private ICollection<ExtractFailureIncidentContext> _extractFailureContexts;
        /// <summary>
        /// Contexts of this incident, if any.
        /// </summary>
        public virtual ICollection<ExtractFailureIncidentContext> ExtractFailureContexts
        {
            get => _extractFailureContexts ?? (_extractFailureContexts = new HashSet<ExtractFailureIncidentContext>());
            set => _extractFailureContexts = value;
        }

        private ICollection<HyperSpoolingIncidentContext> _hyperSpoolingContexts;
        /// <summary>
        /// Contexts of this incident, if any.
        /// </summary>
        public virtual ICollection<HyperSpoolingIncidentContext> HyperSpoolingContexts
        {
            get => _hyperSpoolingContexts ?? (_hyperSpoolingContexts = new HashSet<HyperSpoolingIncidentContext>());
            set => _hyperSpoolingContexts = value;
        }


        /// <summary>
        /// Same lazy empty-set rule as the other context collections.
        /// </summary>
        private ICollection<ProcessDownIncidentContext> _processDownContexts;
        /// <summary>
        /// Contexts of this incident, if any.
        /// </summary>
        public virtual ICollection<ProcessDownIncidentContext> ProcessDownContexts
        {
            get => _processDownContexts ?? (_processDownContexts = new HashSet<ProcessDownIncidentContext>());
            set => _processDownContexts = value;
        }

        /// <summary>
        /// Gets the duration of the incident by calculating the difference between <code cref="StartTimestampUtc" /> and <code cref="EndTimestampUtc" />.
        /// </summary>
        public TimeSpan? GetDuration()
            => EndTimestampUtc != null ? EndTimestampUtc.Value - StartTimestampUtc : (TimeSpan?) null;

        /// <summary>
        /// Makes a clone of this incident.
        /// </summary>
        public Incident CloneDetached()
        => new Incident
        {
            ClosedTimestampUtc = ClosedTimestampUtc,
            Description = Description,
            Details = Details,
            EndTimestampUtc = EndTimestampUtc,
            Id = Id,
            ServerId = ServerId,
            ServerEnvironmentId = ServerEnvironmentId,
            Severity = Severity,
            StartTimestampUtc = StartTimestampUtc,
            TableauProcessId = TableauProcessId,
            Trigger = Trigger,
            Type = Type
        };
    }
}
