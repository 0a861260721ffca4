/*
 * Resolves the text style of a dashboard's title by wrapping a supplied style in a view whose
 * properties fall back, in order, to the dashboard's own title font, the workbook's dashboard
 * title font and the workbook's style theme. Each Resolve call builds a new wrapper over the same
 * dashboard. Values are looked up on every property read rather than stored.
 */
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class DashboardTitleStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Dashboard _dashboard;

        public DashboardTitleStyleResolver(Dashboard dashboard)
        {
            // The field holds the value that Guard.AgainstNull returns for the argument.
            _dashboard = Guard.AgainstNull(dashboard, nameof(dashboard));
        }

        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            Guard.AgainstNull(textStyle, nameof(textStyle));
            return new LiveTextStyle(_dashboard, textStyle);
        }

        private class LiveTextStyle : IFormattedTextStyle
        {
            private readonly Dashboard _dashboard;
            private readonly IFormattedTextStyle _inner;

            /// <summary>
            /// This is null when the dashboard has no workbook or the workbook has no theme. The
            /// theme step then yields null, and so does the property if every earlier level is also
            /// unset.
            /// </summary>
            private IStyleTheme StyleThemeValues => _dashboard?.Workbook?.StyleThemeValues;

            public LiveTextStyle(Dashboard dashboard, IFormattedTextStyle inner)
            {
                _dashboard = dashboard;
                _inner = inner;
            }

            /// <summary>
            /// Name and colour insert the workbook's default font between the workbook's dashboard
            /// title font and the theme, but size and the flags do not. For example, a font name
            /// set only in the default font is used, while a size set only there is not.
            /// </summary>
            public string FontName => _inner.FontName ??
                                      _dashboard.Formatting.TitleFont.FontFamily ??
                                      _dashboard.Workbook.Formatting.DashboardTitleFont.FontFamily ??
                                      _dashboard.Workbook.Formatting.DefaultFont.FontFamily ??
                                      StyleThemeValues?.DashboardTitleFont.FontName;

            public int? FontSize => _inner.FontSize ??
                                    _dashboard.Formatting.TitleFont.FontSize ??
                                    _dashboard.Workbook.Formatting.DashboardTitleFont.FontSize ??
                                    StyleThemeValues?.DashboardTitleFont.FontSize;

            public bool? Bold => _inner.Bold ??
                                 _dashboard.Formatting.TitleFont.Bold ??
                                 _dashboard.Workbook.Formatting.DashboardTitleFont.Bold ??
                                 StyleThemeValues?.DashboardTitleFont.Bold;

            public bool? Italic => _inner.Italic ??
                                   _dashboard.Formatting.TitleFont.Italic ??
                                   _dashboard.Workbook.Formatting.DashboardTitleFont.Italic ??
                                   StyleThemeValues?.DashboardTitleFont.Italic;

            public bool? Underline => _inner.Underline ??
                                      _dashboard.Formatting.TitleFont.Underline ??
                                      _dashboard.Workbook.Formatting.DashboardTitleFont.Underline ??
                                      StyleThemeValues?.DashboardTitleFont.Underline;

            /// <summary>
            /// The dashboard's title alignment is converted by ToFontAlignment. A null result falls
            /// through to the theme's dashboard title alignment, with no workbook-level step in
            /// between.
            /// </summary>
            public FontAlignment? Alignment => _inner.Alignment ??
                                               _dashboard.Formatting.TitleAlignment.ToFontAlignment() ??
                                               StyleThemeValues?.DashboardTitleAlignment;

            public System.Drawing.Color? FontColor => _inner.FontColor ??
                                                      _dashboard.Formatting.TitleFont.Color ??
                                                      _dashboard.Workbook.Formatting.DashboardTitleFont.Color ??
                                                      _dashboard.Workbook.Formatting.DefaultFont.Color ??
                                                      StyleThemeValues?.DashboardTitleFont.Color;
        }
    }
}
