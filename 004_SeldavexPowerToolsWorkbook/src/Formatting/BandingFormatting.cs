namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Provides access to an element's banding settings.
    /// </summary>
    public sealed class BandingFormatting : IStyleFormatProviderGroup
    {
        private readonly StyleFormatColorOption _paneBackground;
        private readonly StyleFormatColorOption _headerBackground;
        private readonly StyleFormatEnumOption<BandSize> _bandsize;

        /// <summary>
        /// All three options share one scope, so row and column banding are set through separate
        /// instances.
        /// </summary>
        internal BandingFormatting(StyleRuleFormatScope StyleRuleFormatScope)
        {
            // Pane and header both write BandColor but on different elements, so the two colours
            // are kept separately.
            _paneBackground = new StyleFormatColorOption(StyleRuleElement.Pane, StyleRuleFormatScope, StyleRuleFormatAttr.BandColor);
            _headerBackground = new StyleFormatColorOption(StyleRuleElement.Header, StyleRuleFormatScope, StyleRuleFormatAttr.BandColor);
            // Band size is written on the Table element, not Pane or Header.
            _bandsize = new StyleFormatEnumOption<BandSize>(StyleRuleElement.Table, StyleRuleFormatScope, StyleRuleFormatAttr.BandSize);
        }

        /// <summary>
        /// Gets or sets the pane background color.
        /// </summary>
        public System.Drawing.Color? PaneBackground { get { return _paneBackground.Value; } set { _paneBackground.Value = value; } }

        /// <summary>
        /// Gets or sets the header background color.
        /// </summary>
        public System.Drawing.Color? HeaderBackground { get { return _headerBackground.Value; } set { _headerBackground.Value = value; } }

        /// <summary>
        /// Gets or sets the band size.
        /// </summary>
        public BandSize? BandSize { get { return _bandsize.Value; } set { _bandsize.Value = value; } }

        /// <summary>
        /// Yields all three band options, one for each property.
        /// </summary>
        System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            yield return _paneBackground;
            yield return _headerBackground;
            yield return _bandsize;
        }
    }
}
