namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::System.Xml.Serialization;
    using Interfaces = Seldavex.PowerTools.Server.WgServer.Interfaces;

    [XmlType("empty")]
    public partial class EmptyResponse
    {
    }
}
