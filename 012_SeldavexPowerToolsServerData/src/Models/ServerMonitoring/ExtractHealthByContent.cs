/*
 * Records spans of time during which one extract health state held for a workbook or data source.
 * Each span has a start, an optional end, and the times it reached yellow and red. Every timestamp
 * is forced to UTC kind on both get and set. The extension method flattens a set of such spans
 * into an hour-by-hour map of the state that won each hour.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Content is identified by whichever of WorkbookId or DataSourceId is set. Together with
    /// StartedAt it allows only one row per content per start time.
    /// </summary>
    [Index(nameof(WorkbookId), nameof(DataSourceId), nameof(StartedAt), IsUnique = true)]
    [DebuggerDisplay("Id = {Id}, State = {State}, StartedAt = {StartedAt}, EndedAt = {EndedAt}, YellowAt = {YellowAt}, RedAt = {RedAt}")]
    public class ExtractHealthByContent : Identifiable<Guid>
    {
        private ExtractHealthThreshold? _threshold;
        private DateTime _startedAt;
        private DateTime? _endedAt;
        private DateTime? _yellowAt;
        private DateTime? _redAt;

        public override Guid Id { get; set; }

        public long? WorkbookId { get; set; }
        public TableauWorkbook? Workbook { get; set; }

        public long? DataSourceId { get; set; }
        public TableauDataSource? DataSource { get; set; }

        public Guid ThresholdId { get; set; }
        public ExtractHealthThreshold Threshold
        {
            // Reading Threshold before the navigation is assigned or loaded throws, even when
            // ThresholdId is already set.
            get => _threshold ?? throw new UninitializedPropertyException(nameof(Threshold)); 
            set => _threshold = value; 
        }

        public ExtractHealthThresholdState State { get; set; }

        public DateTime StartedAt
        { 
            get => _startedAt.EnsureUtcKind();
            set => _startedAt = value.EnsureUtcKind();
        }

        public DateTime? EndedAt
        {
            get => _endedAt.EnsureUtcKind(); 
            set => _endedAt = value.EnsureUtcKind();
        }

        public DateTime? YellowAt
        {
            get => _yellowAt.EnsureUtcKind(); 
            set => _yellowAt = value.EnsureUtcKind();
        }

        public DateTime? RedAt
        {
            get => _redAt.EnsureUtcKind(); 
            set => _redAt = value.EnsureUtcKind();
        }

        /// <summary>
        /// Computed means EF Core leaves this column out of inserts and updates and reads the
        /// database value back, so values assigned here are not saved.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime InsertedAt { get => _insertedAt.EnsureUtcKind(); set => _insertedAt = value.EnsureUtcKind(); }
        private DateTime _insertedAt;
    }

    public static class ExtractHealthByContentExtensions
    {
        /// <summary>
        /// Expand a set of <see cref="ExtractHealthByContent"/> items into a dictionary, where the 
        /// key is an hour and the value is the state in effect during that hour, from <see cref="ExtractHealthByContent.StartedAt"/> up to
        /// <see cref="ExtractHealthByContent.EndedAt"/>, or up to <paramref name="endHour"/> (inclusive) when it has not ended.
        /// </summary>
        public static System.Collections.Generic.Dictionary<System.DateTime, ExtractHealthThresholdState>
            ExpandToFinalStatePerHour(this System.Collections.Generic.IEnumerable<ExtractHealthByContent> items, System.DateTime endHour)
        {
            // Truncating to the hour, for example 14:37 to 14:00, lets it be compared with the
            // truncated span hours below.
            endHour = endHour.Truncate(TimeSpan.TicksPerHour);
            var expanded = new System.Collections.Generic.Dictionary<System.DateTime, ExtractHealthThresholdState>();
            // Processing spans by ascending start means a later span overwrites any hours it
            // shares with earlier ones. Each hour keeps the state of the latest-starting span that
            // covers it.
            foreach (var item in items.OrderBy(x => x.StartedAt))
            {
                var hour = item.StartedAt.Truncate(TimeSpan.TicksPerHour);
                // Subtracting 1 ms makes an end exactly on the hour exclusive. An EndedAt of 15:00
                // becomes 14:59:59.999, so the last hour is 14:00. An EndedAt of 15:20 keeps
                // 15:00. An open span runs through endHour.
                var terminal = item.EndedAt?.AddMilliseconds(-1).Truncate(TimeSpan.TicksPerHour) ?? endHour;
                // The bounds are inclusive. When terminal falls before the first hour, nothing is
                // written, for example a span starting and ending at 15:00, or an open span
                // starting after endHour.
                for (; hour <= terminal; hour = hour.AddHours(1))
                {
                    expanded[hour] = item.State;
                }
            }

            return expanded;
        }
    }
}
