/*
 * String helpers for parsing and displaying server responses. FromXml deserializes XML into a
 * type, overriding the expected root element name with whatever element the document actually
 * starts with. It caches serializers in a shared dictionary keyed mostly by type name. Other
 * helpers truncate long strings, substitute a null placeholder, detect an empty response element
 * and map localized group names to one canonical name.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Seldavex.PowerTools.Server.WgServer.Serialization.Authentication;
using System.Collections.Concurrent;
using System.Text;

namespace Seldavex.PowerTools.Server
{
    internal static class StringExtensions
    {
        /// <summary>
        /// Shared across threads. GetOrAdd builds a serializer only when the key is absent, so the
        /// overrides from the first call for a key are the ones kept.
        /// </summary>
        internal static ConcurrentDictionary<string, XmlSerializer> _xmlSerializers = new ConcurrentDictionary<string, XmlSerializer>();
        internal static T FromXml<T>(this string xml)
        {
            var sanitizedXml = new StringBuilder(xml.Length);
            foreach (var ch in xml)
            {
                // Characters that are not valid in XML are written as character references.
                if (XmlConvert.IsXmlChar(ch) || ch >= ' ')
                {
                    sanitizedXml.Append(ch);
                }
                else
                {
                    // For example, a character with code 1 is written as &#01;.
                    sanitizedXml.Append("&#" + ((int)ch).ToString("D2") + ";");
                }
            }

            using (var textReader = new StringReader(sanitizedXml.ToString()))
            using (var xmlTextReader = new XmlTextReader(textReader))
            {
                xmlTextReader.Namespaces = false;
                // With no resolver set, the reader does not fetch external resources referenced by
                // the document.
                xmlTextReader.XmlResolver = null;

                // move to the first child element.
                xmlTextReader.MoveToContent();

                XmlAttributeOverrides? attrOverrides = null;

                // if the child element is not "html" (name is case-insensitive because the HTML spec says it is),
                // then use XML attribute overrides to de-serialize the child element into the type.
                if (!StringComparer.OrdinalIgnoreCase.Equals("html", xmlTextReader.LocalName))
                {
                    // Any root other than html is accepted by renaming the type's expected root to
                    // match it. An html root gets no override, so the type's own root mapping
                    // applies.
                    attrOverrides = new XmlAttributeOverrides();
                    var xmlAttrs = new XmlAttributes {
                        XmlRoot = new XmlRootAttribute {
                            ElementName = xmlTextReader.LocalName,
                            Namespace = xmlTextReader.NamespaceURI
                        }
                    };
                    attrOverrides.Add(typeof(T), xmlAttrs);
                }

                var serializerKey = GetSerializerKey<T>(xmlTextReader.LocalName);

                return (T)_xmlSerializers.GetOrAdd(serializerKey, (k) => new XmlSerializer(typeof(T), attrOverrides)).Deserialize(xmlTextReader);
            }
        }

        private static string GetSerializerKey<T>(string localName)
        {
            var key = typeof(T).FullName;

            // For SuccessfulOrFailedLogin we need a serializer that correctly serializes its
            // base-class types depending on the top-level element we're attempting to serialize into SuccessfulLogin
            // or FailedLogin objects.
            if (key == typeof(SuccessfulOrFailedLogin).FullName)
            {
                // For this type the key becomes SuccessfulLogin's or FailedLogin's full name when
                // the root is successful_login or error, so each of those roots gets its own
                // cached serializer. Other roots keep the type's own name.
                switch (localName)
                {
                    case "successful_login":
                        key = typeof(SuccessfulLogin).FullName!;
                        break;
                    case "error":
                        key = typeof(FailedLogin).FullName!;
                        break;
                }
            }
            return key;
        }

        internal static string TruncateStringAndPrependDisclaimer(this string input, int maxLength)
        {
            if (input != null && input.Length > maxLength)
            {
                const string prefixText = "<truncated>";
                const string suffixText = "...";
                // The result is exactly maxLength long. With maxLength 100 and a 150-character
                // input, 11 prefix characters, 86 kept characters and 3 dots make 100.
                int truncLength = (maxLength - prefixText.Length) - suffixText.Length;
                return prefixText + input.Substring(0, truncLength) + suffixText;
            }

            return input;
        }

        internal static string GetValueOrNullPlaceholder(this string input)
        {
            return input ?? "<null>";
        }

        public static bool IsEmptySeldavexResponse(this string xml)
        {
            // Null or whitespace input is not treated as an empty response.
            if (string.IsNullOrWhiteSpace(xml))
            {
                return false;
            }
            // Only spaces are removed before comparing, so "< empty />" matches but a tab or
            // newline inside does not.
            return xml.Replace(" ", "").Equals("<empty/>", StringComparison.OrdinalIgnoreCase);
        }

        private static readonly string[] _allUsersWord = {
            "Alle Benutzer", "All Users", "Todos los usuarios", "Tous les utilisateurs", "Tutti gli utenti",
            "すべてのユーザー", "모든 사용자", "Todos os usuários", "Alla användare",
            "ผู้ใช้ทั้งหมด", "所有用户", "所有使用者", "48307-表:Åłł Uséяs|"
        };

        private const string ALLUSERS = "All Users";
        internal static string LocalizeGroupName(this string input)
        {
            // Input exactly equal to any listed entry maps to "All Users"; anything else is
            // returned as is.
            if (!_allUsersWord.Contains(input))
            {
                return input;
            }

            return ALLUSERS;
        }
    }
}
