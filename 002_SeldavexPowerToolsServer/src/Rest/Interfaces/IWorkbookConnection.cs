/*
 * Workbook connection that adds an optional data source id and a data source name.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IWorkbookConnection : IConnection
    {
        Guid? DataSourceId { get; }

        string DataSourceName { get; }
    }
}
