/*
 * Entity for a VizQL session in a server environment, with optional links to a Tableau process, a
 * parent session, the initial view, a summary and its gateway requests. Timestamps are normalized
 * through EnsureUtcKind. The best Tableau username is chosen from the usernames linked to the
 * session's requests. Static SorterKey properties pair a selector with a name for the session id,
 * the type and the request count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.DataAnnotations;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public partial class VizQLSession : Identifiable<long>, IInvalidatableArchivedModel
    {
        public override long Id { get; set; }

        public int EnvironmentId { get; set; }

        [VizQLSessionIdMaxLength]
        public string VizQLSessionId { get; set; }

        public long? InitialTableauViewId { get; set; }

        public int? TableauProcessId { get; set; }

        /// <summary>
        /// Nullable, so a session may have no parent.
        /// </summary>
        public long? ParentVizQLSessionId { get; set; }

        private DateTime _insertedAtTimeStampUtc;
        public DateTime InsertedAtTimeStampUtc { get => _insertedAtTimeStampUtc.EnsureUtcKind(); set => _insertedAtTimeStampUtc = value.EnsureUtcKind(); }

        private DateTime? _initialLoadEndTimestampUtc;
        /// <summary>
        /// The null-conditional calls keep a missing end time null and normalize only values that
        /// are present.
        /// </summary>
        public DateTime? InitialLoadEndTimestampUtc { get => _initialLoadEndTimestampUtc?.EnsureUtcKind(); set => _initialLoadEndTimestampUtc = value?.EnsureUtcKind(); }

        public VizQLSessionType Type { get; set; }

        public DateTime ArchiveInvalidatedTimestampUtc { get; set; }

        private ServerEnvironment? _environment;
        /// <summary>
        /// Throws UninitializedPropertyException until it is assigned or loaded.
        /// </summary>
        public ServerEnvironment Environment { get => _environment ?? throw new UninitializedPropertyException(nameof(Environment)); set => _environment = value; }

        public TableauProcess? TableauProcess { get; set; }

        public VizQLSession? ParentVizQLSession { get; set; }

        public TableauView? InitialTableauView { get; set; }

        public VizQLSessionSummary? Summary { get; set; }

        private ICollection<GatewayRequest>? _requests;
        /// <summary>
        /// Created lazily as an empty HashSet on first read, so callers never see null. Assigning
        /// null just produces a fresh empty set on the next read.
        /// </summary>
        public virtual ICollection<GatewayRequest> Requests { get => _requests ?? (_requests = new HashSet<GatewayRequest>()); set => _requests = value; }

        /// <summary>
        /// Returns the linked, found or asserted, username in priority order, preferring
        /// a proxy username over a user username.
        /// </summary>
        public TableauUsername? GetBestTableauUsername() => this.Requests.Select(x => x.GetLinkedTableauUsername()).GetBestUsername();

        public static SorterKey<VizQLSession, string> VizQLSessionIdSorter { get; } = new SorterKey<VizQLSession, string>(x => x.VizQLSessionId, "sessionId");
        public static SorterKey<VizQLSession, VizQLSessionType> TypeSorter { get; } = new SorterKey<VizQLSession, VizQLSessionType>(x => x.Type, "type");
        /// <summary>
        /// If Requests was never filled, the lazy empty set makes this count 0.
        /// </summary>
        public static SorterKey<VizQLSession, int> RequestCountSorter { get; } = new SorterKey<VizQLSession, int>(x => x.Requests.Count, "requestCount");
    }
}
