namespace Seldavex.PowerTools.Workbook.Formatting
{
    using System.Collections.Generic;
    using System.Linq;

    using Physical;
    using static Physical.StylesheetStyle;
    using TextStyles;

    /// <summary>
    /// A style sheet format option property that receives formatted text
    /// </summary>
    internal sealed class StyleFormattedTextOption : StyleFormatOption<FormattedTextBlock>
    {
        /// <summary>
        /// Used with the sheet to resolve styles when building and saving the text block.
        /// </summary>
        private readonly IFormattedTextStyleResolver _textStyleResolver;

        private readonly Sheet _sheet;

        internal StyleFormattedTextOption(StyleRuleElement styleRuleElement, StyleRuleFormatAttr formatAttr, IFormattedTextStyleResolver textStyleResolver, Sheet sheet)
            : base(styleRuleElement, formatAttr)
        {
            _textStyleResolver = textStyleResolver;
            _sheet = sheet;
        }

        internal StyleFormattedTextOption(StyleRuleElement styleRuleElement, string formatId, StyleRuleFormatAttr formatAttr, IFormattedTextStyleResolver textStyleResolver, Sheet sheet)
            : base(styleRuleElement, formatId, formatAttr)
        {
            _textStyleResolver = textStyleResolver;
            _sheet = sheet;
        }

        internal StyleFormattedTextOption(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatAttr formatAttr, IFormattedTextStyleResolver textStyleResolver, Sheet sheet)
            : base(styleRuleElement, formatField, formatAttr)
        {
            _textStyleResolver = textStyleResolver;
            _sheet = sheet;
        }

        internal StyleFormattedTextOption(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr, IFormattedTextStyleResolver textStyleResolver, Sheet sheet)
            : base(styleRuleElement, formatField, formatDataClass, formatAttr)
        {
            _textStyleResolver = textStyleResolver;
            _sheet = sheet;
        }

        internal StyleFormattedTextOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatAttr formatAttr, IFormattedTextStyleResolver textStyleResolver, Sheet sheet)
            : base(styleRuleElement, formatScope, formatAttr)
        {
            _textStyleResolver = textStyleResolver;
            _sheet = sheet;
        }

        internal StyleFormattedTextOption(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr, IFormattedTextStyleResolver textStyleResolver, Sheet sheet)
            : base(styleRuleElement, formatDataClass, formatAttr)
        {
            _textStyleResolver = textStyleResolver;
            _sheet = sheet;
        }

        internal StyleFormattedTextOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr, IFormattedTextStyleResolver textStyleResolver, Sheet sheet)
            : base(styleRuleElement, formatScope, formatDataClass, formatAttr)
        {
            _textStyleResolver = textStyleResolver;
            _sheet = sheet;
        }

        protected override void LoadValue(IEnumerable<StyleRuleLocalType.FormatLocalType> ffsXmlSet)
        {
            // Gathers the formatted-text children of every matching format, not just the first.
            var formattedText = ffsXmlSet.SelectMany(x => x.FormattedText);
            // Null here means no matching format or an empty value; it is refined just below.
            var value = ffsXmlSet.FirstOrDefault()?.Value?.DefaultNonEmptyValue();

            if (value == null)
            {
                // TPE - style rules left the content empty rather than adding a formatted-text element
                // with an empty string or leaving off the empty tags that TC provides when the content
                // is empty
                if (ffsXmlSet.FirstOrDefault()?.Value?.Any() == true)
                {
                    value = string.Empty;
                }
            }

            // Value is still the block set by Clear at this point, so this branch covers the case
            // where the loaded format has no formatted-text children.
            if (formattedText.IsNullOrEmpty() || Value.IsEmpty)
            {
                // Zero when there are no formatted-text elements, which is the case the synthetic
                // run below targets.
                var runCount = formattedText.FirstOrDefault()?.Run?.Count ?? 0;

                // Style rules did not respect content wrappers when the TextValue was empty
                // Assumption is that 0 Run elements means that the user had no <formatted-text> elements
                // when they made an Edit, so lets add one, so that it can be edited via API
                // Try to preserve any value after that, as it may be 'insignificant'
                // Known issue that if Replace is changed to Add when the initial Value is empty
                // there will be an extra, empty formatted-text element
                if (!string.IsNullOrEmpty(value) && runCount == 0)
                {
                    // Wraps the plain value in one formatted-text element with a single run; for
                    // example a value of "Sales" with no runs becomes one run holding "Sales".
                    formattedText = new[]
                    {
                        new FormattedText
                        {
                            Run = new[]
                            {
                                new FormattedText.RunLocalType
                                {
                                    TypedValue = value
                                }
                            }
                        }
                    };
                }
            }

            // The last argument records whether any content, even empty, was present, so an empty
            // value is kept apart from a missing one.
            Value = new FormattedTextBlock(formattedText, _textStyleResolver, _sheet, value != null);
        }

        /// <summary>
        /// Replaces any loaded block with an empty one, so Value is never null after clearing.
        /// </summary>
        internal override void Clear()
        {
            Value = new FormattedTextBlock();
        }

        protected override string GetValueString()
        {
            // A block with no value yields null, so an empty loaded block is not written back as
            // text.
            if (Value == null || !Value.HasValue)
            {
                return null;
            }

            return Value.ToString();
        }

        /// <summary>
        /// Answers only for the attribute this option was built for; others return null.
        /// </summary>
        internal override FormattedText GetFormattedText(StyleRuleFormatAttr attr)
        {
            if (attr != FormatAttr)
            {
                return null;
            }

            // Saving rebuilds the formatted-text element from the block so edits made through the
            // API are written back.
            if (Value != null && Value.HasValue)
            {
                return Value.Save();
            }

            return null;
        }
    }
}
