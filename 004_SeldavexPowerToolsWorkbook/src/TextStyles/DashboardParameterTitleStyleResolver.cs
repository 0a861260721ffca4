/*
 * Resolves the text style of a dashboard's parameter titles by wrapping a supplied style in a view
 * whose properties each walk a fixed chain of fallbacks. Resolve returns a new wrapper holding the
 * dashboard and that style, and nothing is computed until a property is read. Each read takes the
 * first non-null value from the supplied style, then the dashboard's parameter formatting, then
 * the workbook formatting, then the workbook's style theme. If all of these are unset, the read
 * yields null.
 */
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class DashboardParameterTitleStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Dashboard _dashboard;

        public DashboardParameterTitleStyleResolver(Dashboard dashboard)
        {
            Guard.AgainstNull(dashboard, nameof(dashboard));
            _dashboard = dashboard;
        }

        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            Guard.AgainstNull(textStyle, nameof(textStyle));
            return new Tableau81LiveTextStyle(_dashboard, textStyle);
        }

        private class Tableau81LiveTextStyle : IFormattedTextStyle
        {
            private readonly Dashboard _dashboard;
            private readonly IFormattedTextStyle _inner;

            /// <summary>
            /// This is read again on each use. It is null when the dashboard has no workbook or the
            /// workbook has no theme, and then the theme step of every chain gives null.
            /// </summary>
            private IStyleTheme StyleThemeValues => _dashboard?.Workbook?.StyleThemeValues;

            public Tableau81LiveTextStyle(Dashboard dashboard, IFormattedTextStyle inner)
            {
                _dashboard = dashboard;
                _inner = inner;
            }

            /// <summary>
            /// Font name and colour are the only chains here that also consult the workbook's
            /// default font, placed after the workbook's worksheet font. For example, with the
            /// title, body and worksheet families unset and the default family set, the default
            /// family is returned before the theme is reached.
            /// </summary>
            public string FontName => _inner.FontName ??
                                      _dashboard.Formatting.Parameters.TitleFont.FontFamily ??
                                      _dashboard.Formatting.Parameters.BodyFont.FontFamily ??
                                      _dashboard.Workbook.Formatting.WorksheetFont.FontFamily ??
                                      _dashboard.Workbook.Formatting.DefaultFont.FontFamily ??
                                      StyleThemeValues?.ParameterTitleFont.FontName;

            /// <summary>
            /// Size and the three flags go straight from the workbook's worksheet font to the
            /// theme, so a value set only in the workbook's default font is not used for them.
            /// </summary>
            public int? FontSize => _inner.FontSize ??
                                    _dashboard.Formatting.Parameters.TitleFont.FontSize ??
                                    _dashboard.Formatting.Parameters.BodyFont.FontSize ??
                                    _dashboard.Workbook.Formatting.WorksheetFont.FontSize ??
                                    StyleThemeValues?.ParameterTitleFont.FontSize;

            public bool? Bold => _inner.Bold ??
                                 _dashboard.Formatting.Parameters.TitleFont.Bold ??
                                 _dashboard.Formatting.Parameters.BodyFont.Bold ??
                                 _dashboard.Workbook.Formatting.WorksheetFont.Bold ??
                                 StyleThemeValues?.ParameterTitleFont.Bold;

            public bool? Italic => _inner.Italic ??
                                   _dashboard.Formatting.Parameters.TitleFont.Italic ??
                                   _dashboard.Formatting.Parameters.BodyFont.Italic ??
                                   _dashboard.Workbook.Formatting.WorksheetFont.Italic ??
                                   StyleThemeValues?.ParameterTitleFont.Italic;

            public bool? Underline => _inner.Underline ??
                                      _dashboard.Formatting.Parameters.TitleFont.Underline ??
                                      _dashboard.Formatting.Parameters.BodyFont.Underline ??
                                      _dashboard.Workbook.Formatting.WorksheetFont.Underline ??
                                      StyleThemeValues?.ParameterTitleFont.Underline;

            /// <summary>
            /// Alignment skips the body and worksheet levels. The title alignment setting is
            /// converted by ToFontAlignment, and the theme's parameter title alignment is used only
            /// when that conversion gives null.
            /// </summary>
            public FontAlignment? Alignment => _inner.Alignment ??
                                               _dashboard.Formatting.Parameters.TitleAlignment.ToFontAlignment() ??
                                               StyleThemeValues?.ParameterTitleAlignment;

            public System.Drawing.Color? FontColor => _inner.FontColor ??
                                                      _dashboard.Formatting.Parameters.TitleFont.Color ??
                                                      _dashboard.Formatting.Parameters.BodyFont.Color ??
                                                      _dashboard.Workbook.Formatting.WorksheetFont.Color ??
                                                      _dashboard.Workbook.Formatting.DefaultFont.Color ??
                                                      StyleThemeValues?.ParameterTitleFont.Color;
        }
    }
}
