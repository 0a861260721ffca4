/*
 * Resolves the text style of a dashboard text block by wrapping a supplied style in a view that
 * fills unset properties from the block, its dashboard, the workbook and the workbook's style
 * theme. The resolver is bound to one text block and its dashboard at construction, and each
 * Resolve call returns a fresh wrapper over the given style. Properties are computed on every
 * read, so later changes to any of these sources show through.
 */
using Seldavex.PowerTools.Workbook.Dashboards;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class DashboardTextBlockStyleResolver : IFormattedTextStyleResolver
    {
        private readonly TextBlockItem _textBlockItem;
        private readonly Dashboard _dashboard;

        public DashboardTextBlockStyleResolver(TextBlockItem textBlockItem)
        {
            Guard.AgainstNull(textBlockItem, nameof(textBlockItem));
            // The block must sit on a dashboard. Its parent sheet is pattern-matched to Dashboard
            // and kept, and any other parent, including none, raises ArgumentException.
            if (!(textBlockItem.ParentSheet is Dashboard dashboard))
                throw new System.ArgumentException("item must be on a dashboard", nameof(textBlockItem));
            _textBlockItem = textBlockItem;
            _dashboard = dashboard;
        }

        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            Guard.AgainstNull(textStyle, nameof(textStyle));
            return new LiveTextStyle(_textBlockItem, textStyle, _dashboard);
        }

        private class LiveTextStyle : IFormattedTextStyle
        {
            private readonly Dashboard _dashboard;
            private readonly IFormattedTextStyle _inner;
            private readonly TextBlockItem _textBlockItem;

            /// <summary>
            /// The theme is reached through the block's parent sheet rather than the stored
            /// dashboard. It is null when any link in that path is missing, and then the theme step
            /// of each chain gives null.
            /// </summary>
            private IStyleTheme StyleThemeValues => _textBlockItem?.ParentSheet?.Workbook?.StyleThemeValues;


            public LiveTextStyle(TextBlockItem textBlockItem, IFormattedTextStyle inner, Dashboard dashboard)
            {
                _dashboard = dashboard;
                _inner = inner;
                _textBlockItem = textBlockItem;
            }

            public string FontName => _inner.FontName ??
                                      _dashboard.Formatting.DefaultTextFont.FontFamily ??
                                      _dashboard.Workbook.Formatting.DefaultFont.FontFamily ??
                                      StyleThemeValues?.DashboardTextFont.FontName;

            /// <summary>
            /// Size and the three flags use only the dashboard's default text font and then the
            /// theme. They skip the workbook's default font, which name and colour consult.
            /// </summary>
            public int? FontSize => _inner.FontSize ??
                                    _dashboard.Formatting.DefaultTextFont.FontSize ??
                                    StyleThemeValues?.DashboardTextFont.FontSize;

            public bool? Bold => _inner.Bold ??
                                 _dashboard.Formatting.DefaultTextFont.Bold ??
                                 StyleThemeValues?.DashboardTextFont.Bold;

            public bool? Italic => _inner.Italic ??
                                   _dashboard.Formatting.DefaultTextFont.Italic ??
                                   StyleThemeValues?.DashboardTextFont.Italic;

            public bool? Underline => _inner.Underline ??
                                      _dashboard.Formatting.DefaultTextFont.Underline ??
                                      StyleThemeValues?.DashboardTextFont.Underline;

            /// <summary>
            /// The block's own horizontal alignment wins over the dashboard's default text
            /// alignment. Each is converted by ToFontAlignment, and a null result moves on to the
            /// next source, ending at the theme's dashboard text alignment.
            /// </summary>
            public FontAlignment? Alignment => _inner.Alignment ??
                                               _textBlockItem.Alignment.Horizontal.ToFontAlignment() ??
                                               _dashboard.Formatting.DefaultTextAlignment.Horizontal
                                                   .ToFontAlignment() ??
                                               StyleThemeValues?.DashboardTextAlignment;

            public System.Drawing.Color? FontColor => _inner.FontColor ??
                                                      _dashboard.Formatting.DefaultTextFont.Color ??
                                                      _dashboard.Workbook.Formatting.DefaultFont.Color ??
                                                      StyleThemeValues?.DashboardTextFont.Color;
        }
    }
}
