/*
 * Resolves the style of a worksheet's current page title by wrapping a given style in an object
 * whose properties are recomputed on every read. Each value comes from the wrapped style first,
 * then the worksheet's sheet font, then the workbook's worksheet font, and last the theme's
 * PageTitleFont, so formatting changes made after Resolve show up without calling it again.
 */
namespace Seldavex.PowerTools.Workbook.TextStyles
{
    using System.Drawing;

    using Seldavex.PowerTools.Workbook.Formatting;
    using Seldavex.PowerTools.Workbook.StyleThemes;

    internal class WorksheetCurrentPageTitleStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Worksheet _worksheet;

        /// <summary>
        /// The worksheet is checked with Guard.AgainstNull and kept for every style this resolver
        /// hands out.
        /// </summary>
        public WorksheetCurrentPageTitleStyleResolver(Worksheet worksheet)
        {
            Guard.AgainstNull (worksheet, nameof (worksheet));

            _worksheet = worksheet;
        }

        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            Guard.AgainstNull (textStyle, nameof (textStyle));
            // Returns a new wrapper on each call; the wrapper holds the textStyle reference and
            // reads through it rather than storing its values.
            return new LiveTextStyle (_worksheet, textStyle);
        }

        private class LiveTextStyle : IFormattedTextStyle
        {
            private readonly Worksheet _worksheet;
            private readonly IFormattedTextStyle _inner;

            /// <summary>
            /// The null-conditional access turns a missing workbook theme into null, so the final
            /// fallback of each chain below yields null instead of a value.
            /// </summary>
            private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

            public LiveTextStyle(Worksheet worksheet, IFormattedTextStyle inner)
            {
                _worksheet = worksheet;
                _inner = inner;
            }

            /// <summary>
            /// Font name and color also try the workbook's DefaultFont before the theme, while
            /// size, bold, italic and underline skip it. With nothing set anywhere and the default
            /// theme above, FontName ends at the quick filter title's family.
            /// </summary>
            public string FontName
                => _inner.FontName ??
                   _worksheet.Formatting.Sheet.Worksheet.Font.FontFamily ??
                   _worksheet.Workbook.Formatting.WorksheetFont.FontFamily ??
                   _worksheet.Workbook.Formatting.DefaultFont.FontFamily ??
                   StyleThemeValues?.PageTitleFont.FontName;

            public int? FontSize
                => _inner.FontSize ??
                   _worksheet.Formatting.Sheet.Worksheet.Font.FontSize ??
                   _worksheet.Workbook.Formatting.WorksheetFont.FontSize ??
                   StyleThemeValues?.PageTitleFont.FontSize;

            public bool? Bold
                => _inner.Bold ??
                   _worksheet.Formatting.Sheet.Worksheet.Font.Bold ??
                   _worksheet.Workbook.Formatting.WorksheetFont.Bold ??
                   StyleThemeValues?.PageTitleFont.Bold;

            public bool? Italic
                => _inner.Italic ??
                   _worksheet.Formatting.Sheet.Worksheet.Font.Italic ??
                   _worksheet.Workbook.Formatting.WorksheetFont.Italic ??
                   StyleThemeValues?.PageTitleFont.Italic;

            public bool? Underline
                => _inner.Underline ??
                   _worksheet.Formatting.Sheet.Worksheet.Font.Underline ??
                   _worksheet.Workbook.Formatting.WorksheetFont.Underline ??
                   StyleThemeValues?.PageTitleFont.Underline;

            /// <summary>
            /// Alignment uses no formatting source at all: the wrapped style's value, otherwise the
            /// theme's PageTitleAlignment.
            /// </summary>
            public FontAlignment? Alignment
                => _inner.Alignment ??
                   StyleThemeValues?.PageTitleAlignment;

            public Color? FontColor
                => _inner.FontColor ??
                   _worksheet.Formatting.Sheet.Worksheet.Font.Color ??
                   _worksheet.Workbook.Formatting.WorksheetFont.Color ??
                   _worksheet.Workbook.Formatting.DefaultFont.Color ??
                   StyleThemeValues?.PageTitleFont.Color;
        }
    }
}
