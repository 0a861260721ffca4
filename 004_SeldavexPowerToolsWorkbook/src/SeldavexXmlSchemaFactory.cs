/*
 * Loads compiled XML schema sets for each product version from schemas embedded in the assembly,
 * and caches them. GetXmlSchemaSet returns null for versions below the minimum. For other versions
 * it builds the set through GetXmlSchemaSetForVersion and serves later calls from the concurrent
 * cache.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Xml.Schema;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    internal static class SeldavexXmlSchemaFactory
    {
        private static readonly ConcurrentDictionary<TableauProductVersion, XmlSchemaSet> _xmlSchemaSetCache
            = new ConcurrentDictionary<TableauProductVersion, XmlSchemaSet>();

        public static bool IsSupportedProductVersion(TableauProductVersion productVersion)
        {
            return productVersion >= SeldavexProductVersionHelper.Minimum;
        }

        public static XmlSchemaSet GetXmlSchemaSet(TableauProductVersion productVersion)
        {
            // Unsupported versions are never cached, so each such call returns null again. If two
            // threads miss at the same time, AddOrUpdate may build the set twice; the last stored
            // set is the one later reads return.
            if (!_xmlSchemaSetCache.ContainsKey(productVersion))
            {
                if (IsSupportedProductVersion(productVersion))
                {
                    _xmlSchemaSetCache.AddOrUpdate(
                        productVersion,
                        key => GetXmlSchemaSetForVersion(productVersion),
                        (key, value) => GetXmlSchemaSetForVersion(productVersion));
                }
                else
                {
                    return null;
                }
            }

            return _xmlSchemaSetCache[productVersion];
        }

        private static XmlSchemaSet GetXmlSchemaSetForVersion(TableauProductVersion productVersion)
        {
            var schemaSet = new XmlSchemaSet();

            var schemaPrefixes = new[] { "twb", "user", "xml" };

            var productVersionString = SeldavexProductVersionHelper.GetProductVersionString(productVersion);

            foreach (var schema in schemaPrefixes)
            {
                // Prefixes each dotted version part with an underscore. For example, a version
                // string '1.2' becomes '_1._2', giving the resource
                // 'Seldavex.PowerTools.Workbook.Physical.Schemas._1._2.twb.1.2.xsd' for the 'twb'
                // prefix.
                string mixedCasedSchema = string.Join(".", productVersionString.Split(".").Select(v => "_" + v));

                var resourceId = $"Seldavex.PowerTools.Workbook.Physical.Schemas.{mixedCasedSchema}.{schema}.{SeldavexProductVersionHelper.GetProductVersionString(productVersion)}.xsd";

                using (var schemaStream = typeof(SeldavexXmlSchemaFactory).Assembly.GetManifestResourceStream(resourceId))
                {
                    var xmlSchema = XmlSchema.Read(schemaStream, null);
                    schemaSet.Add(xmlSchema);
                }
            }

            // Compiled only after all three schemas are added, so references between them resolve.
            schemaSet.Compile();

            return schemaSet;
        }
    }
}
