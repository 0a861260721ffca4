namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// The caption formatting.
    /// </summary>
    public sealed class CaptionFormatting : IStyleFormatProviderGroup
    {
        /// <summary>
        /// The background format provider.
        /// </summary>
        private readonly StyleFormatColorOption _background;

        /// <summary>
        /// Initializes an instance of the <see cref="CaptionFormatting"/> class.
        /// </summary>
        internal CaptionFormatting()
        {
            // The background and the border both target the caption element with no scope, so they
            // apply to every caption rather than to rows or columns.
            _background = new StyleFormatColorOption(StyleRuleElement.Caption,
                StyleRuleFormatAttr.BackgroundColor);

            Border = new Border(StyleRuleElement.Caption);
        }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        public System.Drawing.Color? Background
        {
            get { return _background.Value; }
            set { _background.Value = value; }
        }

        /// <summary>
        /// Gets the border.
        /// </summary>
        public Border Border { get; }

        /// <summary>
        /// Yields both providers in a fixed order; a caller that loads or saves through this group
        /// touches only these two rules.
        /// </summary>
        System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            yield return _background;
            yield return Border;
        }
    }
}
