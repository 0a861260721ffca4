using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using TableauWorksheet = Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// the class containing all of the formatting descriptions for a worksheet
    /// </summary>
    public sealed class WorksheetFormatting : IStyleFormatProviderGroup
    {
        /// <summary>
        /// Extra groups passed in by the caller; their providers are appended after the worksheet's
        /// own groups, in the order given.
        /// </summary>
        private readonly IStyleFormatProviderGroup[] _otherStyles;
        
        /// <summary>
        /// Snapshot of the worksheet XML set, taken once at construction so later loads and saves
        /// see the same elements.
        /// </summary>
        private IEnumerable<TableauWorksheet> _ffsXmlSet;

        /// <summary>
        /// Both arguments must be non-null; an empty otherStyles array is allowed and adds no
        /// providers.
        /// </summary>
        internal WorksheetFormatting(Worksheet worksheet, params IStyleFormatProviderGroup[] otherStyles)
        {
            Guard.AgainstNull(worksheet, nameof(worksheet));
            Guard.AgainstNull(otherStyles, nameof(otherStyles));
            this._otherStyles = otherStyles;
            
            Annotations = new AnnotationFormatting();
            Sheet = new SheetFormatting();
            Rows = new RowFormatting();
            Columns = new ColumnFormatting();
            FieldLabels = new FieldLabelFormatting();
            Legends = new LegendFormatting();
            QuickFilters = new QuickFilterFormatting();
            Caption = new CaptionFormatting();
            Parameters = new ParameterFormatting();
            Highlighters = new HighlighterFormatting();
            
            // ToArray fixes the set now, so a lazy source is not re-enumerated on each Load or
            // Save.
            _ffsXmlSet = ((IFfsXmlWrapper<TableauWorksheet>)worksheet).FfsXmlSet.ToArray();
        }

        /// <summary>
        /// the formatting of parameters controls
        /// </summary>
        public ParameterFormatting Parameters { get; }

        /// <summary>
        /// the formatting of a the sheet (how it is rendered, not the pane inside)
        /// </summary>
        public SheetFormatting Sheet { get; }

        /// <summary>
        /// the rows lines and spearators added to the pane of a worksheet
        /// </summary>
        public RowFormatting Rows { get; }

        /// <summary>
        /// the columns lines and seperators added to the pane of a worksheet
        /// </summary>
        public ColumnFormatting Columns { get; }

        /// <summary>
        /// the annotations for the worksheet
        /// </summary>
        public AnnotationFormatting Annotations { get;  }

        /// <summary>
        /// the formatting of field labels
        /// </summary>
        public FieldLabelFormatting FieldLabels { get; }

        /// <summary>
        /// the legends on the worksheet
        /// </summary>
        public LegendFormatting Legends { get; }

        /// <summary>
        /// the quick filters on the worksheet
        /// </summary>
        public QuickFilterFormatting QuickFilters { get; }

        /// <summary>
        /// the caption on the worksheet
        /// </summary>
        public CaptionFormatting Caption { get; }

        public HighlighterFormatting Highlighters { get; }

        /// <summary>
        /// Reads styles from every table of every worksheet element. With no styles at all, nothing
        /// is loaded and the groups keep their current values.
        /// </summary>
        internal void Load()
        {
            var tableStyles = _ffsXmlSet.SelectMany(w => w.Table).SelectMany(t => t.Style);
            if (!tableStyles.IsNullOrEmpty())
            {
                // Reference lines are rebuilt from the styles before the providers load, so the
                // sheet's list reflects only what the XML holds.
                LoadReferenceLines(tableStyles, Sheet);

                foreach (var styleFormatter in GetStyleFormatProviders())
                {
                    styleFormatter.Load(tableStyles);
                }
            }
        }

        /// <summary>
        /// Collects each distinct non-empty format id from the style rules whose element includes
        /// the reference-line value. Duplicates across styles or worksheets yield one entry.
        /// </summary>
        internal static void LoadReferenceLines(IEnumerable<IStyleLocalType> styles, SheetFormatting sheet)
        {
            var refLineElement = StyleRuleElement.RefLine.GetSeldavexValue();
            var ids = styles.SelectMany(s => s.GetAllStyleRules())
                .Where(styleRule => styleRule.Element.ContainsValue(refLineElement))
                .SelectMany(styleRule => styleRule.Format)
                .SelectMany(format => format.Id.NonEmptyAttributeValues())
                .Distinct();

            // Clearing first means a repeated load replaces the list instead of appending
            // duplicates.
            sheet.ReferenceLines.Clear();
            sheet.ReferenceLines.AddRange(ids.Select(id => new ReferenceLineFormatting(id)));
        }

        /// <summary>
        /// Every worksheet element gets at least one table, so that each element has somewhere to
        /// receive the styles written back.
        /// </summary>
        internal void Save()
        {
            var allTableStyles = new List<TableauWorksheet.TableLocalType>();
            foreach (var worksheet in _ffsXmlSet)
            {
                if (worksheet.Table.IsNullOrEmpty())
                {
                    worksheet.Table = new[] {new TableauWorksheet.TableLocalType()};
                }

                allTableStyles.AddRange(worksheet.Table);
            }

            // All providers are written into the tables of all worksheet elements together.
            StyleSaving.SetStyles<TableauWorksheet.TableLocalType, StylesheetStyle>(GetStyleFormatProviders(), allTableStyles);
        }

        /// <summary>
        /// Order matters: the built-in groups come first, then the extra groups. A new built-in
        /// group must be added here, or it is neither loaded nor saved.
        /// </summary>
        public IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            return new IStyleFormatProviderGroup[]
                {
                    Annotations,
                    Sheet,
                    Rows,
                    Columns,
                    FieldLabels,
                    Legends,
                    QuickFilters,
                    Caption,
                    Parameters,
                    Highlighters
                }.Concat(_otherStyles)
                .SelectMany(x => x.GetStyleFormatProviders());
        }
    }
}
