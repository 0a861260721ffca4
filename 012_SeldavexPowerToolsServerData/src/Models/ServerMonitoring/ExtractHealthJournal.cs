/*
 * Records an effective moment for a workbook or data source, with a database-computed insertion
 * time. Both timestamps are forced to UTC kind on get and set.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    public class ExtractHealthJournal : Identifiable<Guid>
    {
        public override Guid Id { get; set; }
        
        public long? WorkbookId { get; set; }
        public TableauWorkbook? Workbook { get; set; }

        public long? DataSourceId { get; set; }
        public TableauDataSource? DataSource { get; set; }

        private DateTime _effectiveAt;
        public DateTime EffectiveAt { get => _effectiveAt.EnsureUtcKind(); set => _effectiveAt = value.EnsureUtcKind(); }

        /// <summary>
        /// EF Core does not write this column; the database supplies it and EF reads it back after
        /// saving.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime InsertedAt { get => _insertedAt.EnsureUtcKind(); set => _insertedAt = value.EnsureUtcKind(); }
        private DateTime _insertedAt;
    }
}
