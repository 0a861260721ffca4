/*
 * Holds one archived view as a flat record, carrying identifiers and descriptive fields of its
 * workbook, optional container, site and environment. GetRowData turns the record into ordered
 * column name and value pairs, and ToString labels it by the view's local id.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Archive
{
    public class TableauViewArchiveRow : IArchiveDataRow
    {
        /// <summary>
        /// Fixed at 1 for every instance and not emitted by GetRowData.
        /// </summary>
        public int DataSetSchemaVersion => 1;

        public DateTime ArchiveCreatedTimestampUtc { get; set; }
        /// <summary>
        /// Local view id; the view selector collects these ids to stamp the rows as archived.
        /// </summary>
        public long PtsViewId { get; set; }

        #region Original View

        public string ViewContentUrl { get; set; }
        public string ViewName { get; set; }
        public int? TableauViewId { get; set; }
        public Guid? TableauViewLuid { get; set; }

        #endregion

        #region Original Workbook

        public long PtsWorkbookId { get; set; }
        public string WorkbookContentUrl { get; set; }
        public string WorkbookName { get; set; }
        public int? TableauWorkbookId { get; set; }
        public Guid? TableauWorkbookLuid { get; set; }
        public string WorkbookOwnerUsername { get; set; }
        public string WorkbookOwnerUserDomain { get; set; }
        public DateTime? WorkbookCreatedTimestampUtc { get; set; }
        public DateTime? WorkbookUpdatedTimestampUtc { get; set; }

        public long? PtsContainerId { get; set; }
        /// <summary>
        /// The view selector fills the container type, name, project id and luid through
        /// null-conditionals, so these stay null when the workbook has no container.
        /// </summary>
        public TableauContainerType? ContainerType { get; set; }
        public string ContainerName { get; set; }
        public int? TableauProjectId { get; set; }
        public Guid? TableauContainerLuid { get; set; }

        #endregion

        #region Original Site

        public long PtsSiteId { get; set; }
        public string SiteContentUrl { get; set; }
        public string SiteName { get; set; }
        public int? TableauSiteId { get; set; }
        public Guid? TableauSiteLuid { get; set; }

        #endregion

        #region Original Environment

        public int PtsEnvironmentId { get; set; }
        public string EnvironmentToken { get; set; }
        public string EnvironmentName { get; set; }
        public string TableauServerGatewayUrl { get; set; }

        #endregion

        /// <summary>
        /// Column names come from nameof, so renaming a property renames its column. The yield
        /// order fixes the column order, and ArchiveCreatedTimestampUtc comes last although it is
        /// declared first. Values are boxed, and unset nullables yield null.
        /// </summary>
        public IEnumerable<(string ColumnName, object Value)> GetRowData()
        {
            yield return (nameof(PtsViewId), PtsViewId);

            yield return (nameof(ViewContentUrl), ViewContentUrl);
            yield return (nameof(ViewName), ViewName);
            yield return (nameof(TableauViewId), TableauViewId);
            yield return (nameof(TableauViewLuid), TableauViewLuid);

            yield return (nameof(PtsWorkbookId), PtsWorkbookId);
            yield return (nameof(WorkbookContentUrl), WorkbookContentUrl);
            yield return (nameof(WorkbookName), WorkbookName);
            yield return (nameof(TableauWorkbookId), TableauWorkbookId);
            yield return (nameof(TableauWorkbookLuid), TableauWorkbookLuid);
            yield return (nameof(WorkbookOwnerUsername), WorkbookOwnerUsername);
            yield return (nameof(WorkbookOwnerUserDomain), WorkbookOwnerUserDomain);
            yield return (nameof(WorkbookCreatedTimestampUtc), WorkbookCreatedTimestampUtc);
            yield return (nameof(WorkbookUpdatedTimestampUtc), WorkbookUpdatedTimestampUtc);

            yield return (nameof(PtsContainerId), PtsContainerId);
            yield return (nameof(ContainerType), ContainerType);
            yield return (nameof(ContainerName), ContainerName);
            yield return (nameof(TableauProjectId), TableauProjectId);
            yield return (nameof(TableauContainerLuid), TableauContainerLuid);

            yield return (nameof(PtsSiteId), PtsSiteId);
            yield return (nameof(SiteContentUrl), SiteContentUrl);
            yield return (nameof(SiteName), SiteName);
            yield return (nameof(TableauSiteId), TableauSiteId);
            yield return (nameof(TableauSiteLuid), TableauSiteLuid);

            yield return (nameof(PtsEnvironmentId), PtsEnvironmentId);
            yield return (nameof(EnvironmentToken), EnvironmentToken);
            yield return (nameof(EnvironmentName), EnvironmentName);
            yield return (nameof(TableauServerGatewayUrl), TableauServerGatewayUrl);

            yield return (nameof(ArchiveCreatedTimestampUtc), ArchiveCreatedTimestampUtc);
        }

        /// <summary>
        /// For PtsViewId 42 this gives "TableauView.Id: 42".
        /// </summary>
        public override string ToString() => $"{nameof(TableauView)}.{nameof(TableauView.Id)}: {PtsViewId}";
    }
}
