using System;
using System.Linq;
using global::Xml.Schema.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Versioning;
using System.Runtime.Caching;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// Navigation helpers that locate the owning Workbook of any typed element; an element detached
    /// from a workbook yields null rather than throwing, except in MustFindParentWorkbook.
    /// </summary>
    internal static class XTypedElementExtensions
    {
        /// <summary>
        /// Returns the nearest ancestor of type T, or null when the element has no such ancestor.
        /// </summary>
        public static T FindParent<T>(this XTypedElement el)
            where T : XTypedElement
        {
            return el.Ancestors<T>().FirstOrDefault();
        }

        /// <summary>
        /// A detached element is assumed to be in the latest format; otherwise the highest of the
        /// workbook's reported versions wins.
        /// </summary>
        public static TableauDocumentVersion GuessSeldavexDocumentVersion(this XTypedElement el)
        {
            Workbook wb = el.FindParentWorkbook();
            return (wb != null ?
                wb.GetTableauDocumentVersions().Max() : TableauDocumentVersionHelper.Latest);
        }

        public static Workbook FindParentWorkbook(this XTypedElement el)
        {
            return el.FindParent<Workbook>();
        }

        /// <summary>
        /// Use where a workbook is required; throws InvalidOperationException instead of returning
        /// null.
        /// </summary>
        public static Workbook MustFindParentWorkbook(this XTypedElement el)
        {
            Workbook wb = el.FindParentWorkbook();
            if (wb == null)
            {
                throw new InvalidOperationException("Cannot find parent workbook object.");
            }
            return wb;
        }

        /// <summary>
        /// Returns null for an element outside a workbook, so callers must handle a missing cache.
        /// </summary>
        public static ObjectCache GetCache(this XTypedElement el)
        {
            Workbook wb = el.FindParentWorkbook();
            return wb == null ? null : wb.Cache;
        }

        /// <summary>
        /// Returns the SeldavexBuildVersion.Value of the current Seldavex Document. In order to get the 
        /// value, we first look in the document for the build version. First, we search the source-build 
        /// attribute for any value, if none is found there we search the entire seldavex document for the 
        /// build in any comments. If neither have a valid build version, then we return the last value
        /// read from the source-build attribute, or null.
        /// </summary>
        internal static string? GetBuildVersion<T>(this T el)
            where T : ISeldavexFileRootElement
        {
            // Keeps the last parsed source-build value so it can be returned as the fallback even
            // if it failed validation.
            string? val = null;
            if (el is Workbook workbook && workbook.SourceBuild != null)
            {
                foreach (string s in workbook.SourceBuild.NonEmptyAttributeValues())
                {
                    // Only the first value that parses, validates and maps to a known product
                    // version is accepted; later values are not tried after that.
                    val = TableauBuildVersionParser.FromSourceBuildVersionString(s);
                    if (val != null && TableauBuildVersionParser.IsValid(val) &&
                        SeldavexProductVersionHelper.FromBuildVersion(val) != TableauProductVersion.Unknown)
                    {
                        return val;
                    }
                }
            }

            // check the original file for the build number, as a comment within our root el
            if (el.Untyped?.Document != null)
            {
                // we could just call Elements, but we want to make sure to get any text that
                // is not a valid element, for example if it is preceeding the top root element.
                XComment? xComment =
                    el.Untyped.Document.Nodes().OfType<XComment>().Union(el.Untyped.Nodes().OfType<XComment>())
                        .FirstOrDefault(x => x.Value.Trim().StartsWith("build ", StringComparison.Ordinal));
                // Only the first comment starting with "build " is examined; if it is not valid,
                // no other comment is tried.
                if (xComment != null)
                {
                    // Strips the "build " prefix, so a comment " build 1234 " yields "1234" after
                    // trimming.
                    string buildVersion = xComment.Value.Trim().Substring("build ".Length);
                    if (TableauBuildVersionParser.IsValid(buildVersion) &&
                        SeldavexProductVersionHelper.FromBuildVersion(buildVersion) != TableauProductVersion.Unknown)
                    {
                        return buildVersion;
                    }
                }
            }
            // May be an unvalidated value from the source-build attribute, or null when the
            // attribute had none.
            return val;
        }
    }
}
