/*
 * Supplies the text style for quick filter titles on a worksheet. Resolve wraps a caller's style
 * in a LiveTextStyle. For each font property, the wrapper first uses the caller's own value and
 * otherwise walks a chain of worksheet, workbook and theme settings. Every property is an
 * expression body, so the chain runs again on each read. As a result, later changes to the
 * worksheet's formatting show up in styles that were resolved earlier.
 */
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class QuickFilterTitleStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Worksheet _worksheet;

        public QuickFilterTitleStyleResolver(Worksheet worksheet)
        {
            _worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
        }

        /// <summary>
        /// Returns a new wrapper on every call and caches nothing, so each property of the result
        /// is worked out only when it is read.
        /// </summary>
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
            /// Yields null when the worksheet, its workbook or the theme values are null, so the
            /// final fallback of each chain then leaves the property unset instead of reading the
            /// theme.
            /// </summary>
            private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

            public LiveTextStyle(Worksheet worksheet, IFormattedTextStyle inner)
            {
                _worksheet = worksheet;
                _inner = inner;
            }

            /// <summary>
            /// The first non-null value wins, from most specific to most general: caller, quick
            /// filter title font, quick filter body font, sheet worksheet font, workbook worksheet
            /// font, workbook default font, then theme. Only FontName and FontColor consult the
            /// workbook default font.
            /// </summary>
            public string FontName => _inner.FontName
                                      ?? _worksheet.Formatting.QuickFilters.TitleFont.FontFamily
                                      ?? _worksheet.Formatting.QuickFilters.BodyFont.FontFamily
                                      ?? _worksheet.Formatting.Sheet.Worksheet.Font.FontFamily
                                      ?? _worksheet.Workbook.Formatting.WorksheetFont.FontFamily
                                      ?? _worksheet.Workbook.Formatting.DefaultFont.FontFamily
                                      ?? StyleThemeValues?.QuickFilterTitleFont.FontName;

            /// <summary>
            /// Unlike FontName, this chain has no workbook default font step. Example: the caller
            /// and title font give no size, the body font says 10 and the sheet font says 12, so
            /// the result is 10.
            /// </summary>
            public int? FontSize => _inner.FontSize
                                      ?? _worksheet.Formatting.QuickFilters.TitleFont.FontSize
                                      ?? _worksheet.Formatting.QuickFilters.BodyFont.FontSize
                                      ?? _worksheet.Formatting.Sheet.Worksheet.Font.FontSize
                                      ?? _worksheet.Workbook.Formatting.WorksheetFont.FontSize
                                      ?? StyleThemeValues?.QuickFilterTitleFont.FontSize;

            public bool? Bold => _inner.Bold
                                      ?? _worksheet.Formatting.QuickFilters.TitleFont.Bold
                                      ?? _worksheet.Formatting.QuickFilters.BodyFont.Bold
                                      ?? _worksheet.Formatting.Sheet.Worksheet.Font.Bold
                                      ?? _worksheet.Workbook.Formatting.WorksheetFont.Bold
                                      ?? StyleThemeValues?.QuickFilterTitleFont.Bold;

            public bool? Italic => _inner.Italic
                                      ?? _worksheet.Formatting.QuickFilters.TitleFont.Italic
                                      ?? _worksheet.Formatting.QuickFilters.BodyFont.Italic
                                      ?? _worksheet.Formatting.Sheet.Worksheet.Font.Italic
                                      ?? _worksheet.Workbook.Formatting.WorksheetFont.Italic
                                      ?? StyleThemeValues?.QuickFilterTitleFont.Italic;

            public bool? Underline => _inner.Underline
                                      ?? _worksheet.Formatting.QuickFilters.TitleFont.Underline
                                      ?? _worksheet.Formatting.QuickFilters.BodyFont.Underline
                                      ?? _worksheet.Formatting.Sheet.Worksheet.Font.Underline
                                      ?? _worksheet.Workbook.Formatting.WorksheetFont.Underline
                                      ?? StyleThemeValues?.QuickFilterTitleFont.Underline;

            /// <summary>
            /// Alignment has a much shorter chain. The quick filter title alignment, converted by
            /// ToFontAlignment, is the only worksheet-level source between the caller and the
            /// theme.
            /// </summary>
            public FontAlignment? Alignment => _inner.Alignment
                                               ?? _worksheet.Formatting.QuickFilters.TitleAlignment.ToFontAlignment()
                                               ?? StyleThemeValues?.QuickFilterTitleAlignment;

            /// <summary>
            /// Same order as FontName, including the workbook default font color before the theme.
            /// </summary>
            public Color? FontColor => _inner.FontColor
                                       ?? _worksheet.Formatting.QuickFilters.TitleFont.Color
                                       ?? _worksheet.Formatting.QuickFilters.BodyFont.Color
                                       ?? _worksheet.Formatting.Sheet.Worksheet.Font.Color
                                       ?? _worksheet.Workbook.Formatting.WorksheetFont.Color
                                       ?? _worksheet.Workbook.Formatting.DefaultFont.Color
                                       ?? StyleThemeValues?.QuickFilterTitleFont.Color;
        }
    }
}
