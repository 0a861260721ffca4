/*
 * Lookup and query helpers for schema trees. Fragment names are matched case-sensitively through
 * CulturalOpinions, and elements and attributes through their MatchesName. Lookups return null
 * when the parent's collection is null or nothing matches. A fragment reference is just the string
 * in SSElement.FragmentName, so ResolveFragment, UsesFragment and RenameFragment all work by
 * comparing that string with fragment names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public static class SimpleSchemaExtensions
    {
        /// <summary>
        /// Writing to the MemoryStream leaves its position past the data, so it is rewound to 0
        /// before StreamReader reads it back as text.
        /// </summary>
        public static string ToXmlString(this ISimpleSchema schema)
        {
            if (schema == null) throw new ArgumentNullException(nameof(schema));

            using (var stream = new MemoryStream())
            {
                schema.Save(stream);
                stream.Position = 0;
                using (var reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Renames the first fragment whose name equals oldName and repoints every descendant
        /// element that referenced oldName, even when no such fragment exists. Returns true if
        /// either step changed anything, so a name nothing uses gives false.
        /// </summary>
        public static bool RenameFragment(this ISimpleSchema schema, string oldName, string newName)
        {
            if (schema == null) throw new ArgumentNullException(nameof(schema));
            if (string.IsNullOrEmpty(oldName)) throw new ArgumentException("Must not be null or empty.", nameof(oldName));
            if (string.IsNullOrEmpty(newName)) throw new ArgumentException("Must not be null or empty.", nameof(newName));

            var changed = false;

            var namedFragment = schema.Fragments.FirstOrDefault(x => CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Name, oldName));
            if (namedFragment != null)
            {
                namedFragment.Name = newName;
                changed = true;
            }

            // The query is lazy: each element's FragmentName is tested just before it is
            // rewritten, so changing it inside the loop does not disturb the remaining matches.
            var referencingElements = schema.DescendantElements().Where(x => x.UsesFragment(oldName));
            foreach (var element in referencingElements)
            {
                element.FragmentName = newName;
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// Returns null when the schema has no fragment collection; otherwise an empty fragmentName
        /// throws from ByName.
        /// </summary>
        public static SSFragment Fragment(this ISimpleSchema schema, string fragmentName)
        {
            if (schema == null) throw new ArgumentNullException(nameof(schema));

            if (schema.Fragments == null)
                return null;

            return schema.Fragments.ByName(fragmentName);
        }

        /// <summary>
        /// Returns the first fragment with exactly this name, or null; names that differ only in
        /// case do not match.
        /// </summary>
        public static SSFragment ByName(this IEnumerable<SSFragment> collection, string fragmentName)
        {
            if (collection == null) throw new ArgumentNullException(nameof(collection));
            if (String.IsNullOrEmpty(fragmentName)) throw new ArgumentException("Must not be null or empty.", nameof(fragmentName));

            return collection.FirstOrDefault(f => CulturalOpinions.CaseSensitiveStringComparer.Equals(f.Name, fragmentName));
        }

        /// <summary>
        /// Returns null when the parent has no element collection, otherwise the first child that
        /// MatchesName accepts.
        /// </summary>
        public static SSElement Element(this ISimpleSchemaElement parent, string localName, string namespaceUri = null)
        {
            if (parent == null) throw new ArgumentNullException(nameof(parent));

            if (parent.Elements == null)
                return null;

            return parent.Elements.Element(localName, namespaceUri);
        }

        public static SSElement Element(this IEnumerable<SSElement> collection, string localName, string namespaceUri = null)
        {
            if (collection == null) throw new ArgumentNullException(nameof(collection));
            if (String.IsNullOrEmpty(localName)) throw new ArgumentException("Must not be null or empty.", nameof(localName));

            return collection.FirstOrDefault(child => child.MatchesName(localName, namespaceUri));
        }

        public static SSAttribute Attribute(this ISimpleSchemaElement parent, string localName, string namespaceUri = null)
        {
            if (parent == null) throw new ArgumentNullException(nameof(parent));

            if (parent.Attributes == null)
                return null;

            return parent.Attributes.Attribute(localName, namespaceUri);
        }

        public static SSAttribute Attribute(this IEnumerable<SSAttribute> collection, string localName, string namespaceUri = null)
        {
            if (collection == null) throw new ArgumentNullException(nameof(collection));
            if (string.IsNullOrEmpty(localName)) throw new ArgumentException("Must not be null or empty.", nameof(localName));

            return collection.FirstOrDefault(attr => attr.MatchesName(localName, namespaceUri));
        }

        public static bool UsesFragment(this SSElement element)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));

            return !string.IsNullOrEmpty(element.FragmentName);
        }

        /// <summary>
        /// Null and empty both mean "no fragment", so an element with FragmentName null matches
        /// fragmentName "" and gives true; otherwise the names must match exactly.
        /// </summary>
        public static bool UsesFragment(this SSElement element, string fragmentName)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));

            if (string.IsNullOrEmpty(element.FragmentName) && string.IsNullOrEmpty(fragmentName))
                return true;

            return CulturalOpinions.CaseSensitiveStringComparer.Equals(element.FragmentName, fragmentName);
        }

        /// <summary>
        /// A null fragment stands for "no fragment" and matches only elements whose FragmentName is
        /// null or empty; a non-null fragment must have a name.
        /// </summary>
        public static bool UsesFragment(this SSElement element, SSFragment fragment)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (fragment is not null && string.IsNullOrEmpty(fragment.Name)) throw new ArgumentException("Fragment name must not be null or empty.", nameof(fragment));

            if (string.IsNullOrEmpty(element.FragmentName) && fragment is null)
                return true;

            if (fragment is null)
                return false;

            return CulturalOpinions.CaseSensitiveStringComparer.Equals(element.FragmentName, fragment.Name);
        }

        /// <summary>
        /// Returns null both when the element references no fragment and when the named fragment is
        /// not in the schema; UsesFragment tells the two cases apart.
        /// </summary>
        public static SSFragment ResolveFragment(this SSElement element, ISimpleSchema schema)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (schema == null) throw new ArgumentNullException(nameof(schema));

            if (element.UsesFragment())
                return schema.Fragment(element.FragmentName);

            return null;
        }

        /// <summary>
        /// Unlike the schema overload, this one throws when the fragments collection is null.
        /// </summary>
        public static SSFragment ResolveFragment(this SSElement element, IEnumerable<SSFragment> fragments)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (fragments == null) throw new ArgumentNullException(nameof(fragments));

            if (element.UsesFragment())
                return fragments.ByName(element.FragmentName);

            return null;
        }

        /// <summary>
        /// Returns true if <paramref name="element"/> or any of its descendant elements allows unbounded elements or attributes.
        /// </summary>
        /// <param name="element">The element to evaluate.</param>
        internal static bool ThisOrDescendantsAllowAnyNodes(this ISimpleSchemaElement element)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));

            if (element.AnyElements || element.AnyAttributes)
                return true;

            // Recurses depth-first and returns at the first element that allows any nodes, so the
            // rest of the tree is not visited.
            foreach (var child in element.Elements)
            {
                if (child.ThisOrDescendantsAllowAnyNodes())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if <paramref name="element"/> allows unbounded elements or attributes.
        /// </summary>
        /// <param name="element">The element to evaluate.</param>
        internal static bool ThisAllowsAnyNodes(this ISimpleSchemaElement element)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));

            if (element.AnyElements || element.AnyAttributes)
                return true;

            return false;
        }
    }
}
