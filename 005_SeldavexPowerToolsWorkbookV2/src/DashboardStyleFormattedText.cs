/*
 * Reads and writes a dashboard zone's formatted text, which is stored in the stylesheet style
 * rules of the zone's worksheet rather than on the zone itself. Matching format entries sit under
 * rules whose element name comes from StyleElement, and their Field holds the zone's first
 * non-empty Param. GetExisting reads the formatted text of those entries. SetExisting with null
 * deletes them, and deletes any rule left empty. Otherwise it updates a matching entry, or adds a
 * new entry to the style rules of every style, creating missing table and style containers first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal abstract class DashboardStyleFormattedText<TZone>
        : FormattedText
        where TZone : class, IWorksheetReferenceDashboardZone
    {
        /// <summary>
        /// When set, this replaces the base default with one run holding the delegate's result, or
        /// an empty string if that result is null.
        /// </summary>
        private readonly Func<string> _implicitDefaultText;

        /// <summary>
        /// StyleElement is read while the base constructor runs, so an override must not depend on
        /// state assigned in a derived constructor body.
        /// </summary>
        private readonly string _styleElementName;

        public DashboardStyleFormattedText(
            IFormattedTextStringRenderer renderer,
            TZone zone,
            Func<string> implicitDefaultText = null)
            : base(renderer)
        {
            this.Zone = zone.AgainstNull("zone");
            _implicitDefaultText = implicitDefaultText;
            _styleElementName = this.StyleElement.GetSeldavexValue();
        }

        protected abstract StyleRuleElement StyleElement { get; }

        protected abstract StyleRuleFormatAttr StyleAttribute { get; }

        protected TZone Zone { get; }

        protected override Physical.FormattedText GetImplicitDefault()
        {
            return _implicitDefaultText is not null
                ? new Physical.FormattedText
                {
                    Run = { new Physical.FormattedText.RunLocalType { TypedValue = _implicitDefaultText.Invoke() ?? string.Empty } },
                }
                : base.GetImplicitDefault();
        }

        /// <summary>
        /// This is the key that ties format entries to this zone: a format belongs to the zone when
        /// its Field contains this value.
        /// </summary>
        private string RawParam => this.Zone.Raw.Select(r => r.Param.DefaultNonEmptyValue()).FirstNonEmptyOrDefault();

        protected override IEnumerable<Physical.FormattedText> GetExisting() =>
            this.GetFormats()
                .SelectMany(f => f.FormattedText);

        private IEnumerable<StylesheetStyle.StyleRuleLocalType.FormatLocalType> GetFormats() =>
            this.GetStyleRules()
                .SelectMany(s => s.Format)
                .Where(f => f.Field.ContainsValue(this.RawParam));

        private IEnumerable<StylesheetStyle.StyleRuleLocalType> GetStyleRules() =>
            this.GetStyles(false)
                .SelectMany(s => s.FindRulesByElement(_styleElementName));

        /// <summary>
        /// Throws when the zone's worksheet or its raw worksheets cannot be found. Only a true
        /// createIfMissing adds a table to a worksheet that has none, and a style to a table that
        /// has none.
        /// </summary>
        private IEnumerable<StylesheetStyle> GetStyles(bool createIfMissing)
        {
            var worksheets = this.Zone.GetWorksheet()?.RawWorksheets;
            if (worksheets.IsNullOrEmpty())
            {
                throw new InvalidOperationException("Raw worksheet is null. Unable to locate worksheet element that this dashboard filter zone is associated with. Worksheet name: " + this.Zone.WorksheetName.GetToStringOrNullDebugText());
            }

            var styles = worksheets.SelectMany(w => w.Table)
                .SelectMany(t => t.Style);

            // ReSharper disable once InvertIf
            if (styles.IsNullOrEmpty() && createIfMissing)
            {
                foreach (var w in worksheets)
                {
                    if (w.Table.IsNullOrEmpty())
                    {
                        w.Table = new[] { new Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType() };
                    }

                    foreach (var t in w.Table)
                    {
                        if (t.Style.IsNullOrEmpty())
                        {
                            t.Style = new[] { new StylesheetStyle() };
                        }
                    }
                }

                // The query is rebuilt here so that it covers the tables and styles just created.
                styles = worksheets.SelectMany(w => w.Table)
                    .SelectMany(t => t.Style);
            }

            return styles ?? Enumerable.Empty<StylesheetStyle>();
        }

        protected override void SetExisting(Physical.FormattedText ft)
        {
            // remove existing format elements
            if (ft is null)
            {
                // A null value removes this zone's formats for this element, leaving formats that
                // belong to other zones sharing the worksheet.
                this.RemoveStyleRules();
                return;
            }

            // update existing formats
            var existingFormats = this.GetFormats();
            // existingFormats is lazy and is evaluated again by the loop below.
            if (!existingFormats.IsNullOrEmpty())
            {
                foreach (var format in existingFormats)
                {
                    // The stored formatted text is a clone, so later edits to ft do not reach the
                    // workbook.
                    format.FormattedText = new Physical.FormattedText[] { (Physical.FormattedText)ft.Clone() };
                    // Value keeps the plain string content alongside the rich runs.
                    format.Value.SetAllOrCreateSingle(FormattedText.GetStringContent(ft));
                    return;
                }
            }

            // otherwise add the style elements
            var format1 = new StylesheetStyle.StyleRuleLocalType.FormatLocalType();
            format1.Attr.SetSingleValue(
                this.StyleAttribute.GetSeldavexValue());
            format1.Value.SetSingleValue(FormattedText.GetStringContent(ft));
            format1.FormattedText = new Physical.FormattedText[] { (Physical.FormattedText)ft.Clone() };
            // Setting Field to RawParam lets GetFormats and RemoveStyleRules find this entry
            // again.
            format1.Field.SetSingleValue(this.RawParam);

            // ensure worksheet and table style parent
            foreach (var style in this.GetStyles(true))
            {
                var styleRules = style.FindRulesByElement(_styleElementName);
                if (styleRules.IsNullOrEmpty())
                {
                    var styleRule = new StylesheetStyle.StyleRuleLocalType();
                    styleRule.Element.SetSingleValue(_styleElementName);
                    // Each style receives its own clone, so no two rules share one format
                    // instance.
                    styleRule.Format = new[] { (StylesheetStyle.StyleRuleLocalType.FormatLocalType)format1.Clone() };
                    style.StyleRule.Add(styleRule);
                }
                else
                {
                    foreach (var styleRule in styleRules)
                    {
                        styleRule.Format.Add((StylesheetStyle.StyleRuleLocalType.FormatLocalType)format1.Clone());
                    }
                }
            }
        }

        private void RemoveStyleRules()
        {
            foreach (var style in this.GetStyles(false))
            {
                // Both loops enumerate array snapshots because they remove items from the
                // collections they walk.
                foreach (var styleRule in style.FindRulesByElement(_styleElementName).ToArray())
                {
                    foreach (var format in styleRule.Format.Where(f => f.Field.ContainsValue(this.RawParam)).ToArray())
                    {
                        styleRule.Format.Remove(format);
                    }

                    // A rule left with no formats of any zone is removed entirely, while rules
                    // still holding other zones' formats are kept.
                    if (styleRule.Format.IsNullOrEmpty())
                    {
                        style.RemoveStyleRule(styleRule);
                    }
                }
            }
        }
    }
}
