/*
 * Resolves the text style of a worksheet's highlighter titles by wrapping a supplied style in a
 * view that fills each unset property from a chain of worksheet, workbook and theme settings. The
 * resolver holds one worksheet, and Resolve returns a new wrapper per call. Every property read
 * walks its chain again, so it reflects the current state of those settings. The usual order is
 * the supplied style, the worksheet's highlighter title font, the worksheet's sheet font, the
 * workbook's worksheet font and finally the workbook's style theme.
 */
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class HighlighterTitleStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Worksheet _worksheet;

        public HighlighterTitleStyleResolver(Worksheet worksheet)
        {
            // The field holds the value that Guard.AgainstNull returns for the argument.
            _worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
        }

        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            Guard.AgainstNull(textStyle, nameof(textStyle));
            return new LiveTextStyle(_worksheet, textStyle);
        }

        private class LiveTextStyle : IFormattedTextStyle
        {
            private readonly Worksheet _worksheet;
            private readonly IFormattedTextStyle _inner;

            /// <summary>
            /// This is null when the worksheet has no workbook or the workbook has no theme, which
            /// leaves the final step of every chain null.
            /// </summary>
            private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

            public LiveTextStyle(Worksheet worksheet, IFormattedTextStyle inner)
            {
                _worksheet = worksheet;
                _inner = inner;
            }

            /// <summary>
            /// Name and colour add the workbook's default font after the workbook's worksheet font.
            /// For example, with every earlier level unset and the default family set, the default
            /// family is returned and the theme's highlighter title font is never read.
            /// </summary>
            public string FontName => _inner.FontName ??
                                      _worksheet.Formatting.Highlighters.TitleFont.FontFamily ??
                                      _worksheet.Formatting.Sheet.Worksheet.Font.FontFamily ??
                                      _worksheet.Workbook.Formatting.WorksheetFont.FontFamily ??
                                      _worksheet.Workbook.Formatting.DefaultFont.FontFamily ??
                                      StyleThemeValues?.HighlighterTitleFont.FontName;

            /// <summary>
            /// Size and the three flags have no default-font step, so a size set only in the
            /// workbook's default font is ignored and the theme's size applies.
            /// </summary>
            public int? FontSize => _inner.FontSize ??
                                    _worksheet.Formatting.Highlighters.TitleFont.FontSize ??
                                    _worksheet.Formatting.Sheet.Worksheet.Font.FontSize ??
                                    _worksheet.Workbook.Formatting.WorksheetFont.FontSize ??
                                    StyleThemeValues?.HighlighterTitleFont.FontSize;

            public bool? Bold => _inner.Bold ??
                                 _worksheet.Formatting.Highlighters.TitleFont.Bold ??
                                 _worksheet.Formatting.Sheet.Worksheet.Font.Bold ??
                                 _worksheet.Workbook.Formatting.WorksheetFont.Bold ??
                                 StyleThemeValues?.HighlighterTitleFont.Bold;

            public bool? Italic => _inner.Italic ??
                                   _worksheet.Formatting.Highlighters.TitleFont.Italic ??
                                   _worksheet.Formatting.Sheet.Worksheet.Font.Italic ??
                                   _worksheet.Workbook.Formatting.WorksheetFont.Italic ??
                                   StyleThemeValues?.HighlighterTitleFont.Italic;

            public bool? Underline => _inner.Underline ??
                                      _worksheet.Formatting.Highlighters.TitleFont.Underline ??
                                      _worksheet.Formatting.Sheet.Worksheet.Font.Underline ??
                                      _worksheet.Workbook.Formatting.WorksheetFont.Underline ??
                                      StyleThemeValues?.HighlighterTitleFont.Underline;

            /// <summary>
            /// Alignment has only three sources: the supplied style, then the highlighter title
            /// alignment converted by ToFontAlignment, then the theme's highlighter title alignment
            /// when that conversion yields null.
            /// </summary>
            public FontAlignment? Alignment => _inner.Alignment ??
                                               _worksheet.Formatting.Highlighters.TitleAlignment.ToFontAlignment() ??
                                               StyleThemeValues?.HighlighterTitleAlignment;

            public System.Drawing.Color? FontColor => _inner.FontColor ??
                                                      _worksheet.Formatting.Highlighters.TitleFont.Color ??
                                                      _worksheet.Formatting.Sheet.Worksheet.Font.Color ??
                                                      _worksheet.Workbook.Formatting.WorksheetFont.Color ??
                                                      _worksheet.Workbook.Formatting.DefaultFont.Color ??
                                                      StyleThemeValues?.HighlighterTitleFont.Color;
        }
    }
}
