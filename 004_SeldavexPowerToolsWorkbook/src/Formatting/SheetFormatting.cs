using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// The formatting of a sheet as rendered (fonts of the worksheet, its panes, title and tooltip, and its
    /// reference lines), not of the fields inside it.
    /// </summary>
    public sealed class SheetFormatting : IStyleFormatProviderGroup
    {
        internal SheetFormatting()
        {
            Worksheet = new ElementFormatting(StyleRuleElement.Worksheet);
            Pane = new PaneTextFormatting();
            Title = new ElementFormatting(StyleRuleElement.Title);
            Tooltip = new ElementFormatting(StyleRuleElement.Tooltip);
            ReferenceLines = new ReferenceLineFormattingCollection();
        }

        public ElementFormatting Worksheet { get; }

        public PaneTextFormatting Pane { get; }

        public ElementFormatting Title { get; }

        public ElementFormatting Tooltip { get; }

        public ReferenceLineFormattingCollection ReferenceLines { get; }

        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            return new StyleFormatProvider[] { Worksheet.Font, Pane.Font, Pane.Alignment, Title.Font, Tooltip.Font }
                .Concat(((IStyleFormatProviderGroup)ReferenceLines).GetStyleFormatProviders());
        }

        /// <summary>The font of one element of the sheet.</summary>
        public sealed class ElementFormatting
        {
            internal ElementFormatting(StyleRuleElement element)
            {
                Font = new FontStyle(element);
            }

            public FontStyle Font { get; }
        }

        /// <summary>The default font and alignment of the text in the panes.</summary>
        public sealed class PaneTextFormatting
        {
            internal PaneTextFormatting()
            {
                Font = new FontStyle(StyleRuleElement.Pane);
                Alignment = new TextAlignment(StyleRuleElement.Pane);
            }

            public FontStyle Font { get; }

            public TextAlignment Alignment { get; }
        }

        /// <summary>The lines dividing the rows or the columns of the table: the pane and the header dividers.</summary>
        public sealed class RowAndColumnDividerFormatting : IStyleFormatProviderGroup
        {
            internal RowAndColumnDividerFormatting(StyleRuleFormatScope formatScope)
            {
                Pane = new Line(StyleRuleElement.Pane, formatScope);
                Header = new Line(StyleRuleElement.Header, formatScope);
            }

            public Line Pane { get; }

            public Line Header { get; }

            IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            {
                yield return Pane;
                yield return Header;
            }
        }
    }
}
