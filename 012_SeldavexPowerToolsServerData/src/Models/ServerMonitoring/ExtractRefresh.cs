/*
 * Describes one extract refresh tied to a background job, and the unique index on JobId allows
 * only one refresh per job. It links to a local workbook or data source and carries the Tableau
 * entity type, ids and name.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.DataAnnotations;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    [Index(nameof(JobId), IsUnique = true)]
    public class ExtractRefresh : Identifiable<long>, IExtractRefresh, IInvalidatableArchivedModel
    {
        public override long Id { get; set; }

        public long JobId { get; set; }

        private TableauBackgroundJob? _job;

        public virtual TableauBackgroundJob Job
        {
            // Throws until the Job navigation is assigned or loaded; JobId alone does not satisfy
            // it.
            get => _job ?? throw new UninitializedPropertyException(nameof(Job));
            set => _job = value;
        }

        public long? WorkbookId { get; set; }
        public TableauWorkbook? Workbook { get; set; }

        public long? DataSourceId { get; set; }
        public TableauDataSource? DataSource { get; set; }

        public ExtractRefreshEntityType TableauEntityType { get; set; }

        public int TableauEntityId { get; set; }

        public int TableauSiteEntityId { get; set; }

        /// <summary>
        /// The type allows null, but Required makes validation reject a null or empty name, and the
        /// length attribute caps it.
        /// </summary>
        [Required]
        [TableauWorkbookNameMaxLength]
        public string? TableauEntityName { get; set; }

        public DateTime ArchiveInvalidatedTimestampUtc { get; set; }
    }
}
