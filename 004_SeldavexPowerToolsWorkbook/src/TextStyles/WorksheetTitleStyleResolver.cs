/*
 * Resolves a worksheet title's style as a wrapper over a given style, recomputing every property
 * on each read. Each attribute is taken from the wrapped style, then the sheet's title font, then
 * the sheet's worksheet font, then the workbook's worksheet title font, and last the theme's
 * WorksheetTitleFont.
 */
namespace Seldavex.PowerTools.Workbook.TextStyles
{
    using System.Drawing;

    using Seldavex.PowerTools.Workbook.Formatting;
    using Seldavex.PowerTools.Workbook.StyleThemes;

    internal class WorksheetTitleStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Worksheet _worksheet;

        /// <summary>
        /// The checked worksheet is stored and shared by every wrapper Resolve creates.
        /// </summary>
        public WorksheetTitleStyleResolver(Worksheet worksheet) =>
            _worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));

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
            /// Becomes null when the workbook or its theme is missing, so the final fallback of
            /// each chain yields null.
            /// </summary>
            private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

            public LiveTextStyle(Worksheet worksheet, IFormattedTextStyle inner)
            {
                _worksheet = worksheet;
                _inner = inner;
            }

            /// <summary>
            /// Only the family name and color try the workbook DefaultFont before the theme. With
            /// the default theme and nothing else set, the name ends at the theme's worksheet title
            /// family.
            /// </summary>
            public string FontName =>
                _inner.FontName ??
                _worksheet.Formatting.Sheet.Title.Font.FontFamily  ?? 
                _worksheet.Formatting.Sheet.Worksheet.Font.FontFamily ??
                _worksheet.Workbook.Formatting.WorksheetTitleFont.FontFamily ??
                _worksheet.Workbook.Formatting.DefaultFont.FontFamily ??
                StyleThemeValues?.WorksheetTitleFont.FontName;
            /// <summary>
            /// Example: a sheet title font with no size and a sheet font of 12 gives 12; with both
            /// unset and no workbook title size, the default theme gives 15.
            /// </summary>
            public int? FontSize => 
                _inner.FontSize ?? 
                _worksheet.Formatting.Sheet.Title.Font.FontSize ?? 
                _worksheet.Formatting.Sheet.Worksheet.Font.FontSize ?? 
                _worksheet.Workbook.Formatting.WorksheetTitleFont.FontSize ?? 
                StyleThemeValues?.WorksheetTitleFont.FontSize;
            public bool? Bold => 
                _inner.Bold ?? 
                _worksheet.Formatting.Sheet.Title.Font.Bold ?? 
                _worksheet.Formatting.Sheet.Worksheet.Font.Bold ?? 
                _worksheet.Workbook.Formatting.WorksheetTitleFont.Bold ?? 
                StyleThemeValues?.WorksheetTitleFont.Bold;
            public bool? Italic => 
                _inner.Italic ??
                _worksheet.Formatting.Sheet.Title.Font.Italic ?? 
                _worksheet.Formatting.Sheet.Worksheet.Font.Italic ?? 
                _worksheet.Workbook.Formatting.WorksheetTitleFont.Italic ?? 
                StyleThemeValues?.WorksheetTitleFont.Italic;
            public bool? Underline => 
                _inner.Underline ??
                _worksheet.Formatting.Sheet.Title.Font.Underline ?? 
                _worksheet.Formatting.Sheet.Worksheet.Font.Underline ?? 
                _worksheet.Workbook.Formatting.WorksheetTitleFont.Underline ?? 
                StyleThemeValues?.WorksheetTitleFont.Underline;

            /// <summary>
            /// Alignment skips every formatting source and goes straight from the wrapped style to
            /// the theme's WorksheetTitleAlignment.
            /// </summary>
            public FontAlignment? Alignment =>
                _inner.Alignment ??
                StyleThemeValues?.WorksheetTitleAlignment;

            public Color? FontColor => 
                _inner.FontColor ?? 
                _worksheet.Formatting.Sheet.Title.Font.Color ?? 
                _worksheet.Formatting.Sheet.Worksheet.Font.Color ?? 
                _worksheet.Workbook.Formatting.WorksheetTitleFont.Color ?? 
                _worksheet.Workbook.Formatting.DefaultFont.Color ??
                StyleThemeValues?.WorksheetTitleFont.Color;
        }
    }
}
