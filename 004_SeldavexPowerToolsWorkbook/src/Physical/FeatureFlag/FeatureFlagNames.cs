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
