using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Model that represents the successful baseline of a view with a bucket filter; from which its triggers will be evaluated/loaded.
    /// </summary>
    public class InitialLoadRequestBaseline : Identifiable<long>
    {
        /// <summary>
        /// Backing fields for UTC normalisation of the inserted and disabled timestamps.
        /// </summary>
        private DateTime _insertedAtTimeStampUtc;
        private DateTime? _disabledAtUtc;

        /// <summary>
        /// Parameterless constructor left for Entity Framework materialisation.
        /// </summary>
        public InitialLoadRequestBaseline()
        {
        }

        /// <summary>
        /// The thresholds scale with the baseline but never fall below fixed floors. A 1 second
        /// baseline gives yellow at 5 seconds and red at 10 seconds. A 4 second baseline gives
        /// yellow at 8 seconds and red at 16 seconds.
        /// </summary>
        public InitialLoadRequestBaseline(long viewId, TimeSpan baseline)
        {
            TableauViewId = viewId;
            Baseline = baseline;
            YellowThreshold = TimeSpanHelper.Max(System.TimeSpan.FromSeconds(5), Baseline * 2);
            RedThreshold = TimeSpanHelper.Max(System.TimeSpan.FromSeconds(10), Baseline * 4);
            // New baselines always start enabled.
            Enabled = true;
        }

        #region Serializable properties

        /// <summary>
        /// Auto-Generated Id
        /// </summary>
        [Key]
        public override long Id { get; set; }

        /// <summary>
        /// The View Id that this Initial Load Request Baseline is associated to
        /// </summary>
        public virtual long TableauViewId { get; set; }

        /// <summary>
        /// The tableau View this Initial Load Request line is for
        /// </summary>
        public TableauView TableauView { get; protected set; }

        /// <summary>
        /// Time that the Initial Load Request Baseline was made
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public virtual DateTime InsertedAtUtc
        {
            get => _insertedAtTimeStampUtc.EnsureUtcKind();
            set => _insertedAtTimeStampUtc = value.EnsureUtcKind();
        }

        /// <summary>
        /// The time that the InitialLoadRequestBaseline was disabled. Null if not disabled.
        /// </summary>
        public DateTime? DisabledAtUtc
        {
            get => _disabledAtUtc?.EnsureUtcKind();
            set => _disabledAtUtc = value?.EnsureUtcKind();
        }

        /// <summary>
        /// Is the InitialLoadRequestBaseline Enabled
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// The Time that it took for this Initial Load Request Baseline to be initially set
        /// from the inital user viewing it, via the Initial Load Analyzer.
        /// </summary>
        public virtual TimeSpan Baseline { get; set; }

        /// <summary>
        /// The Time at which the Analyzer Should recognize an Inital Load Request as Yellow
        /// </summary>
        public virtual TimeSpan YellowThreshold { get; set; }

        /// <summary>
        /// The Time at which the Analyzer Should recognize an Inital Load Request as Red
        /// </summary>
        public virtual TimeSpan RedThreshold { get; set; }

        /// <summary>
        /// Property to identify the reason the Initial Load Request Baseline was disabled
        /// </summary>
        public ServerHealthBaselineDisableReason DisabledReason { get; set; }

        /// <summary>
        /// Disables the baseline providing a reason and which track changes in the provided tracker.
        /// </summary>
        /// <param name="reason"></param>
        /// <param name="clock"></param>
        /// <param name="changeTracker"></param>
        public void DisableWithManualChangeTracking(ServerHealthBaselineDisableReason reason, IClock clock, IDbEntityManualChangeTracker changeTracker)
        {
            //Track Enabled if changed
            if (Enabled)
            {
                // Each property is set and marked modified only when its value actually changes,
                // so the tracker records no spurious updates.
                Enabled = false;
                changeTracker.MarkPropertyModified<InitialLoadRequestBaseline, bool>(this, baseline => baseline.Enabled);
            }

            //Track DisabledReason if changed
            if (DisabledReason != reason)
            {
                DisabledReason = reason;
                changeTracker.MarkPropertyModified<InitialLoadRequestBaseline, ServerHealthBaselineDisableReason>(this, baseline => baseline.DisabledReason);
            }

            //Track DisableAtUtc if changed
            var utcNow = clock.UtcNow;
            // The timestamp comes from the injected clock, so it is normally new on each call and
            // is marked modified even if the baseline was already disabled.
            if (DisabledAtUtc != utcNow)
            {
                DisabledAtUtc = utcNow;
                changeTracker.MarkPropertyModified<InitialLoadRequestBaseline, DateTime?>(this, baseline => baseline.DisabledAtUtc);
            }
        }

        /// <summary>
        /// Disables the baseline providing no tracking of changes to the tracker since the changes are expected
        /// to be tracked by the entity by the caller.
        /// </summary>
        /// <param name="reason"></param>
        /// <param name="clock"></param>
        public void Disable(ServerHealthBaselineDisableReason reason, IClock clock)
        {
            // Assigns unconditionally. The caller's change tracking on the entity is relied on to
            // detect which values differ.
            Enabled = false;
            DisabledReason = reason;
            DisabledAtUtc = clock.UtcNow;
        }

        #endregion Serializable properties
    }
}
