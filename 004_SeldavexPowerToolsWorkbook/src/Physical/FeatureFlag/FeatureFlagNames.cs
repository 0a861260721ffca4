using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical.FeatureFlag
{
    /// <summary>
    /// The feature-flag name grammar: a flagged element or attribute is named
    /// <c>_.fcp.&lt;Flag&gt;.&lt;true|false&gt;...&lt;name&gt;</c>; the part after "..." is the plain name.
    /// </summary>
    public static class FeatureFlagNames
    {
        private const string FFS_PREFIX = "_.fcp.";
        private const string FFS_NAME_DELIMITER = "...";

        public static string CleanFeatureFlaggedName(string localName)
        {
            if (localName != null && localName.StartsWith(FFS_PREFIX, StringComparison.Ordinal))
            {
                string[] nameParts = localName.Split(new[] { FFS_NAME_DELIMITER }, StringSplitOptions.RemoveEmptyEntries);
                if (nameParts.Length > 1)
                {
                    return nameParts[1];
                }
            }

            return localName;
        }

        public static bool IsFeatureFlagged(XName name)
        {
            return name.LocalName.StartsWith(FFS_PREFIX, StringComparison.Ordinal);
        }

        /// <summary>True when both names are the same plain name, whatever flags either carries.</summary>
        public static bool MatchFeatureFlagName(this XName name, XName other)
        {
            return name.Namespace == other.Namespace
                && CleanFeatureFlaggedName(name.LocalName) == CleanFeatureFlaggedName(other.LocalName);
        }

        public static bool MatchFeatureFlagLocalName(this XmlReader reader, string localName)
        {
            return CleanFeatureFlaggedName(reader.LocalName) == CleanFeatureFlaggedName(localName);
        }

        /// <summary>
        /// Groups sibling elements that are variants of one item: each element is numbered among the elements
        /// with its exact (flagged or plain) name, and elements with the same plain name and number form a group.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> IndexByMangledName<T>(this IEnumerable<T> items)
            where T : XTypedElement
        {
            var counts = new Dictionary<XName, int>();
            var groups = new List<KeyValuePair<(string, int), List<T>>>();
            foreach (var item in items)
            {
                if (item == null) continue;
                XName name = item.Untyped.Name;
                counts.TryGetValue(name, out int index);
                counts[name] = index + 1;
                var key = (CleanFeatureFlaggedName(name.LocalName), index);
                var group = groups.FirstOrDefault(g => g.Key.Equals(key)).Value;
                if (group == null)
                {
                    group = new List<T>();
                    groups.Add(new KeyValuePair<(string, int), List<T>>(key, group));
                }
                group.Add(item);
            }

            return groups.Select(g => (IEnumerable<T>)g.Value).ToList();
        }

        /// <summary>
        /// The children of parents that are variants of one element, grouped the same way: the n-th child of a
        /// given name in one parent goes with the n-th child of that name in the others.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> IndexByMangledName<TParent, T>(this IEnumerable<TParent> parents, Func<TParent, IEnumerable<T>> children)
            where T : XTypedElement
        {
            var groups = new List<KeyValuePair<(string, int), List<T>>>();
            foreach (var parent in parents)
            {
                if (parent == null) continue;
                var counts = new Dictionary<XName, int>();
                foreach (var child in children(parent) ?? Enumerable.Empty<T>())
                {
                    if (child == null) continue;
                    XName name = child.Untyped.Name;
                    counts.TryGetValue(name, out int index);
                    counts[name] = index + 1;
                    var key = (CleanFeatureFlaggedName(name.LocalName), index);
                    var group = groups.FirstOrDefault(g => g.Key.Equals(key)).Value;
                    if (group == null)
                    {
                        group = new List<T>();
                        groups.Add(new KeyValuePair<(string, int), List<T>>(key, group));
                    }
                    group.Add(child);
                }
            }

            return groups.Select(g => (IEnumerable<T>)g.Value).ToList();
        }

        /// <summary>The element of the list that has exactly the same (flagged or plain) name as the given one.</summary>
        public static T FindExactFeatureFlagNameElement<T>(this IList<T> list, T element)
            where T : XTypedElement
        {
            return list.FirstOrDefault(x => x.Untyped.Name == element.Untyped.Name);
        }
    }

    /// <summary>Marks a property whose list gathers plain and feature-flagged variants of one child.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class XFeatureFlagTypedCollectionAttribute : Attribute
    {
    }
}
