using System.Collections.Generic;
using System.Drawing;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// The drop line formatting.
    /// </summary>
    public sealed class DropLineFormatting : IStyleFormatProviderGroup
    {
        /// <summary>
        /// The background format provider.
        /// </summary>
        private readonly StyleFormatColorOption _background;

        /// <summary>
        /// Initializes an instance of the <see cref="DropLineFormatting"/> class.
        /// </summary>
        /// <param name="formatScope">
        /// The format scope.
        /// </param>
        internal DropLineFormatting(StyleRuleFormatScope formatScope)
        {
            // Every option uses the drop line element with the given scope, so rows and columns
            // each keep separate drop line rules.
            Font = new FontStyle(StyleRuleElement.DropLine, formatScope);

            Line = new Line(StyleRuleElement.DropLine, formatScope);

            Alignment = new TextAlignment(StyleRuleElement.DropLine, formatScope);

            _background = new StyleFormatColorOption(
                StyleRuleElement.DropLine,
                formatScope,
                StyleRuleFormatAttr.BackgroundColor);
        }

        /// <summary>
        /// Gets the font style.
        /// </summary>
        public FontStyle Font { get; }

        /// <summary>
        /// Gets the line style.
        /// </summary>
        public Line Line { get; }

        /// <summary>
        /// Gets the text alignment.
        /// </summary>
        public TextAlignment Alignment { get; }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        public Color? Background
        {
            get { return _background.Value; }
            set { _background.Value = value; }
        }

        /// <summary>
        /// The yield order is font, line, alignment, background.
        /// </summary>
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            yield return Font;
            yield return Line;
            yield return Alignment;
            yield return _background;
        }
    }
}
