/*
 * Mutable holder for a breadcrumb trail, with one node per level from site and containers down to
 * query executions. Each property stays null until a caller assigns it.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Data.Models;

public class BreadcrumbServerInfo : IBreadcrumbServerInfo
{
    public IBreadcrumbInfoNode DataQuery { get; set; }

    public IBreadcrumbInfoNode DataQueryExecution { get; set; }
    public GuidIdBreadCrumbInfoNode HyperQueryExecution { get; set; }

    public IBreadcrumbInfoNode Session { get; set; }

    public IBreadcrumbInfoNode GatewayRequest { get; set; }

    public IBreadcrumbInfoNode BackgroundJob { get; set; }

    public IBreadcrumbInfoNode Site { get; set; }

    public IBreadcrumbInfoNode View { get; set; }

    public IEnumerable<TableauContainerBreadcrumbInfoNode> ParentContainers { get; set; }

    /// <summary>
    /// Set separately from ParentContainers, so it can be true while that sequence is null or holds
    /// only some of the parents.
    /// </summary>
    public bool HasParentContainersToLoad { get; set; }

    public TableauContainerBreadcrumbInfoNode Container { get; set; }

    public IBreadcrumbInfoNode Workbook { get; set; }
}
