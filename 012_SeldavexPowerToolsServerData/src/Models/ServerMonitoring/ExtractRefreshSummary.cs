/*
 * Keeps running refresh duration figures per workbook or data source: sum, count and average.
 * Nothing here recomputes the average, so updating the sum and count means setting it too, for
 * example a sum of 30 over a count of 4 gives 7.5.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    public class ExtractRefreshSummary : Identifiable<Guid>
    {
        public override Guid Id { get; set; }

        public long? WorkbookId { get; set; }
        public TableauWorkbook? Workbook { get; set; }

        public long? DataSourceId { get; set; }
        public TableauDataSource? DataSource { get; set; }

        public decimal DurationSum { get; set; }

        public long DurationCount { get; set; }

        public decimal DurationAverage { get; set; }
        
        private DateTime _updatedAt;

        /// <summary>
        /// Database-computed, so it is read back after saves and never written by EF Core.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime UpdatedAt
        {
            get => this._updatedAt.EnsureUtcKind();
            set => this._updatedAt = value.EnsureUtcKind();
        }
    }
}
