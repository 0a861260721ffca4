/*
 * Gives a worksheet field's data highlighter its title text and exposes that title as its only
 * style format provider. GetInstance builds the title option with a title style resolver for the
 * worksheet. The constructor is private, so instances come only from GetInstance.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook
{
    internal class Highlighter : IHighlighter, IStyleFormatProviderGroup
    {
        private readonly StyleFormattedTextOption _title;

        private Highlighter(StyleFormattedTextOption title)
        {
            _title = Guard.AgainstNull(title, nameof(title));
        }

        /// <summary>
        /// Read from the style option each time it is accessed, not cached here.
        /// </summary>
        public FormattedTextBlock Title => _title.Value;

        public IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            yield return _title;
        }

        internal static Highlighter GetInstance(ColumnReferenceString fieldId, Worksheet worksheet)
        {
            Guard.AgainstNull(worksheet, nameof(worksheet));

            // Highlighters only serialize title markup
            var titleResolver = new HighlighterTitleStyleResolver(worksheet);
            var title = new StyleFormattedTextOption(StyleRuleElement.DataHighlighterTitle, fieldId,
                StyleRuleFormatAttr.Title, titleResolver, worksheet);

            return new Highlighter(title);
        }

        public override string ToString()
        {
            // An empty string is returned when there is no title, so the result is never null.
            return Title?.ToString() ?? string.Empty;
        }
    }
}
