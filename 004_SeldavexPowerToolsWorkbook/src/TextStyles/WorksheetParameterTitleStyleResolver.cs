/*
 * Resolves the style of a worksheet's parameter title as a wrapper that re-evaluates each property
 * on every read. The search order is the wrapped style, the worksheet's parameter title font, its
 * parameter body font, its sheet font, the workbook's worksheet font, and last the theme's
 * ParameterTitleFont. A body font setting therefore still applies to the title whenever the title
 * font leaves that attribute unset.
 */
namespace Seldavex.PowerTools.Workbook.TextStyles
{
    using System.Drawing;

    using Seldavex.PowerTools.Workbook.Formatting;
    using Seldavex.PowerTools.Workbook.StyleThemes;

    internal class WorksheetParameterTitleStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Worksheet _worksheet;

        /// <summary>
        /// The value returned by Guard.AgainstNull is what gets stored, so the field holds the
        /// checked argument.
        /// </summary>
        public WorksheetParameterTitleStyleResolver(Worksheet worksheet) =>
            _worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));

        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            Guard.AgainstNull(textStyle, nameof(textStyle));
            // Each call builds a new wrapper around textStyle; nothing is cached between calls.
            return new Tableau81LiveTextStyle(_worksheet, textStyle);
        }

        private class Tableau81LiveTextStyle : IFormattedTextStyle
        {
            private readonly Worksheet _worksheet;
            private readonly IFormattedTextStyle _inner;

            /// <summary>
            /// Null when the workbook or its theme is missing, and then every chain below ends in
            /// null.
            /// </summary>
            private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

            public Tableau81LiveTextStyle(Worksheet worksheet, IFormattedTextStyle inner)
            {
                _worksheet = worksheet;
                _inner = inner;
            }

            /// <summary>
            /// Example: a title font with no family and a body font naming one yields the body
            /// font's family, even if the sheet font names another. Font name and color also
            /// consult the workbook DefaultFont before the theme; the other attributes do not.
            /// </summary>
            public string FontName
                => _inner.FontName ??
                   _worksheet.Formatting.Parameters.TitleFont.FontFamily ??
                   _worksheet.Formatting.Parameters.BodyFont.FontFamily ??
                   _worksheet.Formatting.Sheet.Worksheet.Font.FontFamily ??
                   _worksheet.Workbook.Formatting.WorksheetFont.FontFamily ??
                   _worksheet.Workbook.Formatting.DefaultFont.FontFamily ??
                   StyleThemeValues?.ParameterTitleFont.FontName;

            public int? FontSize =>
                _inner.FontSize ??
                _worksheet.Formatting.Parameters.TitleFont.FontSize ??
                _worksheet.Formatting.Parameters.BodyFont.FontSize ??
                _worksheet.Formatting.Sheet.Worksheet.Font.FontSize ??
                _worksheet.Workbook.Formatting.WorksheetFont.FontSize ??
                StyleThemeValues?.ParameterTitleFont.FontSize;

            public bool? Bold =>
                _inner.Bold ??
                _worksheet.Formatting.Parameters.TitleFont.Bold ??
                _worksheet.Formatting.Parameters.BodyFont.Bold ??
                _worksheet.Formatting.Sheet.Worksheet.Font.Bold ??
                _worksheet.Workbook.Formatting.WorksheetFont.Bold ??
                StyleThemeValues?.ParameterTitleFont.Bold;

            public bool? Italic =>
                _inner.Italic ??
                _worksheet.Formatting.Parameters.TitleFont.Italic ??
                _worksheet.Formatting.Parameters.BodyFont.Italic ??
                _worksheet.Formatting.Sheet.Worksheet.Font.Italic ??
                _worksheet.Workbook.Formatting.WorksheetFont.Italic ??
                StyleThemeValues?.ParameterTitleFont.Italic;

            public bool? Underline =>
                _inner.Underline ??
                _worksheet.Formatting.Parameters.TitleFont.Underline ??
                _worksheet.Formatting.Parameters.BodyFont.Underline ??
                _worksheet.Formatting.Sheet.Worksheet.Font.Underline ??
                _worksheet.Workbook.Formatting.WorksheetFont.Underline ??
                StyleThemeValues?.ParameterTitleFont.Underline;

            /// <summary>
            /// Alignment checks the parameter title alignment after conversion with
            /// ToFontAlignment; when that gives null, the theme's ParameterTitleAlignment is used,
            /// and neither the body font nor any sheet or workbook setting is consulted.
            /// </summary>
            public FontAlignment? Alignment
                => _inner.Alignment ??
                   _worksheet.Formatting.Parameters.TitleAlignment.ToFontAlignment() ??
                   StyleThemeValues?.ParameterTitleAlignment;

            public Color? FontColor =>
                _inner.FontColor ??
                _worksheet.Formatting.Parameters.TitleFont.Color ??
                _worksheet.Formatting.Parameters.BodyFont.Color ??
                _worksheet.Formatting.Sheet.Worksheet.Font.Color ??
                _worksheet.Workbook.Formatting.WorksheetFont.Color ??
                _worksheet.Workbook.Formatting.DefaultFont.Color ??
                StyleThemeValues?.ParameterTitleFont.Color;
        }
    }
}
