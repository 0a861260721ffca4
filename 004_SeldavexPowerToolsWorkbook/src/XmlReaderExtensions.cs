/*
 * Reads just far enough into a workbook or data source XML stream to learn its build version, file
 * version and locale, without loading the whole document. Two build candidates are collected: one
 * from a comment starting with build and one from the source-build attribute of the named element.
 * The better of the two is chosen at the end.
 */
using System;
using System.Xml;
using System.Linq;
using Seldavex.PowerTools.Versioning;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook
{
    internal static class XmlReaderExtensions
    {
        internal static FileVersionInfo ParseWorkbookVersionInfo(this XmlReader reader) => ParseVersionInfo(reader, "workbook");
        internal static FileVersionInfo ParseDataSourceVersionInfo(this XmlReader reader) => ParseVersionInfo(reader, "datasource");

        /// <summary>
        /// Parses and returns version information from Table file XML stream.
        /// Note: data source info is nested in workbook XML. 
        /// </summary>
        /// <param name="reader">A file stream for Tableau file XML.</param>
        /// <param name="elementName">Local name of XML root element: workbook or datasource.</param>
        private static FileVersionInfo ParseVersionInfo(this XmlReader reader, string elementName)
        {
            Guard.AgainstNull(reader, nameof(reader));
            Guard.AgainstNullEmptyOrWhiteSpace(elementName, nameof(elementName));

            var currVersion = default((string BuildVersion, TableauProductVersion Version));
            var otherVersion = default((string BuildVersion, TableauProductVersion Version));

            bool foundVersion = false;

            string fileVersion = null;
            string locale = null;

            while (reader.Read())
            {
                // A later build comment replaces an earlier one. The prefix test is
                // case-sensitive, while the prefix removal is not.
                if (reader.NodeType == XmlNodeType.Comment && reader.HasValue && reader.Value.TrimStart().StartsWith("build ", StringComparison.Ordinal))
                {
                    var buildVersion = reader.Value.Trim().TrimPrefix("build ", StringComparison.OrdinalIgnoreCase);

                    otherVersion = (buildVersion, SeldavexProductVersionHelper.FromBuildVersion(buildVersion));
                    if (otherVersion.Version != TableauProductVersion.Unknown)
                    {
                        foundVersion = true;
                    }
                }

                // All attributes of the matching element are read. A break inside this loop only
                // leaves the attribute loop; the same check at the bottom of the outer loop then
                // stops reading.
                if (reader.NodeType == XmlNodeType.Element && reader.MatchFeatureFlagLocalName(elementName))
                {
                    while (reader.MoveToNextAttribute())
                    {
                        if (reader.MatchFeatureFlagLocalName("version"))
                        {
                            fileVersion = reader.Value;
                        }
                        else if (reader.MatchFeatureFlagLocalName("source-build"))
                        {
                            var buildVersion = reader.Value;

                            // The stored build string is the parser's reading of the attribute,
                            // while the product version comes from the raw attribute value.
                            currVersion = (TableauBuildVersionParser.FromSourceBuildVersionString(buildVersion), SeldavexProductVersionHelper.FromBuildVersion(buildVersion));
                            if (currVersion.Version != TableauProductVersion.Unknown)
                            {
                                foundVersion = true;
                            }                      
                        }
                        else if (reader.MatchFeatureFlagLocalName("locale"))
                        {
                            if (reader.Value != null) 
                                locale = reader.Value;
                        }

                        if (foundVersion && fileVersion != null && locale != null)
                            break;
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.MatchFeatureFlagLocalName(elementName))
                {
                    // Reaching the element's end tag stops the scan even if some values are still
                    // missing. A self-closing element produces no end tag node, so in that case
                    // reading continues through the rest of the stream.
                    break;
                }

                // Stops as soon as a known version, the file version and the locale have all been
                // seen.
                if (foundVersion && fileVersion != null && locale != null)
                    break;
            }

            // Candidates with a valid build string sort first, then those with a known product
            // version. The sort is stable, so on a tie, including when both are empty, the
            // source-build candidate wins.
            var safeVersion = new[]
                {
                    currVersion,
                    otherVersion
                }
                .OrderByDescending(v => TableauBuildVersionParser.IsValid(v.BuildVersion))
                .ThenByDescending(v => v.Version != TableauProductVersion.Unknown)
                .FirstOrDefault();

            // The fallback applies only when the chosen candidate has no build string; the value
            // from source-build may also be null.
            return new FileVersionInfo(safeVersion.BuildVersion ?? currVersion.BuildVersion, fileVersion, locale);
        }
    }
}
