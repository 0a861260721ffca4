using System;
using System.Xml;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// A place holder for an XSD group reference (xs:group ref="..."); conversion replaces it
    /// with the group's elements.
    /// </summary>
    public class SSElementGroupRef : SSElement
    {
        public SSElementGroupRef(XmlQualifiedName groupRefName)
        {
            GroupRefName = groupRefName ?? throw new ArgumentNullException(nameof(groupRefName));
        }

        public XmlQualifiedName GroupRefName { get; }

        public override SSElement Clone()
        {
            var clone = new SSElementGroupRef(GroupRefName);
            CopyTo(clone);
            return clone;
        }

        public override string ToString()
        {
            return "group " + GroupRefName;
        }
    }
}
