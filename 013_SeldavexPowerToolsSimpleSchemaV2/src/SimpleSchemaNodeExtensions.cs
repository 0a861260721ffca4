using Seldavex.PowerTools.SimpleSchemaV2.Xsd;
using System;
using System.Xml;
using System.Xml.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Contains a number of extension methods for <see cref="ISimpleSchemaNode"/> objects.
    /// </summary>
    public static class SimpleSchemaNodeExtensions
    {
        /// <summary>
        /// Returns a <see cref="XName"/> for the target node object.
        /// </summary>
        /// <param name="node">Target object.</param>
        /// <returns>Element or attribute <see cref="XName"/> instance.</returns>
        public static XName XName(this ISimpleSchemaNode node)
        {
            if (node == null)
                throw new ArgumentNullException(nameof(node));

            return System.Xml.Linq.XName.Get(node.LocalName, node.NamespaceUri);
        }

        /// <summary>
        /// Returns a <see cref="XmlQualifiedName"/> for the target node object.
        /// </summary>
        /// <param name="node">Target object.</param>
        /// <returns>Element or attribute <see cref="XmlQualifiedName"/>.</returns>
        public static XmlQualifiedName XmlQualifiedName(this ISimpleSchemaNode node)
        {
            if (node == null)
                throw new ArgumentNullException(nameof(node));

            return new XmlQualifiedName(node.LocalName, node.NamespaceUri);
        }

        /// <summary>
        /// Returns a normalized qualified name strinng for the target node object.
        /// </summary>
        /// <param name="node">Target object.</param>
        /// <returns>Normalized qualified name string for the element or attribute.</returns>
        public static string QualifiedNameString(this ISimpleSchemaNode node)
        {
            if (node == null)
                throw new ArgumentNullException(nameof(node));

            // Attributes get an "@" prefix so an element and an attribute with the same name give
            // different strings, e.g. "{urn:x}id" versus "{urn:x}@id".
            string localName = (node is SSAttribute) ? ("@" + node.LocalName) : node.LocalName;

            // A null or empty namespace gives the bare local name with no braces.
            if (!string.IsNullOrEmpty(node.NamespaceUri))
                return "{" + node.NamespaceUri + "}" + localName;

            return localName;
        }

        /// <summary>
        /// Returns an alias or local name friendly name for the indicated element or attribtue.
        /// </summary>
        /// <param name="node">Input element or attribute.</param>
        /// <returns>Alias (if provided) or local name.</returns>
        public static string AliasOrLocalName(this ISimpleSchemaNode node)
        {
            if (node == null)
                throw new ArgumentNullException(nameof(node));

            // An empty alias counts as missing, so the local name is returned.
            if (!string.IsNullOrEmpty(node.Alias))
                return node.Alias;

            return node.LocalName;
        }
    }
}
