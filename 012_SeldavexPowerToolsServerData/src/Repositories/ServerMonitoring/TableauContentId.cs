using System;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Identifies extract content: a workbook or a data source (exactly one of the two ids is set).
    /// </summary>
    public readonly record struct TableauContentId(long? WorkbookId, long? DataSourceId)
    {
        public static TableauContentId FromWorkbookOrDataSourceId(long? workbookId, long? dataSourceId)
        {
            if (workbookId.HasValue == dataSourceId.HasValue)
            {
                throw new ArgumentException("Exactly one of the workbook id and the data source id must be given.");
            }

            return new TableauContentId(workbookId, dataSourceId);
        }
    }
}
