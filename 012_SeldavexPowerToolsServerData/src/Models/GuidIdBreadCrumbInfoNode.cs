/*
 * Immutable breadcrumb node that adds an optional Guid beside the name and numeric id. It is used
 * for the Hyper query execution level.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Models;

public class GuidIdBreadCrumbInfoNode : IBreadcrumbInfoNode
{
    public GuidIdBreadCrumbInfoNode(string name, long? id, Guid? guidId)
    {
        Name = name;
        Id = id;
        GuidId = guidId;
    }

    public string Name { get; }

    public long? Id { get; }

    public Guid? GuidId { get; }
}
