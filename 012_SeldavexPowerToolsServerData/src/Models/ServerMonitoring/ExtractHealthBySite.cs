/*
 * Stores, per site and start time, counts of content in each health colour. A unique index allows
 * one row per site and start. The total and the insert and update times come from the database,
 * and timestamps are forced to UTC kind.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    [Index(nameof(SiteId), nameof(StartedAt), IsUnique = true)]
    public class ExtractHealthBySite : Identifiable<Guid>
    {
        private TableauSite? _site;
        private DateTime _startedAt;
        private DateTime _insertedAt;
        private DateTime _updatedAt;
        
        public override Guid Id { get; set;  }

        public long SiteId { get; set; }
        public TableauSite Site { get => _site ?? throw new UninitializedPropertyException(nameof(Site)); set => _site = value; }

        public DateTime StartedAt { get => _startedAt.EnsureUtcKind(); set => _startedAt = value.EnsureUtcKind(); }


        /// <summary>
        /// There is no setter and no assignment here; the value is only filled from the database's
        /// computed column.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public int TotalScheduledContent { get; }
        
        public int TotalGreen { get; set; }
        
        public int TotalYellow { get; set; }
        
        public int TotalRed { get; set; }
        
        public int TotalBlack { get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime InsertedAt { get => _insertedAt.EnsureUtcKind(); set => _insertedAt = value.EnsureUtcKind(); }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime UpdatedAt { get => _updatedAt.EnsureUtcKind(); set => _updatedAt = value.EnsureUtcKind(); }

        public override string ToString()
        {
            // Falls back to SiteId when the Site navigation is not loaded, so ToString never hits
            // the throwing Site getter.
            var siteId = _site?.Id ?? SiteId;
            // StartedAt is printed only to the hour, for example 2020-01-02 13.
            return $"ID: {Id}, Site ID: {siteId}, Hour: {StartedAt:yyyy-MM-dd HH}, Green: {TotalGreen}, Yellow: {TotalYellow}, Red: {TotalRed}, Black: {TotalBlack}";
        }
    }
}
