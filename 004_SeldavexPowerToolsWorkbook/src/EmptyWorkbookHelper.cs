/*
 * Loads the blank workbook XML for a product version from a resource embedded in this assembly and
 * returns it as a string. The resource name is built from the version string with a .twb
 * extension. ForVersion simply forwards the ProductVersion of a file version. A version with no
 * matching resource raises ArgumentException.
 */
using System;
using System.IO;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    internal static class EmptyWorkbookHelper
    {
        public static string ForVersion(ITableauFileVersion version)
        {
            return ForProductVersion(version.ProductVersion);
        }

        public static string ForProductVersion(TableauProductVersion version)
        {
            string resourceName = "Seldavex.PowerTools.Workbook.EmptyWorkbooks." + version.GetProductVersionString() + ".twb";

            using (Stream resourceStream = typeof(EmptyWorkbookHelper).Assembly.GetManifestResourceStream(resourceName))
            {
                if (resourceStream == null)
                {
                    throw new ArgumentException(
                        string.Format(
                            "Cannot create an empty workbook for {0}.{1}.",
                            nameof(TableauProductVersion),
                            version));
                }

                using (var streamReader = new StreamReader(resourceStream))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }
    }
}
