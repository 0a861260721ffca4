/*
 * An immutable breadcrumb entry holding a name, an optional id and an optional container type, all
 * set by the constructor.
 */
namespace Seldavex.PowerTools.Server.Data.Models
{
    public class TableauContainerBreadcrumbInfoNode : IBreadcrumbInfoNode
    {
        public TableauContainerBreadcrumbInfoNode(string name, long? id, TableauContainerType? type)
        {
            Name = name;
            Id = id;
            Type = type;
        }

        public string Name { get; }
        public long? Id { get; }
        public TableauContainerType? Type { get; }
    }
}
