/*
 * Builds a read-only model of a worksheet's mark card from one or more pane XML elements, and
 * writes label and tooltip customizations back into those same panes. The Mark constructor takes
 * all the panes' encodings and works out a tooltip formatting field. It then reads the mark type
 * and creates only the attribute objects that this type uses. Text and Label share one formatted
 * text block, and Save writes that block and the tooltip into every pane. The remaining mark
 * attribute classes turn their encodings into lists of valid column references.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.TextStyles;
using Workbook=Seldavex.PowerTools.Workbook.Physical.Workbook;
using WorksheetLocalType=Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType;
using TableLocalType=Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType;
using PanesLocalType=Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType;
using PaneLocalType=Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType;
using EncodingsLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.EncodingsLocalType;
using CustomizedLabelLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.CustomizedLabelLocalType;
using CustomizedTooltipLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.CustomizedTooltipLocalType;

namespace Seldavex.PowerTools.Workbook {
    /// <summary>
    /// Aggregates the marks card of a worksheet across several panes, so each attribute collects
    /// encodings from all panes together.
    /// </summary>
    public sealed class Mark : IStyleFormatProviderGroup {
        /// <summary>
        /// Holds the panes that Save writes back into, so it must keep the same pane objects the
        /// constructor read from.
        /// </summary>
        private readonly IEnumerable<PaneLocalType> _ffsXmlSet;

        private readonly TextAlignment _labelTextAlignment;
        /// <summary>
        /// Shared by whichever of Text or Label exists; it stays null for Polygon marks, and Save
        /// then clears the panes' customized labels.
        /// </summary>
        private readonly FormattedTextBlock _markTextBlock;

        internal Mark(IEnumerable<PaneLocalType> ffsXmlSet, Worksheet worksheet) {
            Guard.AgainstNull(worksheet, nameof(worksheet));
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            // The array makes every later query (encodings, the first pane's marks, the Save
            // loops) see the same pane objects, instead of running a lazy source again.
            _ffsXmlSet = ffsXmlSet.ToArray();

            _labelTextAlignment = new TextAlignment(StyleRuleElement.Cell);

            // These queries are lazy, so each attribute below enumerates the panes' encodings
            // again when it is built.
            var encodings = _ffsXmlSet.SelectMany(p => p.Encodings);
            var textValues = encodings.SelectMany(p => p.Text);

            WorksheetField tooltipFormattingSourceField = null;

            // find the field, if any, that has formatting that should
            // apply to the tooltip: this is the tableau-documented 'default'
            // numeric formatting that applies to textual tooltips, too.
            if (!textValues.IsNullOrEmpty()) {
                //first, see if we have exactly one concept to use: i.e.
                //Text/Tooltip is exactly one concept across all panes: otherwise, we have to give up
                //and there will be no tooltip formatting defined (no way I can tell to figure which concept has
                //formatting that actually applies).
                var concepts = textValues.SelectMany(t => t.Column.NonEmptyAttributeValues())
                    .Distinct()
                    .ToImmutableArray();
                // For example, two panes whose text encodings name the same column reduce to one
                // distinct concept, and that field is used; two different columns leave the field
                // null for the resolvers.
                if (concepts.Length == 1) {
                    tooltipFormattingSourceField = worksheet.Fields[new ColumnReferenceString(concepts[0])];
                }
            }

            var labelXmlSet = _ffsXmlSet.SelectMany(p => p.CustomizedLabel);
            var tooltipXmlSet = _ffsXmlSet.SelectMany(p => p.CustomizedTooltip);
            var tooltipValues = encodings.SelectMany(e => e.Tooltip);

            Tooltip = new MarkTooltip(tooltipXmlSet, new TooltipDefaultTextStyleResolver(worksheet), tooltipValues, worksheet);

            // Only the first pane decides the mark type, and within it the last mark element; a
            // class value that does not parse falls back to default(MarkType) through
            // GetValueOrDefault.
            var markXmlSet = _ffsXmlSet.First().Mark;
            var lastMark = markXmlSet.IsNullOrEmpty() ? null : markXmlSet.Last();
            Type = lastMark != null
                ? lastMark.Class.DefaultParsableValue<MarkType>().GetValueOrDefault()
                : MarkType.Automatic;

            // Text marks expose Text and no Label, other non-polygon marks expose Label and no
            // Text, and polygons expose neither.
            if (Type == MarkType.Text) {
                Label = null;
                //initialize mark-specific text/label style resolver
                var textStyleResolver = new MarkTextStyleResolver(worksheet, tooltipFormattingSourceField, this);
                // With no customized label XML the block starts without formatted text; otherwise
                // the formatted text of every pane's customized labels is concatenated into one
                // block.
                _markTextBlock = labelXmlSet.IsNullOrEmpty()
                    ? new FormattedTextBlock(textStyleResolver, worksheet)
                    : new FormattedTextBlock(labelXmlSet.SelectMany(xl => xl.FormattedText), textStyleResolver, worksheet);

                //initialize mark-specific text property
                Text = new MarkText(_markTextBlock, _labelTextAlignment, textValues);
            }
            else if (Type != MarkType.Polygon) {
                //initialize mark-specific text/label style resolver
                var labelStyleResolver = new MarkLabelStyleResolver(worksheet, tooltipFormattingSourceField, this);
                _markTextBlock = labelXmlSet.IsNullOrEmpty()
                    ? new FormattedTextBlock(labelStyleResolver, worksheet)
                    : new FormattedTextBlock(labelXmlSet.SelectMany(xl => xl.FormattedText), labelStyleResolver, worksheet);

                //initialize mark-specific label property
                Label = new MarkLabel(_markTextBlock, _labelTextAlignment, textValues);
                Text = null;
            }
            else {
                Label = null;
                Text = null;
            }

            // Color and Detail exist for every mark type, while the attributes after them depend
            // on Type.
            Color = new MarkColor(encodings.SelectMany(e => e.Color));
            Detail = new MarkDetail(encodings.SelectMany(e => e.Lod));
            // Size is omitted for Polygon and Area, Angle exists only for Pie, Shape only for
            // Shape, and Path only for Line or Polygon.
            Size = (Type == MarkType.Polygon || Type == MarkType.Area)
                ? null
                : new MarkSize(encodings.SelectMany(e => e.Size));
            Angle = Type == MarkType.Pie
                ? new MarkAngle(encodings.SelectMany(e => e.WedgeSize))
                : null;
            Shape = Type == MarkType.Shape
                ? new MarkShape(encodings.SelectMany(e => e.Shape))
                : null;
            Path = Type == MarkType.Line || Type == MarkType.Polygon
                ? new MarkPath(encodings.SelectMany(e => e.Path))
                : null;
        }

        public MarkType Type { get; }

        public MarkTooltip Tooltip { get; }
        public MarkLabel Label { get; }
        public MarkText Text { get; }
        public MarkColor Color { get; }
        public MarkSize Size { get; }
        public MarkDetail Detail { get; }
        public MarkAngle Angle { get; }
        public MarkPath Path { get; }
        public MarkShape Shape { get; }

        /// <summary>
        /// Writes changes back into the pane XML objects, so the panes receive the current label
        /// and tooltip state only after this call.
        /// </summary>
        internal void Save()
        {
            // Labels are rewritten when a pane already has a customized label, when there is no
            // text block (which clears them), or when the block has content; an empty block with
            // no existing labels leaves the panes as they are.
            if (_ffsXmlSet.Any(p => p.CustomizedLabel.Any()) || _markTextBlock == null || !_markTextBlock.IsEmpty) {
                foreach (var xmlPane in _ffsXmlSet) {
                    if (_markTextBlock != null) {
                        var xmlLabel = new CustomizedLabelLocalType();
                        // Every pane gets its own new label element, each filled by a separate
                        // call to the shared block's Save.
                        xmlLabel.FormattedText = new[] {_markTextBlock.Save()};
                        xmlPane.CustomizedLabel = new[] {xmlLabel};
                    } else {
                        xmlPane.CustomizedLabel = null;
                    }
                }
            }
            // Tooltips follow the same rule as labels: they are replaced when any pane already has
            // a customized tooltip or when the tooltip is not empty.
            if (_ffsXmlSet.Any(p => p.CustomizedTooltip.Any()) || Tooltip == null || !Tooltip.IsEmpty) {
                foreach (var xmlPane in _ffsXmlSet) {
                    if (Tooltip == null) {
                        xmlPane.CustomizedTooltip = null;
                    } else {
                        xmlPane.CustomizedTooltip = new[] { Tooltip.Save() };                        
                    }
                }
            }
        }

        /// <summary>
        /// Returns the label alignment provider first, then the providers of the Label and Shape
        /// groups, skipping any that are null; a Text mark therefore contributes the alignment and,
        /// if it is a Shape mark, nothing more.
        /// </summary>
        public IEnumerable<StyleFormatProvider> GetStyleFormatProviders() {
            var localFormatters = new StyleFormatProvider[] {_labelTextAlignment};
            var localGroups = new IStyleFormatProviderGroup[] { Label, Shape };
            return localFormatters.Where(x => x != null)
                .Concat(localGroups.Where(x => x != null)
                    .SelectMany(x => x.GetStyleFormatProviders()));
        }
    }

    /// <summary>
    /// Lists the columns encoded as pie wedge size; Mark creates this only for Pie marks.
    /// </summary>
    public sealed class MarkAngle : IMarkAttribute {
        internal MarkAngle(IEnumerable<PaneSpecificationMarkEncoding> encodings) {
            if (!encodings.IsNullOrEmpty()) {
                // Each encoding's column value becomes a reference, and references that are not
                // valid are dropped, so the list can be shorter than the encodings.
                EncodedColumnReferences =
                    new ReadOnlyInternalMutableCollection<ColumnReferenceString>(encodings.Select(x =>
                        new ColumnReferenceString(x.Column.DefaultNonEmptyValue())).Where(x => x.IsValid).ToList());
            }
            else {
                // Null or empty input gives an empty collection instead of null, so callers can
                // always enumerate it.
                EncodedColumnReferences = new ReadOnlyInternalMutableCollection<ColumnReferenceString>();
            }
        }
        
        public IList<ColumnReferenceString> EncodedColumnReferences { get; }
    } 
    
    /// <summary>
    /// Lists the columns encoded as color; encodings become references the same way as for the
    /// angle, dropping invalid ones.
    /// </summary>
    public sealed class MarkColor : IMarkAttribute {
        internal MarkColor(IEnumerable<PaneSpecificationMarkEncoding> encodings) {
            if (!encodings.IsNullOrEmpty()) {
                EncodedColumnReferences =
                    new ReadOnlyInternalMutableCollection<ColumnReferenceString>(encodings.Select(x =>
                        new ColumnReferenceString(x.Column.DefaultNonEmptyValue())).Where(x => x.IsValid).ToList());
            }
            else {
                // Null or empty input gives an empty collection instead of null, so callers can
                // always enumerate it.
                EncodedColumnReferences = new ReadOnlyInternalMutableCollection<ColumnReferenceString>();
            }
        }

        public IList<ColumnReferenceString> EncodedColumnReferences { get; }
    }
    
    /// <summary>
    /// Lists the columns placed on detail (the panes' level-of-detail encodings), keeping only
    /// valid references.
    /// </summary>
    public sealed class MarkDetail : IMarkAttribute {
        internal MarkDetail(IEnumerable<PaneSpecificationMarkEncoding> encodings) {
            if (!encodings.IsNullOrEmpty()) {
                EncodedColumnReferences =
                    new ReadOnlyInternalMutableCollection<ColumnReferenceString>(encodings.Select(x =>
                        new ColumnReferenceString(x.Column.DefaultNonEmptyValue())).Where(x => x.IsValid).ToList());
            }
            else {
                // Null or empty input gives an empty collection instead of null, so callers can
                // always enumerate it.
                EncodedColumnReferences = new ReadOnlyInternalMutableCollection<ColumnReferenceString>();
            }
        }

        public IList<ColumnReferenceString> EncodedColumnReferences { get; }
    }
}
