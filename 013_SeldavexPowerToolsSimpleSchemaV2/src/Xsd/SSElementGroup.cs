using System;
using System.Collections.Generic;
using System.Xml;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// The elements of a named XSD group (xs:group), used while converting an XSD.
    /// </summary>
    public class SSElementGroup
    {
        public SSElementGroup(XmlQualifiedName name)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }

        public XmlQualifiedName Name { get; }

        public IList<SSElement> Elements { get; } = new List<SSElement>();

        public bool AnyElements { get; set; }

        public override string ToString()
        {
            return Name.ToString();
        }
    }
}
