/*
 * Helpers for reading attributes and child elements from an XmlReader during deserialization. The
 * attribute getters turn missing or unparsable values into defaults, except GetEnum, which throws
 * on an unknown name. ReadChildElements and ReadElementText move the reader forward, so callers
 * read attributes before calling them.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    internal static class XmlReaderExtensions
    {
        /// <summary>
        /// Returns the exception rather than throwing it, so callers write throw
        /// reader.UnsupportedElementException().
        /// </summary>
        public static FormatException UnsupportedElementException(this XmlReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            return new FormatException("Unsupported element: " + reader.LocalName);
        }

        /// <summary>
        /// A missing or empty attribute gives default(TEnum); otherwise Enum.Parse is
        /// case-sensitive and throws ArgumentException for a name that is not a member.
        /// </summary>
        public static TEnum GetEnum<TEnum>(this XmlReader reader, string attributeName)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            var attrValue = reader.GetAttribute(attributeName);
            if (String.IsNullOrEmpty(attrValue))
                return default(TEnum);

            return (TEnum)Enum.Parse(typeof(TEnum), attrValue);
        }

        public static bool? GetNullableBoolAttribute(this XmlReader reader, string attributeName, bool? defaultValue = null)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            // Boolean.TryParse accepts True/False in any case but not 1 or 0, so those values fall
            // back to defaultValue.
            if (Boolean.TryParse(reader.GetAttribute(attributeName), out bool value))
                return value;
            return defaultValue;
        }

        public static bool GetBoolAttribute(this XmlReader reader, string attributeName, bool defaultValue = false)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            // .Value cannot fail because a non-null default is always passed.
            return reader.GetNullableBoolAttribute(attributeName, defaultValue).Value;
        }

        public static int? GetNullableInt32Attribute(this XmlReader reader, string attributeName, int? defaultValue = null)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            // Unparsable or out-of-range values, such as 3000000000, return defaultValue.
            if (Int32.TryParse(reader.GetAttribute(attributeName), NumberStyles.Integer, CulturalOpinions.XmlCulture, out int value))
                return value;
            return defaultValue;
        }

        public static int GetInt32Attribute(this XmlReader reader, string attributeName, int defaultValue = 0)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            return reader.GetNullableInt32Attribute(attributeName, defaultValue).Value;
        }

        /// <summary>
        /// Reads forward to the first Text node and returns its value, or null if an EndElement
        /// comes first. Child elements do not stop the search, so
        /// &lt;a&gt;&lt;b&gt;x&lt;/b&gt;&lt;/a&gt; returns x; CDATA nodes are not matched.
        /// </summary>
        public static string ReadElementText(this XmlReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            if (reader.NodeType != XmlNodeType.Element || reader.IsEmptyElement)
            {
                return null;
            }

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    return null;
                }
                else if (reader.NodeType == XmlNodeType.Text)
                {
                    return reader.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls elementStartAction for every start element below the parent at any depth, skipping
        /// the parent itself, which the subtree reader returns first. Disposing the subtree reader
        /// leaves the parent reader at the end of the parent element.
        /// </summary>
        public static void ReadChildElements(this XmlReader parentReader, Action<XmlReader> elementStartAction)
        {
            if (parentReader == null) throw new ArgumentNullException(nameof(parentReader));
            if (elementStartAction == null) throw new ArgumentNullException(nameof(elementStartAction));

            var knownParent = false;
            var parentName = parentReader.LocalName;

            using (var subReader = parentReader.ReadSubtree())
            {
                while (subReader.Read())
                {
                    if (subReader.IsStartElement())
                    {
                        // Only the first element with the parent's name is skipped, so a nested
                        // element of the same name still reaches the action.
                        if (!knownParent && parentName == subReader.LocalName)
                        {
                            // Skip the parent element
                            knownParent = true;
                        }
                        else
                        {
                            elementStartAction(subReader);
                        }
                    }
                }
            }
        }
    }
}
