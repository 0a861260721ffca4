namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// The highlighter formatting.
    /// </summary>
    public sealed class HighlighterFormatting : IStyleFormatProviderGroup
    {
        /// <summary>
        /// The title alignment format provider.
        /// </summary>
        private readonly StyleFormatEnumOption<HorizontalTextAlignment> _titleAlignment;

        /// <summary>
        /// The body background format provider.
        /// </summary>
        private readonly StyleFormatColorOption _bodyBackground;

        /// <summary>
        /// Initializes an instance of the <see cref="HighlighterFormatting"/> class.
        /// </summary>
        internal HighlighterFormatting()
        {
            // The title options use the title element, while the body options use the highlighter
            // element.
            TitleFont = new FontStyle(StyleRuleElement.DataHighlighterTitle);

            // A null alignment means no value is set for the title.
            _titleAlignment = new StyleFormatEnumOption<HorizontalTextAlignment>(
                StyleRuleElement.DataHighlighterTitle,
                StyleRuleFormatAttr.TextAlign);

            _bodyBackground = new StyleFormatColorOption(
                StyleRuleElement.DataHighlighter,
                StyleRuleFormatAttr.BackgroundColor);

            BodyBorder = new Border(StyleRuleElement.DataHighlighter);
        }

        /// <summary>
        /// Gets the title font.
        /// </summary>
        public FontStyle TitleFont { get; }

        /// <summary>
        /// Gets or sets the title alignment.
        /// </summary>
        public HorizontalTextAlignment? TitleAlignment
        {
            get { return _titleAlignment.Value; }
            set { _titleAlignment.Value = value; }
        }

        /// <summary>
        /// Gets or sets the body background color.
        /// </summary>
        public System.Drawing.Color? BodyBackground
        {
            get { return _bodyBackground.Value; }
            set { _bodyBackground.Value = value; }
        }

        /// <summary>
        /// Gets the body border.
        /// </summary>
        public Border BodyBorder { get; }

        /// <summary>
        /// The yield order is title font, title alignment, body background, body border.
        /// </summary>
        System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.
            GetStyleFormatProviders()
        {
            yield return TitleFont;
            yield return _titleAlignment;
            yield return _bodyBackground;
            yield return BodyBorder;
        }
    }
}
