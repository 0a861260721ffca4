/*
 * Converts XML qualified names to and from string keys of the form {namespace}name, using the bare
 * name when the namespace is empty, and joins several names with ":" into one key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// Responsible for encoding and parsing fragment names to and from CLR types.
    /// Fragment names are used as keys in the schema repository to allow for unbounded definitions.
    /// </summary>
    internal static class XmlQualifiedNameConverter
    {
        /// <summary>
        /// For example, group G and element E in namespace urn:a give "{urn:a}G:{urn:a}E".
        /// </summary>
        internal static String ToSSFragmentName(this IEnumerable<XmlQualifiedName> xmlNames){
            if (xmlNames == null) throw new ArgumentNullException(nameof(xmlNames));
            return String.Join(":", xmlNames.Select(ToSSFragmentName));
        }

        internal static String ToSSFragmentName(this XmlQualifiedName xmlName)
        {
            if (xmlName == null) throw new ArgumentNullException(nameof(xmlName));
            if (string.IsNullOrEmpty(xmlName.Namespace))
                return xmlName.Name;
            return "{" + xmlName.Namespace + "}" + xmlName.Name;
        }

        /// <summary>
        /// Returns null for null input. The namespace runs up to the first "}" and the name is
        /// everything after it, so a joined key parses as its first namespace plus the rest. A "{"
        /// with no "}" makes Substring throw.
        /// </summary>
        internal static XmlQualifiedName? ParseSSFragmentName(String fragmentName)
        {
            if (fragmentName == null) return null;
            string name = "";
            string @namespace = "";
            if (fragmentName.StartsWith("{", StringComparison.Ordinal))
            {
                @namespace = fragmentName.Substring( 1, fragmentName.IndexOf('}', StringComparison.Ordinal) - 1);
                name = fragmentName.Substring(fragmentName.IndexOf('}', StringComparison.Ordinal) + 1);
            }
            else
            {
                name = fragmentName;
            }
            return new XmlQualifiedName(name, @namespace);
        }
    }
}
