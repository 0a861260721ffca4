/*
 * Holds a style format option whose value is the plain text of the first format that matches its
 * element, filters and attribute. Each constructor only forwards its filter combination to the
 * base class. LoadValue and GetValueString supply the string-specific loading and string output.
 */
namespace Seldavex.PowerTools.Workbook.Formatting
{
    using System.Collections.Generic;
    using System.Linq;

    using static Physical.StylesheetStyle;

    internal sealed class StyleFormatStringOption : StyleFormatOption<string>
    {
        internal StyleFormatStringOption(StyleRuleElement styleRuleElement, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatAttr)
        {
        }

        internal StyleFormatStringOption(StyleRuleElement styleRuleElement, string formatId, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatId, formatAttr)
        {
        }

        internal StyleFormatStringOption(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatField, formatAttr)
        {
        }

        internal StyleFormatStringOption(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatField, formatDataClass, formatAttr)
        {
        }

        internal StyleFormatStringOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatScope, formatAttr)
        {
        }

        internal StyleFormatStringOption(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatDataClass, formatAttr)
        {
        }

        internal StyleFormatStringOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatScope, formatDataClass, formatAttr)
        {
        }

        protected override void LoadValue(IEnumerable<StyleRuleLocalType.FormatLocalType> ffsXmlSet)
        {
            // The result is null when no format matched or the first match has a null Value.
            // Otherwise the value goes through DefaultNonEmptyValue, and any later matches are
            // ignored.
            Value = ffsXmlSet.FirstOrDefault()?.Value?.DefaultNonEmptyValue();
        }

        protected override string GetValueString()
        {
            // The value is returned as stored, so an option with no matching format reports null.
            return Value;
        }
    }
}
