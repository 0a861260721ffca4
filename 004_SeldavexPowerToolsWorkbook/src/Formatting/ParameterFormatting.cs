using System.Collections.Generic;
using System.Drawing;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Formatting for Tableau worksheet parameter control.
    /// </summary>
    public sealed class ParameterFormatting : IStyleFormatProviderGroup
    {
        private readonly StyleFormatEnumOption<HorizontalTextAlignment> _titleAlignment;
        private readonly StyleFormatColorOption _bodyBackground;

        /// <summary>
        /// Mirrors the legend group, but title options target ParameterCtrlTitle and body options
        /// target ParameterCtrl.
        /// </summary>
        internal ParameterFormatting()
        {
            TitleFont = new FontStyle(StyleRuleElement.ParameterCtrlTitle);

            // Title alignment is kept private and exposed as a nullable enum through
            // TitleAlignment.
            _titleAlignment = new StyleFormatEnumOption<HorizontalTextAlignment>(StyleRuleElement.ParameterCtrlTitle,
                StyleRuleFormatAttr.TextAlign);

            BodyFont = new FontStyle(StyleRuleElement.ParameterCtrl);

            _bodyBackground = new StyleFormatColorOption(StyleRuleElement.ParameterCtrl,
                StyleRuleFormatAttr.BackgroundColor);

            BodyBorder = new Border(StyleRuleElement.ParameterCtrl);
        }

        /// <summary>
        /// Font of parameter control title.
        /// </summary>
        public FontStyle TitleFont { get; }
        /// <summary>
        /// Alignment of parameter control title.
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
        /// Font for parameter control labels and values.
        /// </summary>
        public FontStyle BodyFont { get; }
        /// <summary>
        /// Color for parameter control area background (not including padding).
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
        /// Border formatting option group for parameter control areas.
        /// </summary>
        public Border BodyBorder { get; }

        /// <summary>
        /// Returns a fixed array rather than yielding; the order differs from the legend group,
        /// with title alignment first.
        /// </summary>
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            return new StyleFormatProvider[]
            {
                _titleAlignment,
                TitleFont,
                BodyFont,
                _bodyBackground,
                BodyBorder
            };
        }
    }
}
