/*
 * Immutable breadcrumb node with a fixed display name and an optional numeric id, both set once in
 * the constructor.
 */
namespace Seldavex.PowerTools.Server.Data.Models;

public class BreadcrumbInfoNode : IBreadcrumbInfoNode
{
    public BreadcrumbInfoNode(string name, long? id)
    {
        Name = name;
        Id = id;
    }

    public string Name { get; }
    public long? Id { get; }
}
