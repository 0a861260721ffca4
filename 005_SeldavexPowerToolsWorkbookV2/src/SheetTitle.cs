/*
 * Reads and writes a sheet's title as formatted text stored under
 * layout-options/title/formatted-text in each feature-flagged variant of the sheet element.
 * Reading yields every formatted-text found along that path. Writing creates any missing
 * layout-options or title elements, then replaces the text under every title. When nothing is
 * stored, the base class gets a one-run default holding a sheet-name placeholder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class SheetTitle<T> : FormattedText
        where T : XTypedElement
    {
        private readonly IEnumerable<T> _sheetFfsXmlSet;
        /// <summary>
        /// The element names have an empty namespace, so they match only unqualified elements.
        /// </summary>
        private static readonly XName LAYOUT_OPTIONS_EL = XName.Get("layout-options", "");
        private static readonly XName TITLE_EL = XName.Get("title", "");
        private static readonly XName FORMATTED_TEXT_EL = XName.Get("formatted-text", "");

        public SheetTitle(IEnumerable<T> sheetFfsXmlSet, IFormattedTextStringRenderer renderer)
            : base(renderer)
        {
            _sheetFfsXmlSet = sheetFfsXmlSet;
        }

        /// <summary>
        /// Walks the tree lazily, one level per nested loop; a null set at any level skips that
        /// branch, and the results keep document order across all variants.
        /// </summary>
        protected override IEnumerable<Physical.FormattedText> GetExisting()
        {
            foreach (var xws in _sheetFfsXmlSet)
            {
                var xLayoutOptionsFfSet = xws.Untyped.GetFeatureFlaggedElements(LAYOUT_OPTIONS_EL);
                if (xLayoutOptionsFfSet != null)
                {
                    foreach (var xLayoutOptions in xLayoutOptionsFfSet)
                    {
                        var xTitleFfSet = xLayoutOptions.GetFeatureFlaggedElements(TITLE_EL);
                        if (xTitleFfSet != null)
                        {
                            foreach (var xTitle in xTitleFfSet)
                            {
                                var xFormattedTextFfSet = xTitle.GetFeatureFlaggedElements(FORMATTED_TEXT_EL);
                                if (xFormattedTextFfSet != null)
                                {
                                    foreach (var xFormattedText in xFormattedTextFfSet)
                                    {
                                        yield return (Physical.FormattedText)xFormattedText;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override Physical.FormattedText GetImplicitDefault()
        {
            return new Physical.FormattedText
            {
                Run =
                                {
                                    new Physical.FormattedText.RunLocalType {TypedValue = "<Sheet Name>"}
                                }
            };
        }

        /// <summary>
        /// Every variant of the sheet receives the title; a missing layout-options or title element
        /// is created and then used as the only one at that level.
        /// </summary>
        protected override void SetExisting(Physical.FormattedText newText)
        {
            foreach (var xws in _sheetFfsXmlSet)
            {
                var xLayoutOptionsFfsSet = xws.Untyped.GetFeatureFlaggedElements(LAYOUT_OPTIONS_EL);
                if (xLayoutOptionsFfsSet.IsNullOrEmpty())
                {
                    var xLayoutOptions = new XElement(LAYOUT_OPTIONS_EL);
                    xws.Untyped.Add(xLayoutOptions);
                    xLayoutOptionsFfsSet = new[] { xLayoutOptions };
                }

                foreach (var xLayoutOptionsFfs in xLayoutOptionsFfsSet)
                {
                    var xTitleFfsSet = xLayoutOptionsFfs.GetFeatureFlaggedElements(TITLE_EL);
                    if (xTitleFfsSet.IsNullOrEmpty())
                    {
                        var xTitle = new XElement(TITLE_EL);
                        xLayoutOptionsFfs.Add(xTitle);
                        xTitleFfsSet = new[] { xTitle };
                    }

                    foreach (var xTitleFfs in xTitleFfsSet)
                    {
                        // ToArray takes a snapshot before removal, because removing nodes while a
                        // lazy LINQ to XML query is still being enumerated can skip elements.
                        var xFormattedTextFfsSet = xTitleFfs.GetFeatureFlaggedElements(FORMATTED_TEXT_EL).ToArray();
                        if (xFormattedTextFfsSet != null)
                        {
                            foreach (var xFormattedTextFfs in xFormattedTextFfsSet)
                            {
                                xFormattedTextFfs.Remove();
                            }
                        }

                        // A null newText leaves each title empty, which clears the title;
                        // otherwise each title gets its own clone rather than sharing one element.
                        if (newText != null)
                        {
                            xTitleFfs.Add(newText.Clone().Untyped);
                        }
                    }
                }
            }
        }
    }
}
