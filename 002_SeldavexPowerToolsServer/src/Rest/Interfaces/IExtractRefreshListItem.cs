/*
 * One extract refresh entry pointing at a data source or a workbook. Each nullable id is paired
 * with a Has flag.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IExtractRefreshListItem
    {
        Guid? DataSourceId { get; }

        bool HasDataSource { get; }

        bool HasWorkbook { get; }

        /// <summary>
        /// Id is the only settable member here.
        /// </summary>
        Guid Id { get; set; }

        int Priority { get; }

        ExtractRefreshType Type { get; }

        Guid? WorkbookId { get; }
    }
}
