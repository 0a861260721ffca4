/*
 * Exposes a worksheet filter on one field together with its quick-filter card state and title
 * formatting. GetInstance finds the filter XML and the matching filter cards in the worksheet's
 * window layout. The private constructor then derives visibility and the relevant-values flag from
 * those cards once. The title is resolved through a styled text option, which is also the only
 * style provider the filter reports.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.StylesheetStyle.StyleRuleLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType.CardsLocalType.EdgeLocalType.StripLocalType;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class Filter : BaseFilter, IStyleFormatProviderGroup
    {
        private readonly StyleFormattedTextOption _quickFilterTitle;

        private Filter(TableauFileLoadOptions options, IEnumerable<FilterOrHideDataFilter> filterFfsXmlSet,
            StyleFormattedTextOption quickFilterTitle, IEnumerable<Card> cardFfsXmlSet, EncodingLocalType encoding) 
            : base(options, filterFfsXmlSet, encoding)
        {
            _quickFilterTitle = quickFilterTitle;
            // Visible means at least one matching filter card exists in any window.
            IsQuickFilterVisible = !cardFfsXmlSet.IsNullOrEmpty();
            // True when any matching card lists "relevant" among its values.
            OnlyRelevantValues = cardFfsXmlSet.Any(c => c.Values.ContainsValue("relevant"));
        }

        internal static Filter GetInstance(ColumnReferenceString fieldId, Worksheet worksheet)
        {
            var (filterFfsXmlSet, encoding) = GetFilterXml(fieldId, worksheet, hiddenData: false);
            // Null, not an empty filter, signals that the field has no non-hidden filter on this
            // worksheet.
            if (filterFfsXmlSet.IsNullOrEmpty()) return null;

            var quickFilterStyleResolver = new QuickFilterTitleStyleResolver(worksheet);
            var quickFilterTitle = new StyleFormattedTextOption(StyleRuleElement.QuickFilter, fieldId,
                StyleRuleFormatAttr.Title, quickFilterStyleResolver, worksheet);

            // A worksheet with no window yields no cards, so the quick filter is reported as not
            // visible.
            var cardFfsXmlSet = (worksheet.Window?.FfsXmlSet ?? Enumerable.Empty<Physical.Workbook.WindowsLocalType.WindowLocalType>())
                .SelectMany(w => w.Cards).SelectMany(c => c.Edge).SelectMany(e => e.Strip).SelectMany(s => s.Card)
                .Where(c => c.Type.ContainsValue("filter") && fieldId.Equals(new ColumnReferenceString(c.Param.DefaultNonEmptyValue())));
            return new Filter(worksheet.Workbook.XFile.LoadOptions, filterFfsXmlSet, quickFilterTitle, cardFfsXmlSet, encoding);
        }

        /// <value>Gets the filter title</value>
        public FormattedTextBlock QuickFilterTitle => _quickFilterTitle.Value;
        
        public bool IsQuickFilterVisible { get; }

        /// <summary>
        /// Whether to only include values that can be selected.
        /// </summary>
        public bool OnlyRelevantValues { get; }

        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders() { yield return _quickFilterTitle; }

        public override string ToString()
        {
            // Falls back to an empty string when no title is resolved.
            return QuickFilterTitle?.ToString() ?? string.Empty;
        }
    }
}
