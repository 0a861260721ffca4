using System.Collections.Generic;
using System.Drawing;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Formatting for Tableau worksheet Legend.
    /// </summary>
    public sealed class LegendFormatting : IStyleFormatProviderGroup
    {
        private readonly StyleFormatEnumOption<HorizontalTextAlignment> _titleAlignment;
        private readonly StyleFormatColorOption _bodyBackground;

        /// <summary>
        /// Title options target the LegendTitle element while body font, background and border
        /// target Legend, so each writes rules for its own element.
        /// </summary>
        internal LegendFormatting()
        {
            TitleFont = new FontStyle(StyleRuleElement.LegendTitle);

            // Title alignment is held as a private option so the public property can expose a
            // plain nullable enum.
            _titleAlignment = new StyleFormatEnumOption<HorizontalTextAlignment>(StyleRuleElement.LegendTitle,
                StyleRuleFormatAttr.TextAlign);

            BodyFont = new FontStyle(StyleRuleElement.Legend);

            _bodyBackground = new StyleFormatColorOption(StyleRuleElement.Legend,
                StyleRuleFormatAttr.BackgroundColor);

            // Border for the legend body uses the same element as the body font and background.
            BodyBorder = new Border(StyleRuleElement.Legend);
        }

        /// <summary>
        /// Font of legend title.
        /// </summary>
        public FontStyle TitleFont { get; }
        /// <summary>
        /// Alignment of legend title.
        /// </summary>
        public HorizontalTextAlignment? TitleAlignment
        {
            get
            {
                return _titleAlignment.Value;
            }
            set
            {
                _titleAlignment.Value = value;
            }
        }

        /// <summary>
        /// Font for legend labels and values.
        /// </summary>
        public FontStyle BodyFont { get; }
        /// <summary>
        /// Color for legend area background (not including padding).
        /// </summary>
        public Color? BodyBackground
        {
            get
            {
                return _bodyBackground.Value;
            }
            set
            {
                _bodyBackground.Value = value;
            }
        }
        /// <summary>
        /// Gridline, line, and band formatting option group for legends.
        /// </summary>
        public Border BodyBorder { get; }

        /// <summary>
        /// Every option owned by this group must be yielded here, or its value is never turned into
        /// style rules.
        /// </summary>
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            yield return TitleFont;
            yield return BodyFont;
            yield return _titleAlignment;
            yield return _bodyBackground;
            yield return BodyBorder;
        }
    }
}
