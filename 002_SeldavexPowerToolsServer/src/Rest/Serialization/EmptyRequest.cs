/*
 * Defines a request body that serializes to an empty tsRequest root with no attributes or
 * children.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    [XmlType("tsRequest")]
    public class EmptyRequest
    {
    }
}
