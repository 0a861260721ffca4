/*
 * Turns any object into XML text through XmlSerializer, or into a dictionary of its property
 * values.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Extensions
{
    internal static class ObjectExtensions
    {
        public static string ToXml(this object obj)
        {
            // Mapping the empty prefix to the empty namespace stops xmlns:xsi and xmlns:xsd being
            // added. With the declaration omitted, the output starts at the root element. A null
            // obj throws at GetType.
            var namespaces = new XmlSerializerNamespaces(new[] { new XmlQualifiedName("", "") });
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Encoding = Encoding.UTF8
            };

            var serializer = new XmlSerializer(obj.GetType());
            using (var strWriter = new StringWriter())
            using (var writer = XmlWriter.Create(strWriter, settings))
            {
                serializer.Serialize(writer, obj, namespaces);
                return strWriter.ToString();
            }
        }

        public static IDictionary<string, object> ToDictionary(this object obj)
        {
            if (obj == null) throw new ArgumentNullException(nameof(obj));

            // Keys ignore case, so two properties differing only in case make Add throw
            // ArgumentException. new { Id = 1 } gives "Id" mapped to 1.
            var dictionary = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(obj))
            {
                var name = descriptor.Name;
                var value = descriptor.GetValue(obj);
                dictionary.Add(name, value);
            }

            return dictionary;
        }
    }
}
