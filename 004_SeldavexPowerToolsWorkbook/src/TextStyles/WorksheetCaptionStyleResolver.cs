/*
 * Supplies the text style for worksheet captions from the worksheet's general font settings.
 * Resolve wraps a caller's style in a LiveTextStyle that checks each property in order: the
 * caller's value, the sheet's worksheet font, the workbook's worksheet font, and last the theme's
 * worksheet default values. Lookups run on every read rather than once at resolve time.
 */
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class WorksheetCaptionStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Worksheet _worksheet;

        public WorksheetCaptionStyleResolver(Worksheet worksheet)
        {
            _worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
        }

        /// <summary>
        /// Creates a new wrapper on each call and stores no resolved values.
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
            /// Null when the worksheet, its workbook or the theme values are null; the last step of
            /// each chain then yields null instead of a theme value.
            /// </summary>
            private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

            public LiveTextStyle(Worksheet worksheet, IFormattedTextStyle inner)
            {
                _worksheet = worksheet;
                _inner = inner;
            }

            /// <summary>
            /// FontName and FontColor also consult the workbook default font before the theme,
            /// while size, bold, italic and underline do not.
            /// </summary>
            public string FontName => _inner.FontName
                                      ?? _worksheet.Formatting.Sheet.Worksheet.Font.FontFamily
                                      ?? _worksheet.Workbook.Formatting.WorksheetFont.FontFamily
                                      ?? _worksheet.Workbook.Formatting.DefaultFont.FontFamily
                                      ?? StyleThemeValues?.WorksheetDefaultFont.FontName;

            /// <summary>
            /// Example: the caller and the sheet give no size and the workbook worksheet font gives
            /// 11, so the result is 11 and the theme size is not read.
            /// </summary>
            public int? FontSize => _inner.FontSize
                                    ?? _worksheet.Formatting.Sheet.Worksheet.Font.FontSize
                                    ?? _worksheet.Workbook.Formatting.WorksheetFont.FontSize
                                    ?? StyleThemeValues?.WorksheetDefaultFont.FontSize;

            public bool? Bold => _inner.Bold
                                 ?? _worksheet.Formatting.Sheet.Worksheet.Font.Bold
                                 ?? _worksheet.Workbook.Formatting.WorksheetFont.Bold
                                 ?? StyleThemeValues?.WorksheetDefaultFont.Bold;

            public bool? Italic => _inner.Italic
                                 ?? _worksheet.Formatting.Sheet.Worksheet.Font.Italic
                                 ?? _worksheet.Workbook.Formatting.WorksheetFont.Italic
                                 ?? StyleThemeValues?.WorksheetDefaultFont.Italic;

            public bool? Underline => _inner.Underline
                                 ?? _worksheet.Formatting.Sheet.Worksheet.Font.Underline
                                 ?? _worksheet.Workbook.Formatting.WorksheetFont.Underline
                                 ?? StyleThemeValues?.WorksheetDefaultFont.Underline;

            /// <summary>
            /// Captions take alignment only from the caller's style or the theme default; no
            /// worksheet or workbook setting is consulted.
            /// </summary>
            public FontAlignment? Alignment => _inner.Alignment
                                               ?? StyleThemeValues?.WorksheetDefaultAlignment;

            public Color? FontColor => _inner.FontColor
                                       ?? _worksheet.Formatting.Sheet.Worksheet.Font.Color
                                       ?? _worksheet.Workbook.Formatting.WorksheetFont.Color
                                       ?? _worksheet.Workbook.Formatting.DefaultFont.Color
                                       ?? StyleThemeValues?.WorksheetDefaultFont.Color;
        }
    }
}
